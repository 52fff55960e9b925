/*
 * Turns digital button pushes into text commands for one serial output, using two small state
 * numbers to skip moves that match the last command sent. Setup creates eleven digital inputs and
 * one string output, and attaches push handlers to ten of the inputs. The T_ handlers send
 * "CS22,…" commands and set TWIST, and the F_ handlers send "CS6,…" commands and set FLIP.
 * TARGET_5 has no handler; F_90 only reads its level to choose between two values. PING and the
 * two CALIBRATE inputs send fixed strings, and the CALIBRATE handlers also reset the matching
 * state to its first value.
 */
using System;
using Crestron.Logos.SplusLibrary;
using Crestron.Logos.SplusObjects;
using Crestron.SimplSharp;

namespace UserModule_SIMPL_TARGET_CONTROL_V_2_0
{
    /// <summary>
    /// Runtime module class: the framework calls LogosSplusInitialize to build and wire the
    /// signals, then calls each push handler on its own when its input rises.
    /// </summary>
    public class UserModuleClass_SIMPL_TARGET_CONTROL_V_2_0 : SplusObject
    {
        static CCriticalSection g_criticalSection = new CCriticalSection();
        
        
        
        
        /// <summary>
        /// Input indices 0 to 10 are the keys used to register each DigitalInput in
        /// m_DigitalInputList, so each value must stay unique and match the order the signals are
        /// bound in.
        /// </summary>
        const uint T_0__DigitalInput__ = 0;
        const uint T_45__DigitalInput__ = 1;
        const uint T_90__DigitalInput__ = 2;
        const uint T_135__DigitalInput__ = 3;
        const uint T_180__DigitalInput__ = 4;
        const uint F_0__DigitalInput__ = 5;
        const uint F_90__DigitalInput__ = 6;
        const uint PING__DigitalInput__ = 7;
        const uint CALIBRATE_T__DigitalInput__ = 8;
        const uint CALIBRATE_F__DigitalInput__ = 9;
        const uint TARGET_5__DigitalInput__ = 10;
        /// <summary>
        /// Index of the single string output, used as its key in m_StringOutputList.
        /// </summary>
        const uint TX__AnalogSerialOutput__ = 0;
        /// <summary>
        /// Last twist command sent. 0 is the start state and no handler sets it back to 0. T_0 and
        /// CALIBRATE_T set 1, T_90 sets 2, T_180 sets 3, T_45 sets 4 and T_135 sets 5. It records
        /// what was commanded, not a position reported back by the device.
        /// </summary>
        ushort TWIST = 0;
        /// <summary>
        /// Last flip command sent: 0 at start, 1 after F_0 or CALIBRATE_F, 2 after F_90. Like
        /// TWIST, it is a plain field and is not part of the NVRAM structure.
        /// </summary>
        ushort FLIP = 0;
        
        DigitalInput T_0;
        DigitalInput T_45;
        DigitalInput T_90;
        DigitalInput T_135;
        DigitalInput T_180;
        DigitalInput F_0;
        DigitalInput F_90;
        DigitalInput PING;
        DigitalInput CALIBRATE_T;
        DigitalInput CALIBRATE_F;
        /// <summary>
        /// Read only as a level inside F_90_OnPush_6. It gets no push handler, so changing it sends
        /// nothing by itself.
        /// </summary>
        DigitalInput TARGET_5;
        /// <summary>
        /// Every command leaves through this output, each string ending in carriage return and line
        /// feed.
        /// </summary>
        StringOutput TX;
        
        SplusNVRAM _SplusNVRAM = null;
        
        /// <summary>
        /// Every handler follows the same pattern. It casts the event args, starts the execution
        /// context, and runs its body in try. Any exception goes to ObjectCatchHandler, and
        /// ObjectFinallyHandler runs in every case.
        /// </summary>
        private object T_0_OnPush_0 ( Object __EventInfo__ )
        
            { 
            SignalEventArgs __SPlusEventArguments__ = (SignalEventArgs)__EventInfo__;
            
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SPlusEventArguments__);
                __context__.SourceCodeLine = 143;
                // A repeat press is only printed when TWIST is 1, set by an earlier T_0 or
                // CALIBRATE_T. Any other state, including the start state 0, sends the command.
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt( TWIST == 1 ))  ) ) 
                    { 
                    __context__.SourceCodeLine = 145;
                    Print ( "no command target already at 0 deg" , new object[0]) ; 
                    } 
                
                else 
                    { 
                    __context__.SourceCodeLine = 147;
                    TX . UpdateValue ( "CS22,10;\x0D\x0A" + "" ) ; 
                    __context__.SourceCodeLine = 148;
                    // Setting 1 makes the next T_0 press print a message instead of sending.
                    TWIST = (ushort) ( 1 ) ; 
                    } 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__SPlusEventArguments__); }
            return this;
            }
            
        /// <summary>
        /// Has no "already there" check, so each press resends "CS22,45" and sets TWIST to 4. Later
        /// T_90 presses rely on that value.
        /// </summary>
        private object T_45_OnPush_1 ( Object __EventInfo__ )
        
            { 
            SignalEventArgs __SPlusEventArguments__ = (SignalEventArgs)__EventInfo__;
            
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SPlusEventArguments__);
                __context__.SourceCodeLine = 155;
                TX . UpdateValue ( "CS22,45;\x0D\x0A" + "" ) ; 
                __context__.SourceCodeLine = 156;
                TWIST = (ushort) ( 4 ) ; 
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__SPlusEventArguments__); }
            return this;
            }
            
        private object T_90_OnPush_2 ( Object __EventInfo__ )
        
            { 
            SignalEventArgs __SPlusEventArguments__ = (SignalEventArgs)__EventInfo__;
            
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SPlusEventArguments__);
                __context__.SourceCodeLine = 161;
                // TWIST is copied once, so each branch tests the same value. The value sent
                // depends on the previous command: states 1 and 4 send "CS22,95", and states 3 and
                // 5 send "CS22,100". Example: T_180 sets 3, then T_90 sends "CS22,100" and sets 2.
                int __SPilot0__1 = (int)TWIST;
                if ( Functions.TestForTrue  ( ( __SPilot0__1 == 1) )  ) 
                    {
                    __context__.SourceCodeLine = 165;
                    TX . UpdateValue ( "CS22,95;\x0D\x0A" + "" ) ; 
                    __context__.SourceCodeLine = 166;
                    TWIST = (ushort) ( 2 ) ; 
                    }
                
                else 
                    {
                    // State 2 means the last twist command already came from T_90, so only a
                    // console message is printed.
                    if (  Functions.TestForTrue ( Functions.BoolToInt ( __SPilot0__1 == 2 ) )  ) 
                        {
                        __context__.SourceCodeLine = 170;
                        Print ( "no command target already at 90 deg" , new object[0]) ; 
                        }
                    
                    else 
                        {
                        if (  Functions.TestForTrue ( Functions.BoolToInt ( __SPilot0__1 == 3 ) )  ) 
                            {
                            __context__.SourceCodeLine = 175;
                            TX . UpdateValue ( "CS22,100;\x0D\x0A" + "" ) ; 
                            __context__.SourceCodeLine = 176;
                            TWIST = (ushort) ( 2 ) ; 
                            }
                        
                        else 
                            {
                            if (  Functions.TestForTrue ( Functions.BoolToInt ( __SPilot0__1 == 4 ) )  ) 
                                {
                                __context__.SourceCodeLine = 181;
                                TX . UpdateValue ( "CS22,95;\x0D\x0A" + "" ) ; 
                                __context__.SourceCodeLine = 182;
                                TWIST = (ushort) ( 2 ) ; 
                                }
                            
                            else 
                                {
                                // Any state without a branch sends nothing and leaves TWIST
                                // unchanged. This includes the start state 0, so T_90 does nothing
                                // until some other twist command or CALIBRATE_T has run.
                                if (  Functions.TestForTrue ( Functions.BoolToInt ( __SPilot0__1 == 5 ) )  ) 
                                    {
                                    __context__.SourceCodeLine = 187;
                                    TX . UpdateValue ( "CS22,100;\x0D\x0A" + "" ) ; 
                                    __context__.SourceCodeLine = 188;
                                    TWIST = (ushort) ( 2 ) ; 
                                    }
                                
                                }
                            
                            }
                        
                        }
                    
                    }
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__SPlusEventArguments__); }
            return this;
            }
            
        /// <summary>
        /// Like T_45, this always sends and sets state 5. T_90 uses that state to pick "CS22,100".
        /// </summary>
        private object T_135_OnPush_3 ( Object __EventInfo__ )
        
            { 
            SignalEventArgs __SPlusEventArguments__ = (SignalEventArgs)__EventInfo__;
            
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SPlusEventArguments__);
                __context__.SourceCodeLine = 196;
                TX . UpdateValue ( "CS22,135;\x0D\x0A" + "" ) ; 
                __context__.SourceCodeLine = 197;
                TWIST = (ushort) ( 5 ) ; 
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__SPlusEventArguments__); }
            return this;
            }
            
        private object T_180_OnPush_4 ( Object __EventInfo__ )
        
            { 
            SignalEventArgs __SPlusEventArguments__ = (SignalEventArgs)__EventInfo__;
            
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SPlusEventArguments__);
                __context__.SourceCodeLine = 202;
                // Skips the send only when the last twist command came from T_180 (state 3). Every
                // other state sends "CS22,180".
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt( TWIST == 3 ))  ) ) 
                    { 
                    __context__.SourceCodeLine = 204;
                    Print ( "no command target already at 180 deg" , new object[0]) ; 
                    } 
                
                else 
                    { 
                    __context__.SourceCodeLine = 206;
                    TX . UpdateValue ( "CS22,180;\x0D\x0A" + "" ) ; 
                    __context__.SourceCodeLine = 207;
                    TWIST = (ushort) ( 3 ) ; 
                    } 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__SPlusEventArguments__); }
            return this;
            }
            
        private object F_0_OnPush_5 ( Object __EventInfo__ )
        
            { 
            SignalEventArgs __SPlusEventArguments__ = (SignalEventArgs)__EventInfo__;
            
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SPlusEventArguments__);
                __context__.SourceCodeLine = 215;
                // Skips only when FLIP is 1. From the start state 0 or from 2, "CS6,0" is sent.
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt( FLIP == 1 ))  ) ) 
                    { 
                    __context__.SourceCodeLine = 217;
                    Print ( "no command target already at 0 deg" , new object[0]) ; 
                    } 
                
                else 
                    { 
                    __context__.SourceCodeLine = 219;
                    TX . UpdateValue ( "CS6,0;\x0D\x0A" + "" ) ; 
                    __context__.SourceCodeLine = 220;
                    FLIP = (ushort) ( 1 ) ; 
                    } 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__SPlusEventArguments__); }
            return this;
            }
            
        private object F_90_OnPush_6 ( Object __EventInfo__ )
        
            { 
            SignalEventArgs __SPlusEventArguments__ = (SignalEventArgs)__EventInfo__;
            
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SPlusEventArguments__);
                __context__.SourceCodeLine = 225;
                // Skips when the last flip command came from F_90. Otherwise the value depends on
                // TARGET_5 at the moment of the press.
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt( FLIP == 2 ))  ) ) 
                    { 
                    __context__.SourceCodeLine = 227;
                    Print ( "no command target already at 90 deg" , new object[0]) ; 
                    } 
                
                else 
                    { 
                    __context__.SourceCodeLine = 230;
                    // TARGET_5 high sends "CS6,85" and low sends "CS6,90". Both set FLIP to 2, so
                    // a later F_90 press is skipped whichever value went out.
                    if ( Functions.TestForTrue  ( ( TARGET_5  .Value)  ) ) 
                        { 
                        __context__.SourceCodeLine = 232;
                        TX . UpdateValue ( "CS6,85;\x0D\x0A" + "" ) ; 
                        __context__.SourceCodeLine = 233;
                        FLIP = (ushort) ( 2 ) ; 
                        } 
                    
                    else 
                        { 
                        __context__.SourceCodeLine = 236;
                        TX . UpdateValue ( "CS6,90;\x0D\x0A" + "" ) ; 
                        __context__.SourceCodeLine = 237;
                        FLIP = (ushort) ( 2 ) ; 
                        } 
                    
                    } 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__SPlusEventArguments__); }
            return this;
            }
            
        /// <summary>
        /// Sends two lines with a pause between them. The pause blocks only this handler. TWIST and
        /// FLIP are not touched.
        /// </summary>
        private object PING_OnPush_7 ( Object __EventInfo__ )
        
            { 
            SignalEventArgs __SPlusEventArguments__ = (SignalEventArgs)__EventInfo__;
            
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SPlusEventArguments__);
                __context__.SourceCodeLine = 247;
                TX . UpdateValue ( "CS1,0;\x0D\x0A" + "" ) ; 
                __context__.SourceCodeLine = 248;
                // Holds the second write back, so "CS1,0;" and "CSalive;" go out as two separate
                // output updates.
                Functions.Delay ( (int) ( 50 ) ) ; 
                __context__.SourceCodeLine = 249;
                TX . UpdateValue ( "CSalive;\x0D\x0A" + "" ) ; 
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__SPlusEventArguments__); }
            return this;
            }
            
        /// <summary>
        /// Sends "CS19,1" and forces TWIST to 1 whatever it was. The next T_0 press is then treated
        /// as a repeat and only printed.
        /// </summary>
        private object CALIBRATE_T_OnPush_8 ( Object __EventInfo__ )
        
            { 
            SignalEventArgs __SPlusEventArguments__ = (SignalEventArgs)__EventInfo__;
            
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SPlusEventArguments__);
                __context__.SourceCodeLine = 254;
                TX . UpdateValue ( "CS19,1;\x0D\x0A" + "" ) ; 
                __context__.SourceCodeLine = 255;
                TWIST = (ushort) ( 1 ) ; 
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__SPlusEventArguments__); }
            return this;
            }
            
        /// <summary>
        /// Sends "CS3,1" and forces FLIP to 1, so the next F_0 press is skipped.
        /// </summary>
        private object CALIBRATE_F_OnPush_9 ( Object __EventInfo__ )
        
            { 
            SignalEventArgs __SPlusEventArguments__ = (SignalEventArgs)__EventInfo__;
            
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SPlusEventArguments__);
                __context__.SourceCodeLine = 259;
                TX . UpdateValue ( "CS3,1;\x0D\x0A" + "" ) ; 
                __context__.SourceCodeLine = 260;
                FLIP = (ushort) ( 1 ) ; 
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__SPlusEventArguments__); }
            return this;
            }
            
        /// <summary>
        /// Builds every signal before adding handlers, so no handler can run against an unassigned
        /// field. Each signal is created with its index and added to the list under the same index.
        /// </summary>
        public override void LogosSplusInitialize()
        {
            
            // Copies the socket info's host-name resolver into the shared initial parameters,
            // before any signals are created.
            SocketInfo __socketinfo__ = new SocketInfo( 1, this );
            InitialParametersClass.ResolveHostName = __socketinfo__.ResolveHostName;
            // The NVRAM structure has no members here, so none of this module's values are kept in
            // it.
            _SplusNVRAM = new SplusNVRAM( this );
            
            T_0 = new DigitalInput( T_0__DigitalInput__, this );
            m_DigitalInputList.Add( T_0__DigitalInput__, T_0 );
            
            T_45 = new DigitalInput( T_45__DigitalInput__, this );
            m_DigitalInputList.Add( T_45__DigitalInput__, T_45 );
            
            T_90 = new DigitalInput( T_90__DigitalInput__, this );
            m_DigitalInputList.Add( T_90__DigitalInput__, T_90 );
            
            T_135 = new DigitalInput( T_135__DigitalInput__, this );
            m_DigitalInputList.Add( T_135__DigitalInput__, T_135 );
            
            T_180 = new DigitalInput( T_180__DigitalInput__, this );
            m_DigitalInputList.Add( T_180__DigitalInput__, T_180 );
            
            F_0 = new DigitalInput( F_0__DigitalInput__, this );
            m_DigitalInputList.Add( F_0__DigitalInput__, F_0 );
            
            F_90 = new DigitalInput( F_90__DigitalInput__, this );
            m_DigitalInputList.Add( F_90__DigitalInput__, F_90 );
            
            PING = new DigitalInput( PING__DigitalInput__, this );
            m_DigitalInputList.Add( PING__DigitalInput__, PING );
            
            CALIBRATE_T = new DigitalInput( CALIBRATE_T__DigitalInput__, this );
            m_DigitalInputList.Add( CALIBRATE_T__DigitalInput__, CALIBRATE_T );
            
            CALIBRATE_F = new DigitalInput( CALIBRATE_F__DigitalInput__, this );
            m_DigitalInputList.Add( CALIBRATE_F__DigitalInput__, CALIBRATE_F );
            
            // Registered like the others so it can be bound and read, but it is left out of the
            // handler list below.
            TARGET_5 = new DigitalInput( TARGET_5__DigitalInput__, this );
            m_DigitalInputList.Add( TARGET_5__DigitalInput__, TARGET_5 );
            
            TX = new StringOutput( TX__AnalogSerialOutput__, this );
            m_StringOutputList.Add( TX__AnalogSerialOutput__, TX );
            
            
            // One push handler per input, all added after every signal exists. Each fires on the
            // rising edge only; a release runs nothing.
            T_0.OnDigitalPush.Add( new InputChangeHandlerWrapper( T_0_OnPush_0, false ) );
            T_45.OnDigitalPush.Add( new InputChangeHandlerWrapper( T_45_OnPush_1, false ) );
            T_90.OnDigitalPush.Add( new InputChangeHandlerWrapper( T_90_OnPush_2, false ) );
            T_135.OnDigitalPush.Add( new InputChangeHandlerWrapper( T_135_OnPush_3, false ) );
            T_180.OnDigitalPush.Add( new InputChangeHandlerWrapper( T_180_OnPush_4, false ) );
            F_0.OnDigitalPush.Add( new InputChangeHandlerWrapper( F_0_OnPush_5, false ) );
            F_90.OnDigitalPush.Add( new InputChangeHandlerWrapper( F_90_OnPush_6, false ) );
            PING.OnDigitalPush.Add( new InputChangeHandlerWrapper( PING_OnPush_7, false ) );
            CALIBRATE_T.OnDigitalPush.Add( new InputChangeHandlerWrapper( CALIBRATE_T_OnPush_8, false ) );
            CALIBRATE_F.OnDigitalPush.Add( new InputChangeHandlerWrapper( CALIBRATE_F_OnPush_9, false ) );
            
            // Runs after all signals are set up, and only then is the structure published as
            // NVRAM.
            _SplusNVRAM.PopulateCustomAttributeList( true );
            
            NVRAM = _SplusNVRAM;
            
        }
        
        /// <summary>
        /// Left empty; all setup happens in LogosSplusInitialize.
        /// </summary>
        public override void LogosSimplSharpInitialize()
        {
            
            
        }
        
        /// <summary>
        /// Only passes the instance name, reference id and string encoding to the base class.
        /// Signals are created later in LogosSplusInitialize.
        /// </summary>
        public UserModuleClass_SIMPL_TARGET_CONTROL_V_2_0 ( string InstanceName, string ReferenceID, Crestron.Logos.SplusObjects.CrestronStringEncoding nEncodingType ) : base( InstanceName, ReferenceID, nEncodingType ) {}
        
        /// <summary>
        /// Gets whether or not the given object is object is null.
        /// This is required because ==/!= checks are overloaded in user classes,
        /// and there is such thing as an "empty" string, so a null object is not 
        /// always the same as an empty string.
        /// </summary>
        public int IsNull(object obj)
        {
            // Returns 0 for any non-null object and 1 for null, an int flag rather than a bool.
            if(obj != null)
                return 0;
            return 1;
        }
        
        
        /// <summary>
        /// Empty structure. With no fields, nothing is saved through NVRAM.
        /// </summary>
        [SplusStructAttribute(-1, true, false)]
        public class SplusNVRAM : SplusStructureBase
        {
        
            public SplusNVRAM( SplusObject __caller__ ) : base( __caller__ ) {}
            
        }
        
        /// <summary>
        /// Wraps CEvent so each call returns an int, 1 when the base call returns true and 0 when
        /// it returns false.
        /// </summary>
        public class __CEvent__ : CEvent
        {
            public __CEvent__() : base() {}
            public void Close() { base.Close(); }
        
           public int Reset() { if (!base.Reset()) return 0; return 1; } 
        
           public int Set() { if (!base.Set()) return 0; return 1; }
        
           /// <summary>
           /// Returns 1 if the base Wait returns true within timeOutInMs, otherwise 0.
           /// </summary>
           public int Wait( int timeOutInMs ) { if (!base.Wait( timeOutInMs )) return 0; return 1; }
        
            
        }
        
        /// <summary>
        /// Wraps CMutex in the same way, turning the boolean result of WaitForMutex into 1 or 0.
        /// </summary>
        public class __CMutex__ : CMutex
        {
            public __CMutex__():base(){}
            public void Close() { base.Close(); }
        
            public void ReleaseMutex() { base.ReleaseMutex(); }
        
            /// <summary>
            /// Returns 1 when the base WaitForMutex returns true and 0 when it returns false.
            /// </summary>
            public int WaitForMutex() { if (!base.WaitForMutex()) return 0; return 1; }
        
        }
        
        
    }
}
