/*
 * Turns pushes on digital inputs into short text commands written to one string output, and
 * remembers in two counters which position was last commanded on the twist and flip axes so that
 * some repeat pushes send nothing. LogosSplusInitialize must run first: it builds every input and
 * the output, registers them in the base class lists and attaches each push handler. Every handler
 * runs between SplusThreadStartCode and ObjectFinallyHandler, and any exception goes to
 * ObjectCatchHandler. TWIST and FLIP are shared by the handlers and start at 0. The calibrate
 * pushes set them without any check, and TARGET_5 is only read, by the F_90 handler.
 */
namespace UserModule_SIMPL_TARGET_CONTROL_V_1_0
{
    public class UserModuleClass_SIMPL_TARGET_CONTROL_V_1_0 : Crestron.Logos.SplusObjects.SplusObject
    {
        /// <summary>
        /// Static, so one lock object is shared by every instance of this class.
        /// </summary>
        private static Crestron.SimplSharp.CCriticalSection g_criticalSection = new Crestron.SimplSharp.CCriticalSection();
        /// <summary>
        /// Each value is both the signal index given to the DigitalInput constructor and its key in
        /// m_DigitalInputList, so the values must stay distinct.
        /// </summary>
        private const uint T_0__DigitalInput__ = 0;
        private const uint T_45__DigitalInput__ = 1;
        private const uint T_90__DigitalInput__ = 2;
        private const uint T_135__DigitalInput__ = 3;
        private const uint T_180__DigitalInput__ = 4;
        private const uint F_0__DigitalInput__ = 5;
        private const uint F_90__DigitalInput__ = 6;
        private const uint PING__DigitalInput__ = 7;
        private const uint CALIBRATE_T__DigitalInput__ = 8;
        private const uint CALIBRATE_F__DigitalInput__ = 9;
        private const uint TARGET_5__DigitalInput__ = 10;
        /// <summary>
        /// Index 0 here is a key in the separate string output list, so it does not clash with
        /// T_0's index 0 among the digital inputs.
        /// </summary>
        private const uint TX__AnalogSerialOutput__ = 0;
        Crestron.Logos.SplusObjects.DigitalInput T_0;
        Crestron.Logos.SplusObjects.DigitalInput T_45;
        Crestron.Logos.SplusObjects.DigitalInput T_90;
        Crestron.Logos.SplusObjects.DigitalInput T_135;
        Crestron.Logos.SplusObjects.DigitalInput T_180;
        Crestron.Logos.SplusObjects.DigitalInput F_0;
        Crestron.Logos.SplusObjects.DigitalInput F_90;
        Crestron.Logos.SplusObjects.DigitalInput PING;
        Crestron.Logos.SplusObjects.DigitalInput CALIBRATE_T;
        Crestron.Logos.SplusObjects.DigitalInput CALIBRATE_F;
        Crestron.Logos.SplusObjects.DigitalInput TARGET_5;
        /// <summary>
        /// The only output; every command written to it ends with ";\r\n".
        /// </summary>
        Crestron.Logos.SplusObjects.StringOutput TX;
        /// <summary>
        /// Last commanded twist position: 0 before any twist command, 1 after T_0 or CALIBRATE_T, 2
        /// after a T_90 send, 3 after T_180. T_45 and T_135 leave it unchanged. So pushing T_0
        /// (TWIST 0 to 1), then T_45 (still 1), then T_0 again prints the message and sends
        /// nothing.
        /// </summary>
        ushort TWIST = 0;
        /// <summary>
        /// Last commanded flip position: 0 before any flip command, 1 after F_0 or CALIBRATE_F, 2
        /// after an F_90 send.
        /// </summary>
        ushort FLIP = 0;
        /// <summary>
        /// Created and handed to the base NVRAM property in LogosSplusInitialize.
        /// </summary>
        SplusNVRAM _SplusNVRAM;
        /// <summary>
        /// Sends the twist command "CS22,10;" unless TWIST is already 1, then sets TWIST to 1, so
        /// repeated pushes send it only once until another twist command changes TWIST.
        /// </summary>
        private object T_0_OnPush_0(object __EventInfo__)
        {
            Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
            try
            {
                Crestron.Logos.SplusObjects.SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                __context__.SourceCodeLine = 143;
                if (Crestron.Logos.SplusLibrary.Functions.TestForTrue(Crestron.Logos.SplusLibrary.Functions.BoolToInt(TWIST == 1)))
                    {
                    __context__.SourceCodeLine = 145;
                    Print("no command target already at 0 deg");
                    }
                else
                    {
                    __context__.SourceCodeLine = 147;
                    TX  .UpdateValue ( "CS22,10;\r\n"  ) ; 
                    __context__.SourceCodeLine = 148;
                    TWIST = (ushort) (1) ; 
                    }
                
                
            }
            catch(System.Exception ObjectCatchHandlerException)
            {
                // Exceptions from the body stop here instead of reaching the caller. The finally
                // block runs ObjectFinallyHandler with the same event args whether or not the body
                // threw.
                ObjectCatchHandler(ObjectCatchHandlerException);
            }
            finally
            {
                ObjectFinallyHandler(__SignalEventArg__);
            }
            // The handler hands back its own instance as the result.
            return this;
            
        }
        
    /// <summary>
    /// Sends "CS22,45;" on every push with no check and leaves TWIST unchanged, so later checks
    /// still compare against the position held before this push.
    /// </summary>
    private object T_45_OnPush_1(object __EventInfo__)
    
        {
        Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try
            {
            Crestron.Logos.SplusObjects.SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            __context__.SourceCodeLine = 154;
            TX  .UpdateValue ( "CS22,45;\r\n"  ) ; 
            
            
            }
        catch(System.Exception ObjectCatchHandlerException)
            {
            ObjectCatchHandler(ObjectCatchHandlerException);
            }
        finally
            {
            ObjectFinallyHandler(__SignalEventArg__);
            }
        return this;
        
        }
        
    /// <summary>
    /// Chooses by TWIST: from 1 it sends "CS22,95;", at 2 it only prints, and from 3 it sends
    /// "CS22,100;". Both sends set TWIST to 2. With TWIST at 0, none of the branches match, so the
    /// push sends nothing, prints nothing and leaves TWIST at 0 until T_0, T_180 or CALIBRATE_T
    /// sets it.
    /// </summary>
    private object T_90_OnPush_2(object __EventInfo__)
    
        {
        Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try
            {
            Crestron.Logos.SplusObjects.SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            __context__.SourceCodeLine = 160;
            if ((Crestron.Logos.SplusLibrary.Functions.TestForTrue  ( ( Crestron.Logos.SplusLibrary.Functions.BoolToInt (TWIST == 1))  )) ) 
                { 
                __context__.SourceCodeLine = 164;
                // The command text depends on the starting position, so changing TWIST values
                // elsewhere changes which of these two strings goes out.
                TX  .UpdateValue ( "CS22,95;\r\n"  ) ; 
                __context__.SourceCodeLine = 165;
                TWIST = (ushort) (2) ; 
                } 
            
            else 
                {
                __context__.SourceCodeLine = 166;
                if ((Crestron.Logos.SplusLibrary.Functions.TestForTrue  ( ( Crestron.Logos.SplusLibrary.Functions.BoolToInt (TWIST == 2))  )) ) 
                    { 
                    __context__.SourceCodeLine = 169;
                    Print ( "no command target already at 90 deg" ) ; 
                    } 
                
                else 
                    {
                    __context__.SourceCodeLine = 170;
                    // No final else follows, so a TWIST value outside 1 to 3 falls through
                    // silently.
                    if ((Crestron.Logos.SplusLibrary.Functions.TestForTrue  ( ( Crestron.Logos.SplusLibrary.Functions.BoolToInt (TWIST == 3))  )) ) 
                        { 
                        __context__.SourceCodeLine = 174;
                        TX  .UpdateValue ( "CS22,100;\r\n"  ) ; 
                        __context__.SourceCodeLine = 175;
                        TWIST = (ushort) (2) ; 
                        } 
                    
                    }
                
                }
            
            
            }
        catch(System.Exception ObjectCatchHandlerException)
            {
            ObjectCatchHandler(ObjectCatchHandlerException);
            }
        finally
            {
            ObjectFinallyHandler(__SignalEventArg__);
            }
        return this;
        
        }
        
    /// <summary>
    /// Like T_45, it sends on every push and leaves TWIST as it was, so after it a T_180 push still
    /// sends when TWIST was 1.
    /// </summary>
    private object T_135_OnPush_3(object __EventInfo__)
    
        {
        Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try
            {
            Crestron.Logos.SplusObjects.SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            __context__.SourceCodeLine = 182;
            TX  .UpdateValue ( "CS22,135;\r\n"  ) ; 
            
            
            }
        catch(System.Exception ObjectCatchHandlerException)
            {
            ObjectCatchHandler(ObjectCatchHandlerException);
            }
        finally
            {
            ObjectFinallyHandler(__SignalEventArg__);
            }
        return this;
        
        }
        
    /// <summary>
    /// Sends "CS22,180;" unless TWIST is already 3, then sets TWIST to 3, which is the state the
    /// T_90 handler reads to pick "CS22,100;".
    /// </summary>
    private object T_180_OnPush_4(object __EventInfo__)
    
        {
        Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try
            {
            Crestron.Logos.SplusObjects.SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            __context__.SourceCodeLine = 188;
            if (Crestron.Logos.SplusLibrary.Functions.TestForTrue(Crestron.Logos.SplusLibrary.Functions.BoolToInt(TWIST == 3)))
                {
                __context__.SourceCodeLine = 190;
                Print("no command target already at 180 deg");
                }
            else
                {
                __context__.SourceCodeLine = 192;
                TX  .UpdateValue ( "CS22,180;\r\n"  ) ; 
                __context__.SourceCodeLine = 193;
                TWIST = (ushort) (3) ; 
                }
            
            
            }
        catch(System.Exception ObjectCatchHandlerException)
            {
            ObjectCatchHandler(ObjectCatchHandlerException);
            }
        finally
            {
            ObjectFinallyHandler(__SignalEventArg__);
            }
        return this;
        
        }
        
    /// <summary>
    /// Sends "CS6,0;" unless FLIP is already 1, then sets FLIP to 1. The printed text is the same
    /// as in the T_0 handler, so the console does not show which axis refused.
    /// </summary>
    private object F_0_OnPush_5(object __EventInfo__)
    
        {
        Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try
            {
            Crestron.Logos.SplusObjects.SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            __context__.SourceCodeLine = 201;
            if (Crestron.Logos.SplusLibrary.Functions.TestForTrue(Crestron.Logos.SplusLibrary.Functions.BoolToInt(FLIP == 1)))
                {
                __context__.SourceCodeLine = 203;
                Print("no command target already at 0 deg");
                }
            else
                {
                __context__.SourceCodeLine = 205;
                TX  .UpdateValue ( "CS6,0;\r\n"  ) ; 
                __context__.SourceCodeLine = 206;
                FLIP = (ushort) (1) ; 
                }
            
            
            }
        catch(System.Exception ObjectCatchHandlerException)
            {
            ObjectCatchHandler(ObjectCatchHandlerException);
            }
        finally
            {
            ObjectFinallyHandler(__SignalEventArg__);
            }
        return this;
        
        }
        
    /// <summary>
    /// Prints if FLIP is already 2. Otherwise it sends a flip command and sets FLIP to 2. Unlike
    /// the T_90 handler, a FLIP of 0 or 1 both lead to a send.
    /// </summary>
    private object F_90_OnPush_6(object __EventInfo__)
    
        {
        Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try
            {
            Crestron.Logos.SplusObjects.SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            __context__.SourceCodeLine = 211;
            if ((Crestron.Logos.SplusLibrary.Functions.TestForTrue  ( ( Crestron.Logos.SplusLibrary.Functions.BoolToInt (FLIP == 2))  )) ) 
                { 
                __context__.SourceCodeLine = 213;
                Print ( "no command target already at 90 deg" ) ; 
                } 
            
            else 
                {
                __context__.SourceCodeLine = 216;
                // TARGET_5 is read at the moment of the push: high sends "CS6,85;" and low sends
                // "CS6,90;". Changing TARGET_5 alone sends nothing, because no handler is attached
                // to it.
                if ((Crestron.Logos.SplusLibrary.Functions.TestForTrue  ( ( TARGET_5  .Value)  )) ) 
                    { 
                    __context__.SourceCodeLine = 218;
                    TX  .UpdateValue ( "CS6,85;\r\n"  ) ; 
                    __context__.SourceCodeLine = 219;
                    FLIP = (ushort) (2) ; 
                    } 
                
                else 
                    {
                    __context__.SourceCodeLine = 222;
                    TX  .UpdateValue ( "CS6,90;\r\n"  ) ; 
                    __context__.SourceCodeLine = 223;
                    FLIP = (ushort) (2) ; 
                    }
                
                }
            
            
            }
        catch(System.Exception ObjectCatchHandlerException)
            {
            ObjectCatchHandler(ObjectCatchHandlerException);
            }
        finally
            {
            ObjectFinallyHandler(__SignalEventArg__);
            }
        return this;
        
        }
        
    /// <summary>
    /// Writes two commands in order with Delay(50) between them, so they reach TX as two separate
    /// updates with a pause. Neither TWIST nor FLIP is touched.
    /// </summary>
    private object PING_OnPush_7(object __EventInfo__)
    
        {
        Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try
            {
            Crestron.Logos.SplusObjects.SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            __context__.SourceCodeLine = 233;
            TX  .UpdateValue ( "CS1,0;\r\n"  ) ; 
            __context__.SourceCodeLine = 234;
            // This holds the handler between the two writes, so the second string is not written
            // straight after the first.
            Crestron.Logos.SplusLibrary.Functions.Delay( (ushort) ( 50 ) ) ; 
            __context__.SourceCodeLine = 235;
            TX  .UpdateValue ( "CSalive;\r\n"  ) ; 
            
            
            }
        catch(System.Exception ObjectCatchHandlerException)
            {
            ObjectCatchHandler(ObjectCatchHandlerException);
            }
        finally
            {
            ObjectFinallyHandler(__SignalEventArg__);
            }
        return this;
        
        }
        
    /// <summary>
    /// Sends "CS19,1;" with no check and sets TWIST to 1, the same state as after T_0. A following
    /// T_0 push is therefore suppressed, and T_90 sends "CS22,95;".
    /// </summary>
    private object CALIBRATE_T_OnPush_8(object __EventInfo__)
    
        {
        Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try
            {
            Crestron.Logos.SplusObjects.SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            __context__.SourceCodeLine = 240;
            TX  .UpdateValue ( "CS19,1;\r\n"  ) ; 
            __context__.SourceCodeLine = 241;
            TWIST = (ushort) (1) ; 
            
            
            }
        catch(System.Exception ObjectCatchHandlerException)
            {
            ObjectCatchHandler(ObjectCatchHandlerException);
            }
        finally
            {
            ObjectFinallyHandler(__SignalEventArg__);
            }
        return this;
        
        }
        
    /// <summary>
    /// Sends "CS3,1;" with no check and sets FLIP to 1, so a following F_0 push is suppressed and
    /// F_90 still sends.
    /// </summary>
    private object CALIBRATE_F_OnPush_9(object __EventInfo__)
    
        {
        Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try
            {
            Crestron.Logos.SplusObjects.SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            __context__.SourceCodeLine = 245;
            TX  .UpdateValue ( "CS3,1;\r\n"  ) ; 
            __context__.SourceCodeLine = 246;
            FLIP = (ushort) (1) ; 
            
            
            }
        catch(System.Exception ObjectCatchHandlerException)
            {
            ObjectCatchHandler(ObjectCatchHandlerException);
            }
        finally
            {
            ObjectFinallyHandler(__SignalEventArg__);
            }
        return this;
        
        }
        
        
    /// <summary>
    /// Order matters here. Each input and output is created before it is registered in the list.
    /// Handlers are attached only after all signals exist. NVRAM is populated and assigned last.
    /// </summary>
    public override void LogosSplusInitialize()
    {
        
        
    	_SplusNVRAM = new SplusNVRAM( this );
        T_0 = new Crestron.Logos.SplusObjects.DigitalInput( T_0__DigitalInput__, this );
        m_DigitalInputList.Add( T_0__DigitalInput__, T_0 );
        
        T_45 = new Crestron.Logos.SplusObjects.DigitalInput( T_45__DigitalInput__, this );
        m_DigitalInputList.Add( T_45__DigitalInput__, T_45 );
        
        T_90 = new Crestron.Logos.SplusObjects.DigitalInput( T_90__DigitalInput__, this );
        m_DigitalInputList.Add( T_90__DigitalInput__, T_90 );
        
        T_135 = new Crestron.Logos.SplusObjects.DigitalInput( T_135__DigitalInput__, this );
        m_DigitalInputList.Add( T_135__DigitalInput__, T_135 );
        
        T_180 = new Crestron.Logos.SplusObjects.DigitalInput( T_180__DigitalInput__, this );
        m_DigitalInputList.Add( T_180__DigitalInput__, T_180 );
        
        F_0 = new Crestron.Logos.SplusObjects.DigitalInput( F_0__DigitalInput__, this );
        m_DigitalInputList.Add( F_0__DigitalInput__, F_0 );
        
        F_90 = new Crestron.Logos.SplusObjects.DigitalInput( F_90__DigitalInput__, this );
        m_DigitalInputList.Add( F_90__DigitalInput__, F_90 );
        
        PING = new Crestron.Logos.SplusObjects.DigitalInput( PING__DigitalInput__, this );
        m_DigitalInputList.Add( PING__DigitalInput__, PING );
        
        CALIBRATE_T = new Crestron.Logos.SplusObjects.DigitalInput( CALIBRATE_T__DigitalInput__, this );
        m_DigitalInputList.Add( CALIBRATE_T__DigitalInput__, CALIBRATE_T );
        
        CALIBRATE_F = new Crestron.Logos.SplusObjects.DigitalInput( CALIBRATE_F__DigitalInput__, this );
        m_DigitalInputList.Add( CALIBRATE_F__DigitalInput__, CALIBRATE_F );
        
        // TARGET_5 is registered like the other inputs but is given no handler below. It is only
        // polled by the F_90 handler.
        TARGET_5 = new Crestron.Logos.SplusObjects.DigitalInput( TARGET_5__DigitalInput__, this );
        m_DigitalInputList.Add( TARGET_5__DigitalInput__, TARGET_5 );
        
        TX = new Crestron.Logos.SplusObjects.StringOutput( TX__AnalogSerialOutput__, this );
        m_StringOutputList.Add( TX__AnalogSerialOutput__, TX );
        
        
        // Only push events are subscribed, so releasing an input runs nothing.
        T_0.OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( T_0_OnPush_0, false ) );
        T_45.OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( T_45_OnPush_1, false ) );
        T_90.OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( T_90_OnPush_2, false ) );
        T_135.OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( T_135_OnPush_3, false ) );
        T_180.OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( T_180_OnPush_4, false ) );
        F_0.OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( F_0_OnPush_5, false ) );
        F_90.OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( F_90_OnPush_6, false ) );
        PING.OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( PING_OnPush_7, false ) );
        CALIBRATE_T.OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( CALIBRATE_T_OnPush_8, false ) );
        CALIBRATE_F.OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( CALIBRATE_F_OnPush_9, false ) );
        
        // SplusNVRAM declares no members, so nothing is kept here. TWIST and FLIP are ordinary
        // fields and start again at 0 whenever a new instance is built.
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
    /// Only passes its arguments to the base class. Every signal field stays null until
    /// LogosSplusInitialize runs.
    /// </summary>
    public UserModuleClass_SIMPL_TARGET_CONTROL_V_1_0 ( string InstanceName, string ReferenceID, Crestron.Logos.SplusObjects.CrestronStringEncoding nEncodingType ) : base( InstanceName, ReferenceID, nEncodingType )
    {
    }
    
    /// <summary>
    /// Returns 1 for a null reference and 0 otherwise, an int in place of a bool.
    /// </summary>
    public int IsNull ( object obj )
    {
        return ( (obj == null) ? 1 : 0 );
    }
    
    /// <summary>
    /// An empty structure type whose only member is the constructor that passes the owner to the
    /// base.
    /// </summary>
    [Crestron.Logos.SplusObjects.SplusStructAttribute(-1, true, false)]
    public class SplusNVRAM : Crestron.Logos.SplusObjects.SplusStructureBase
    {
    
        public SplusNVRAM( Crestron.Logos.SplusObjects.SplusObject __caller__ ) : base( __caller__ ) {}
        
        
    }
    
    /// <summary>
    /// Wraps CEvent so that Reset, Set and Wait return 1 for a true base result and 0 for false.
    /// Wait passes its millisecond timeout straight through.
    /// </summary>
    public class __CEvent__ : Crestron.SimplSharp.CEvent
    {
        public __CEvent__() { }
        public void Close() { base.Close(); }
        public int Reset() {if ( base.Reset() ) return 1; else return 0;}
        public int Set() {if ( base.Set() ) return 1; else return 0;}
        public int Wait( int timeOutInMs ) {if ( base.Wait( timeOutInMs ) ) return 1; else return 0;}
    }
    /// <summary>
    /// Wraps CMutex in the same way: WaitForMutex turns the base bool into 1 or 0, while Close and
    /// ReleaseMutex only forward to the base.
    /// </summary>
    public class __CMutex__ : Crestron.SimplSharp.CMutex
    {
        public __CMutex__() { }
        public void Close() { base.Close(); }
        public void ReleaseMutex() { base.ReleaseMutex(); }
        public int WaitForMutex() {if ( base.WaitForMutex() ) return 1; else return 0;}
    }
}
}
