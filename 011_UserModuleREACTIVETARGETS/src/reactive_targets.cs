/*
 * Turns presses on six sensor inputs into short pulses on a 3×3 grid of outputs, where three
 * target slots can each be sent to position 0, 90 or 180. ENABLE and DISABLE set a shared flag,
 * and the sensor handler does nothing while that flag is 0. When enabled, the pushed sensor's
 * index picks a fixed pattern, and SETTARGET is called once for each of targets 1–3 to pulse the
 * matching output. LogosSplusInitialize must run first: it builds the input and output arrays and
 * attaches the three push handlers.
 */
using System;
using Crestron.SimplSharp;
using Crestron.Logos.SplusLibrary;
using Crestron.Logos.SplusObjects;

namespace UserModule_REACTIVE_TARGETS
{
    public class UserModuleClass_REACTIVE_TARGETS : Crestron.Logos.SplusObjects.SplusObject
    {
        static CCriticalSection g_criticalSection = new CCriticalSection();

        /// <summary>
        /// ENABLE, DISABLE and the sensor array are numbered into one input index space: ENABLE is
        /// 0, DISABLE is 1 and sensors 1–6 are 2 through 7.
        /// </summary>
        Crestron.Logos.SplusObjects.DigitalInput ENABLE;
        Crestron.Logos.SplusObjects.DigitalInput DISABLE;
        InOutArray<Crestron.Logos.SplusObjects.DigitalInput> SENSORINPUT;
        /// <summary>
        /// Each output array holds three signals, one for each target slot. The three arrays take
        /// output indexes 0–2, 3–5 and 6–8, so each base constant must stay three apart from the
        /// next unless the array sizes change with them.
        /// </summary>
        InOutArray<Crestron.Logos.SplusObjects.DigitalOutput> TARGET_0;
        InOutArray<Crestron.Logos.SplusObjects.DigitalOutput> TARGET_90;
        InOutArray<Crestron.Logos.SplusObjects.DigitalOutput> TARGET_180;
        /// <summary>
        /// Gate for sensor handling, shared by all three handlers. It starts at 0, so sensor pushes
        /// are ignored until ENABLE has been pushed once.
        /// </summary>
        ushort ENABLED = 0;
        SplusNVRAM _SplusNVRAM;
        const uint ENABLE__DigitalInput__ = 0;
        const uint DISABLE__DigitalInput__ = 1;
        const uint SENSORINPUT__DigitalInput__ = 2;
        const uint TARGET_0__DigitalOutput__ = 0;
        const uint TARGET_90__DigitalOutput__ = 3;
        const uint TARGET_180__DigitalOutput__ = 6;
        /// <summary>
        /// POS picks which array to pulse, and TARGET is the 1-based slot in that array. For
        /// example, POS 90 with TARGET 3 pulses TARGET_90[3], which is output index 5. Any POS
        /// other than 0, 90 or 180 matches no branch and pulses nothing.
        /// </summary>
        void SETTARGET(SplusExecutionContext __context__, ushort POS, ushort TARGET)
        {
            __context__.SourceCodeLine = 76;
            int __SPLS_TMPVAR__SWTCH_2__ = ((int)POS);

            {
                if (Functions.TestForTrue(Functions.BoolToInt(__SPLS_TMPVAR__SWTCH_2__ == 0)))
                {
                    __context__.SourceCodeLine = 80;
                    // The pulse uses a fixed duration of 10 in every branch, so all positions get
                    // the same length of pulse.
                    Functions.Pulse(10, TARGET_0[ TARGET ]);
                }
                else if (Functions.TestForTrue(Functions.BoolToInt(__SPLS_TMPVAR__SWTCH_2__ == 90)))
                {
                    __context__.SourceCodeLine = 84;
                    Functions.Pulse(10, TARGET_90[ TARGET ]);
                }
                else if (Functions.TestForTrue(Functions.BoolToInt(__SPLS_TMPVAR__SWTCH_2__ == 180)))
                {
                    __context__.SourceCodeLine = 88;
                    Functions.Pulse(10, TARGET_180[ TARGET ]);
                }
            }

        }

        /// <summary>
        /// Sets the gate to 1 on each push. Pushing it again while already enabled has no further
        /// effect.
        /// </summary>
        object ENABLE_OnPush_0(Object __EventInfo__)
        {
            Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
            try
            {
                // Every handler begins with SplusThreadStartCode and ends in ObjectFinallyHandler,
                // even if the body throws. Any exception goes to ObjectCatchHandler instead of
                // reaching the caller.
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                __context__.SourceCodeLine = 100;
                ENABLED = (ushort) ( 1 ) ; 
            }
            catch (Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this;
        }

        /// <summary>
        /// Clears the gate. Later sensor pushes are dropped until ENABLE is pushed again, and
        /// pulses that have already started are not cancelled.
        /// </summary>
        object DISABLE_OnPush_1(Object __EventInfo__)
        {
            Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                __context__.SourceCodeLine = 104;
                ENABLED = (ushort) ( 0 ) ; 
            }
            catch (Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this;
        }

        /// <summary>
        /// All six sensor inputs share this one handler, so the handler works out which sensor
        /// fired from the event instead of from its own identity.
        /// </summary>
        object SENSORINPUT_OnPush_2(Object __EventInfo__)
        {
            Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                
                __context__.SourceCodeLine = 109;
                // The gate is read when the push arrives. A push that comes while the gate is 0 is
                // discarded, not queued.
                if (Functions.TestForTrue(Functions.BoolToInt(ENABLED == 1)))
                {
                    __context__.SourceCodeLine = 112;
                    // This is the 1-based position of the sensor that changed, from 1 to 6, which
                    // matches the i+1 indexing used when the array was built.
                    int __SPLS_TMPVAR__SWTCH_3__ = ((int)Functions.GetLastModifiedArrayIndex( __SignalEventArg__ ));

                    {
                        // Each case pulses exactly one position for each of targets 1, 2 and 3, in
                        // that order. No target is left unpulsed, and none gets two positions.
                        if (Functions.TestForTrue(Functions.BoolToInt(__SPLS_TMPVAR__SWTCH_3__ == 1)))
                        {
                            __context__.SourceCodeLine = 116;
                            // Sensors 1 and 2 give the same pattern: target 1 at 0, target 2 at 0
                            // and target 3 at 90.
                            SETTARGET(  __context__ , (ushort)( 0 ), (ushort)( 1 )) ; 
                            __context__.SourceCodeLine = 117;
                            SETTARGET(  __context__ , (ushort)( 0 ), (ushort)( 2 )) ; 
                            __context__.SourceCodeLine = 118;
                            SETTARGET(  __context__ , (ushort)( 90 ), (ushort)( 3 )) ; 
                        }
                        else if (Functions.TestForTrue(Functions.BoolToInt(__SPLS_TMPVAR__SWTCH_3__ == 2)))
                        {
                            __context__.SourceCodeLine = 122;
                            SETTARGET(  __context__ , (ushort)( 0 ), (ushort)( 1 )) ; 
                            __context__.SourceCodeLine = 123;
                            SETTARGET(  __context__ , (ushort)( 0 ), (ushort)( 2 )) ; 
                            __context__.SourceCodeLine = 124;
                            SETTARGET(  __context__ , (ushort)( 90 ), (ushort)( 3 )) ; 
                        }
                        else if (Functions.TestForTrue(Functions.BoolToInt(__SPLS_TMPVAR__SWTCH_3__ == 3)))
                        {
                            __context__.SourceCodeLine = 128;
                            SETTARGET(  __context__ , (ushort)( 0 ), (ushort)( 1 )) ; 
                            __context__.SourceCodeLine = 129;
                            // Sensor 3 moves only target 2 to 90, and targets 1 and 3 get 0.
                            SETTARGET(  __context__ , (ushort)( 90 ), (ushort)( 2 )) ; 
                            __context__.SourceCodeLine = 130;
                            SETTARGET(  __context__ , (ushort)( 0 ), (ushort)( 3 )) ; 
                        }
                        else if (Functions.TestForTrue(Functions.BoolToInt(__SPLS_TMPVAR__SWTCH_3__ == 4)))
                        {
                            __context__.SourceCodeLine = 134;
                            SETTARGET(  __context__ , (ushort)( 0 ), (ushort)( 1 )) ; 
                            __context__.SourceCodeLine = 135;
                            // Sensor 4 gives target 1 at 0, target 2 at 180 and target 3 at 90.
                            SETTARGET(  __context__ , (ushort)( 180 ), (ushort)( 2 )) ; 
                            __context__.SourceCodeLine = 136;
                            SETTARGET(  __context__ , (ushort)( 90 ), (ushort)( 3 )) ; 
                        }
                        else if (Functions.TestForTrue(Functions.BoolToInt(__SPLS_TMPVAR__SWTCH_3__ == 5)))
                        {
                            __context__.SourceCodeLine = 140;
                            // Sensor 5 gives target 1 at 90, target 2 at 180 and target 3 at 0.
                            SETTARGET(  __context__ , (ushort)( 90 ), (ushort)( 1 )) ; 
                            __context__.SourceCodeLine = 141;
                            SETTARGET(  __context__ , (ushort)( 180 ), (ushort)( 2 )) ; 
                            __context__.SourceCodeLine = 142;
                            SETTARGET(  __context__ , (ushort)( 0 ), (ushort)( 3 )) ; 
                        }
                        else if (Functions.TestForTrue(Functions.BoolToInt(__SPLS_TMPVAR__SWTCH_3__ == 6)))
                        {
                            __context__.SourceCodeLine = 146;
                            // Sensor 6 gives targets 1 and 2 at 180 and target 3 at 0. An index
                            // outside 1–6 would match no case and pulse nothing.
                            SETTARGET(  __context__ , (ushort)( 180 ), (ushort)( 1 )) ; 
                            __context__.SourceCodeLine = 147;
                            SETTARGET(  __context__ , (ushort)( 180 ), (ushort)( 2 )) ; 
                            __context__.SourceCodeLine = 148;
                            SETTARGET(  __context__ , (ushort)( 0 ), (ushort)( 3 )) ; 
                        }
                    
                    }
                    
                }
                
            }
            catch (Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this;
        }
    public override void LogosSplusInitialize()
    {
        // Builds every signal and registers it with the base class lists before any handler is
        // attached. A push can only reach a handler after both arrays and handlers exist.
        SocketInfo __socketinfo__ = new SocketInfo( 1, this );
        InitialParametersClass.ResolveHostName = __socketinfo__.ResolveHostName;
        _SplusNVRAM = new SplusNVRAM( this );
        
        ENABLE = new Crestron.Logos.SplusObjects.DigitalInput( ENABLE__DigitalInput__, this );
        m_DigitalInputList.Add( ENABLE__DigitalInput__, ENABLE );
        
        DISABLE = new Crestron.Logos.SplusObjects.DigitalInput( DISABLE__DigitalInput__, this );
        m_DigitalInputList.Add( DISABLE__DigitalInput__, DISABLE );
        
        // InOutArray elements are addressed from 1, so loop counter i (0–5) fills slots i+1. Each
        // element also gets the base index SENSORINPUT__DigitalInput__ along with its own index.
        SENSORINPUT = new InOutArray<Crestron.Logos.SplusObjects.DigitalInput>( 6, this );
        for( uint i = 0; i < 6; i++ )
        {
            SENSORINPUT[i+1] = new Crestron.Logos.SplusObjects.DigitalInput( SENSORINPUT__DigitalInput__ + i, SENSORINPUT__DigitalInput__, this );
            m_DigitalInputList.Add( SENSORINPUT__DigitalInput__ + i, SENSORINPUT[i+1] );
        }
        
        // The three output arrays are filled the same way. Slot i+1 gets output index base+i, so
        // TARGET_0[1..3] map to 0–2, TARGET_90 to 3–5 and TARGET_180 to 6–8.
        TARGET_0 = new InOutArray<Crestron.Logos.SplusObjects.DigitalOutput>( 3, this );
        for( uint i = 0; i < 3; i++ )
        {
            TARGET_0[i+1] = new Crestron.Logos.SplusObjects.DigitalOutput( TARGET_0__DigitalOutput__ + i, this );
            m_DigitalOutputList.Add( TARGET_0__DigitalOutput__ + i, TARGET_0[i+1] );
        }
        
        TARGET_90 = new InOutArray<Crestron.Logos.SplusObjects.DigitalOutput>( 3, this );
        for( uint i = 0; i < 3; i++ )
        {
            TARGET_90[i+1] = new Crestron.Logos.SplusObjects.DigitalOutput( TARGET_90__DigitalOutput__ + i, this );
            m_DigitalOutputList.Add( TARGET_90__DigitalOutput__ + i, TARGET_90[i+1] );
        }
        
        TARGET_180 = new InOutArray<Crestron.Logos.SplusObjects.DigitalOutput>( 3, this );
        for( uint i = 0; i < 3; i++ )
        {
            TARGET_180[i+1] = new Crestron.Logos.SplusObjects.DigitalOutput( TARGET_180__DigitalOutput__ + i, this );
            m_DigitalOutputList.Add( TARGET_180__DigitalOutput__ + i, TARGET_180[i+1] );
        }
        
        ENABLE.OnDigitalPush.Add( new InputChangeHandlerWrapper( ENABLE_OnPush_0, false ) );
        DISABLE.OnDigitalPush.Add( new InputChangeHandlerWrapper( DISABLE_OnPush_1, false ) );
        // The same SENSORINPUT_OnPush_2 delegate is attached to all six sensor elements, which is
        // why that handler has to use the last-modified index.
        for( uint i = 0; i < 6; i++ )
            SENSORINPUT[i+1].OnDigitalPush.Add( new InputChangeHandlerWrapper( SENSORINPUT_OnPush_2, false ) );
        
        
        // SplusNVRAM declares no members, so it holds no stored values. It is still populated and
        // handed to the base class through NVRAM.
        _SplusNVRAM.PopulateCustomAttributeList( true );
        
        NVRAM = _SplusNVRAM;
        
    }
    public override void LogosSimplSharpInitialize()
    {
    }
    public UserModuleClass_REACTIVE_TARGETS ( string InstanceName, string ReferenceID, Crestron.Logos.SplusObjects.CrestronStringEncoding nEncodingType ) : base( InstanceName, ReferenceID, nEncodingType ) {}
    /// <summary>
    /// Returns 1 for null and 0 otherwise. This integer style of truth value matches the 1/0 flag
    /// used by the gate above.
    /// </summary>
    public int IsNull( object obj ){ return (obj == null) ? 1 : 0; }
    
    [Crestron.Logos.SplusObjects.SplusStructAttribute(-1, true, false)]
    public class SplusNVRAM : SplusStructureBase
    {
    
        public SplusNVRAM( SplusObject __caller__ ) : base( __caller__ ) {}
        
    }
    
#region Autogenerated
        /// <summary>
        /// These wrappers return the base class's bool results as 1 or 0, so callers get integers
        /// instead of booleans.
        /// </summary>
        public class __CEvent__ : Crestron.SimplSharp.CEvent
        {
            public void Close() { base.Close(); }
            public int Reset() { return base.Reset() ? 1 : 0; }
            public int Set() { return base.Set() ? 1 : 0; }
            public int Wait(int timeOutInMs) { return base.Wait(timeOutInMs) ? 1 : 0; }
        }
        public class __CMutex__ : Crestron.SimplSharp.CMutex
        {
            public void Close() { base.Close(); }
            public void ReleaseMutex() { base.ReleaseMutex(); }
            public int WaitForMutex() { return base.WaitForMutex() ? 1 : 0; }
        }
#endregion
    }
}
