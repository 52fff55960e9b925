/*
 * Models one lighting zone driven by a toggle button, global on and off buttons, and a local and a
 * global level slider, and publishes on/off feedback, one-shot pulses, the output level and the
 * active slider's position. LogosSplusInitialize creates every signal, registers it in the base
 * class lists and hooks five event handlers; after that, all behaviour runs through those
 * handlers. The handlers share four ushort fields: the on flag, the current level, a global-mode
 * flag and a captured local level. Each handler updates that state first and then calls
 * UPDATE_FEEDBACK and/or UPDATE_LEVEL, which only read the state and write outputs.
 */
using System;
using Crestron.SimplSharp;
using Crestron.Logos.SplusLibrary;
using Crestron.Logos.SplusObjects;

namespace UserModule_LIGHTING_CONTROLLER_V1_0
{
    public class UserModuleClass_LIGHTING_CONTROLLER_V1_0 : SplusObject
    {
        static CCriticalSection g_criticalSection = new CCriticalSection();
        
        
        
        /// <summary>
        /// Each constant is the slot under which its signal is registered in the matching input or
        /// output list. Digital inputs, analog inputs, digital outputs and analog outputs are
        /// numbered separately, so the same number repeats across kinds.
        /// </summary>
        const uint LIGHT_ON__DigitalInput__ = 0;
        const uint LIGHT_OFF__DigitalInput__ = 1;
        const uint LIGHT_TOGGLE__DigitalInput__ = 2;
        const uint GLOBAL_ON__DigitalInput__ = 3;
        const uint GLOBAL_OFF__DigitalInput__ = 4;
        const uint LOCAL_SLIDER_LEVEL__AnalogSerialInput__ = 0;
        const uint GLOBAL_SLIDER_LEVEL__AnalogSerialInput__ = 1;
        const uint LIGHT_ON_FB__DigitalOutput__ = 0;
        const uint LIGHT_OFF_FB__DigitalOutput__ = 1;
        const uint LIGHT_ON_PULSE__DigitalOutput__ = 2;
        const uint LIGHT_OFF_PULSE__DigitalOutput__ = 3;
        const uint LIGHT_LEVEL_OUT__AnalogSerialOutput__ = 0;
        const uint SLIDERFEEDBACKOUT__AnalogSerialOutput__ = 1;
        DigitalInput LIGHT_ON;
        DigitalInput LIGHT_OFF;
        DigitalInput LIGHT_TOGGLE;
        DigitalInput GLOBAL_ON;
        DigitalInput GLOBAL_OFF;
        AnalogInput LOCAL_SLIDER_LEVEL;
        AnalogInput GLOBAL_SLIDER_LEVEL;
        DigitalOutput LIGHT_ON_FB;
        DigitalOutput LIGHT_OFF_FB;
        DigitalOutput LIGHT_ON_PULSE;
        DigitalOutput LIGHT_OFF_PULSE;
        AnalogOutput LIGHT_LEVEL_OUT;
        AnalogOutput SLIDERFEEDBACKOUT;
        /// <summary>
        /// Zone on/off flag, set to 0 or 1 by the handlers. UPDATE_FEEDBACK chooses between the on
        /// and off feedback from it.
        /// </summary>
        private ushort LIGHTSON = 0;
        /// <summary>
        /// Level sent to LIGHT_LEVEL_OUT. It is 0 while the zone is off, and otherwise a copy of
        /// whichever slider currently controls the zone.
        /// </summary>
        private ushort LEVEL = 0;
        /// <summary>
        /// Holds the local slider value captured at the moment GLOBAL_ON is pushed.
        /// </summary>
        private ushort STOREDLOCALLEVEL = 0;
        /// <summary>
        /// Set to 1 only by GLOBAL_ON and cleared by the toggle, GLOBAL_OFF and any local slider
        /// change. While it is 1, the global slider drives LEVEL and the slider feedback.
        /// </summary>
        private ushort GLOBALSTATE = 0;
        private SplusNVRAM _SplusNVRAM;
        
        /// <summary>
        /// Mirrors the slider selected by GLOBALSTATE onto SLIDERFEEDBACKOUT and republishes LEVEL.
        /// It changes no state, so callers must set GLOBALSTATE and LEVEL before calling it.
        /// </summary>
        private void UPDATE_LEVEL ( SplusExecutionContext __context__ ) 
            { 
            
            __context__.SourceCodeLine = 117;
            if ( Functions.TestForTrue  ( ( GLOBALSTATE )  ) ) 
                {
                __context__.SourceCodeLine = 120;
                // In global mode the feedback follows the global slider even when LEVEL was left
                // unchanged.
                SLIDERFEEDBACKOUT  .Value = (uint) ( GLOBAL_SLIDER_LEVEL  .UshortValue ) ; 
                }
            
            else
                {
                __context__.SourceCodeLine = 123;
                SLIDERFEEDBACKOUT  .Value = (uint) ( LOCAL_SLIDER_LEVEL  .UshortValue ) ; 
                }
            
            __context__.SourceCodeLine = 126;
            LIGHT_LEVEL_OUT  .Value = (uint) ( LEVEL ) ; 
            
            }
        
        /// <summary>
        /// Fires a pulse on LIGHT_ON_PULSE or LIGHT_OFF_PULSE and sets the two feedback outputs to
        /// opposite values, so exactly one of them is high after each call. The pulse fires on
        /// every call, even if LIGHTSON did not change.
        /// </summary>
        private void UPDATE_FEEDBACK ( SplusExecutionContext __context__ ) 
            { 
            
            __context__.SourceCodeLine = 134;
            if ( Functions.TestForTrue  ( ( LIGHTSON )  ) ) 
                {
                __context__.SourceCodeLine = 137;
                Functions.Pulse ( 50, LIGHT_ON_PULSE ) ; 
                __context__.SourceCodeLine = 140;
                LIGHT_ON_FB  .Value = (uint) ( 1 ) ; 
                __context__.SourceCodeLine = 141;
                LIGHT_OFF_FB  .Value = (uint) ( 0 ) ; 
                }
            
            else
                {
                __context__.SourceCodeLine = 145;
                Functions.Pulse ( 50, LIGHT_OFF_PULSE ) ; 
                __context__.SourceCodeLine = 147;
                LIGHT_ON_FB  .Value = (uint) ( 0 ) ; 
                __context__.SourceCodeLine = 148;
                LIGHT_OFF_FB  .Value = (uint) ( 1 ) ; 
                }
            
            
            }
        
        /// <summary>
        /// Any toggle press leaves global mode and inverts the on flag. From a global-on state, one
        /// press therefore turns the zone off rather than handing it to local control.
        /// </summary>
        object LIGHT_TOGGLE_OnPush_0(Object __EventInfo__)
        
            { 
            SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
            try
            {
                // The execution context is needed by the helper methods. Exceptions go to
                // ObjectCatchHandler, and ObjectFinallyHandler runs with the event args on every
                // exit path; the other handlers follow the same pattern.
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                __context__.SourceCodeLine = 160;
                GLOBALSTATE = (ushort)( 0 ) ; 
                __context__.SourceCodeLine = 161;
                // Logical negation of a flag that holds only 0 or 1, so for example 0 becomes 1
                // and 1 becomes 0.
                LIGHTSON = (ushort)(Functions.Not( LIGHTSON )); 
                __context__.SourceCodeLine = 162;
                if ( Functions.TestForTrue  ( ( LIGHTSON )  ) ) 
                    {
                    __context__.SourceCodeLine = 164;
                    // Turning on restores the current local slider position. For example, with the
                    // local slider at 30000 the zone comes on at 30000, LIGHT_ON_FB goes to 1 and
                    // both analog outputs show 30000.
                    LEVEL = (ushort)( LOCAL_SLIDER_LEVEL .UshortValue ) ; 
                    }
                
                else
                    {
                    __context__.SourceCodeLine = 167;
                    LEVEL = (ushort)( 0 ) ; 
                    }
                
                __context__.SourceCodeLine = 170;
                // The feedback update comes before the level update, so the pulse and the on/off
                // feedback are set before the new level is published.
                UPDATE_FEEDBACK (  __context__  ) ; 
                __context__.SourceCodeLine = 171;
                UPDATE_LEVEL (  __context__  ) ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__SignalEventArg__); }
            return this; }
        
        
    
        /// <summary>
        /// Forces the zone on under the global slider whatever the prior state, capturing the local
        /// slider first. For example, with the global slider at 50000, LEVEL and both analog
        /// outputs become 50000.
        /// </summary>
        object GLOBAL_ON_OnPush_1(Object __EventInfo__)
        
            { 
            SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                __context__.SourceCodeLine = 177;
                GLOBALSTATE = (ushort)( 1 ) ; 
                __context__.SourceCodeLine = 178;
                LIGHTSON = (ushort)( 1 ) ; 
                __context__.SourceCodeLine = 179;
                STOREDLOCALLEVEL = (ushort)( LOCAL_SLIDER_LEVEL .UshortValue ) ; 
                __context__.SourceCodeLine = 180;
                LEVEL = (ushort)( GLOBAL_SLIDER_LEVEL .UshortValue ) ; 
                __context__.SourceCodeLine = 181;
                UPDATE_FEEDBACK (  __context__  ) ; 
                __context__.SourceCodeLine = 182;
                UPDATE_LEVEL (  __context__  ) ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__SignalEventArg__); }
            return this; }
        
        
    
        /// <summary>
        /// Forces the zone off and leaves global mode. The slider feedback then reverts to the
        /// local slider while LIGHT_LEVEL_OUT goes to 0.
        /// </summary>
        object GLOBAL_OFF_OnPush_2(Object __EventInfo__)
        
            { 
            SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                __context__.SourceCodeLine = 188;
                GLOBALSTATE = (ushort)( 0 ) ; 
                __context__.SourceCodeLine = 189;
                LIGHTSON = (ushort)( 0 ) ; 
                __context__.SourceCodeLine = 191;
                LEVEL = (ushort)( 0 ) ; 
                __context__.SourceCodeLine = 192;
                UPDATE_FEEDBACK (  __context__  ) ; 
                __context__.SourceCodeLine = 193;
                UPDATE_LEVEL (  __context__  ) ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__SignalEventArg__); }
            return this; }
        
        
    
        /// <summary>
        /// Moving the local slider always takes control back from global mode, even when the zone
        /// is off. LEVEL changes only while the zone is on, so a move while off updates the slider
        /// feedback but keeps the output level at 0.
        /// </summary>
        object LOCAL_SLIDER_LEVEL_OnChange_3(Object __EventInfo__)
        
            { 
            SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                __context__.SourceCodeLine = 200;
                GLOBALSTATE = (ushort)( 0 ) ; 
                __context__.SourceCodeLine = 201;
                if ( Functions.TestForTrue  ( ( LIGHTSON )  ) ) 
                    {
                    __context__.SourceCodeLine = 203;
                    // Example: the zone is on globally at 50000 and the local slider moves to
                    // 20000. GLOBALSTATE drops to 0, LEVEL becomes 20000 and both analog outputs
                    // show 20000.
                    LEVEL = (ushort)( LOCAL_SLIDER_LEVEL .UshortValue ) ; 
                    }
                
                __context__.SourceCodeLine = 205;
                UPDATE_LEVEL (  __context__  ) ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__SignalEventArg__); }
            return this; }
        
        
    
        /// <summary>
        /// Unlike the local slider, this never changes the mode or the on flag. Outside global mode
        /// LEVEL stays as it is, and UPDATE_LEVEL just re-sends the local slider feedback and the
        /// unchanged level.
        /// </summary>
        object GLOBAL_SLIDER_LEVEL_OnChange_4(Object __EventInfo__)
        
            { 
            SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                __context__.SourceCodeLine = 211;
                if ( Functions.TestForTrue  ( ( GLOBALSTATE )  ) ) 
                    {
                    __context__.SourceCodeLine = 213;
                    LEVEL = (ushort)( GLOBAL_SLIDER_LEVEL .UshortValue ) ; 
                    }
                
                __context__.SourceCodeLine = 215;
                UPDATE_LEVEL (  __context__  ) ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__SignalEventArg__); }
            return this; }
        
        
    /// <summary>
    /// Only waits for initialization to finish. No startup outputs are driven, so the outputs stay
    /// as they are until the first handled event.
    /// </summary>
    public override object FunctionMain (  object __obj__ ) 
        { 
        try
        {
            SplusExecutionContext __context__ = SplusFunctionMainStartCode();
            __context__.SourceCodeLine = 224;
            WaitForInitializationComplete ( ) ; 
            
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler(); }
        return __obj__;
        }
        
    /// <summary>
    /// This structure declares no members, so the module holds no values in nonvolatile memory. It
    /// is created and assigned to NVRAM during initialization.
    /// </summary>
    [SplusStructAttribute(-1, true, false)]
    public class SplusNVRAM : SplusStructureBase
    {

        
        
        public SplusNVRAM( SplusObject __caller__ ) : base ( __caller__ ) {}
        
    }
    
        /// <summary>
        /// Each signal must be constructed and added to its list before handlers can be attached,
        /// because the handlers are added to the signal objects' own event lists. LIGHT_ON and
        /// LIGHT_OFF are registered here but get no handler.
        /// </summary>
        public override void LogosSplusInitialize()
        {
            _SplusNVRAM = new SplusNVRAM( this );
            
            LIGHT_ON = new DigitalInput( LIGHT_ON__DigitalInput__, this );
            m_DigitalInputList.Add( LIGHT_ON__DigitalInput__, LIGHT_ON );
            
            LIGHT_OFF = new DigitalInput( LIGHT_OFF__DigitalInput__, this );
            m_DigitalInputList.Add( LIGHT_OFF__DigitalInput__, LIGHT_OFF );
            
            LIGHT_TOGGLE = new DigitalInput( LIGHT_TOGGLE__DigitalInput__, this );
            m_DigitalInputList.Add( LIGHT_TOGGLE__DigitalInput__, LIGHT_TOGGLE );
            
            GLOBAL_ON = new DigitalInput( GLOBAL_ON__DigitalInput__, this );
            m_DigitalInputList.Add( GLOBAL_ON__DigitalInput__, GLOBAL_ON );
            
            GLOBAL_OFF = new DigitalInput( GLOBAL_OFF__DigitalInput__, this );
            m_DigitalInputList.Add( GLOBAL_OFF__DigitalInput__, GLOBAL_OFF );
            
            LIGHT_ON_FB = new DigitalOutput( LIGHT_ON_FB__DigitalOutput__, this );
            m_DigitalOutputList.Add( LIGHT_ON_FB__DigitalOutput__, LIGHT_ON_FB );
            
            LIGHT_OFF_FB = new DigitalOutput( LIGHT_OFF_FB__DigitalOutput__, this );
            m_DigitalOutputList.Add( LIGHT_OFF_FB__DigitalOutput__, LIGHT_OFF_FB );
            
            LIGHT_ON_PULSE = new DigitalOutput( LIGHT_ON_PULSE__DigitalOutput__, this );
            m_DigitalOutputList.Add( LIGHT_ON_PULSE__DigitalOutput__, LIGHT_ON_PULSE );
            
            LIGHT_OFF_PULSE = new DigitalOutput( LIGHT_OFF_PULSE__DigitalOutput__, this );
            m_DigitalOutputList.Add( LIGHT_OFF_PULSE__DigitalOutput__, LIGHT_OFF_PULSE );
            
            LOCAL_SLIDER_LEVEL = new AnalogInput(LOCAL_SLIDER_LEVEL__AnalogSerialInput__, this);
            m_AnalogInputList.Add( LOCAL_SLIDER_LEVEL__AnalogSerialInput__, LOCAL_SLIDER_LEVEL );
            
            GLOBAL_SLIDER_LEVEL = new AnalogInput( GLOBAL_SLIDER_LEVEL__AnalogSerialInput__, this );
            m_AnalogInputList.Add( GLOBAL_SLIDER_LEVEL__AnalogSerialInput__, GLOBAL_SLIDER_LEVEL );
            
            LIGHT_LEVEL_OUT = new AnalogOutput( LIGHT_LEVEL_OUT__AnalogSerialOutput__, this );
            m_AnalogOutputList.Add( LIGHT_LEVEL_OUT__AnalogSerialOutput__, LIGHT_LEVEL_OUT );
            
            SLIDERFEEDBACKOUT = new AnalogOutput( SLIDERFEEDBACKOUT__AnalogSerialOutput__, this );
            m_AnalogOutputList.Add( SLIDERFEEDBACKOUT__AnalogSerialOutput__, SLIDERFEEDBACKOUT );
            
            
            // Binding of inputs to handlers: the three buttons react to push events, and the two
            // sliders react to every analog change.
            LIGHT_TOGGLE.OnDigitalPush.Add( new InputChangeHandlerWrapper( LIGHT_TOGGLE_OnPush_0, false ) );
            GLOBAL_ON.OnDigitalPush.Add( new InputChangeHandlerWrapper( GLOBAL_ON_OnPush_1, false ) );
            GLOBAL_OFF.OnDigitalPush.Add( new InputChangeHandlerWrapper( GLOBAL_OFF_OnPush_2, false ) );
            LOCAL_SLIDER_LEVEL.OnAnalogChange.Add( new InputChangeHandlerWrapper( LOCAL_SLIDER_LEVEL_OnChange_3, false ) );
            GLOBAL_SLIDER_LEVEL.OnAnalogChange.Add( new InputChangeHandlerWrapper( GLOBAL_SLIDER_LEVEL_OnChange_4, false ) );
            
            // Runs after the signals and handlers are set up, then publishes the structure through
            // the base NVRAM property.
            _SplusNVRAM.PopulateCustomAttributeList( true );
            
            NVRAM = _SplusNVRAM;
            
            
        }
        
        public override void LogosSimplSharpInitialize()
        {
            
            
        }
        
        public UserModuleClass_LIGHTING_CONTROLLER_V1_0 ( string InstanceName, string ReferenceID, CrestronStringEncoding nEncodingType ) : base( InstanceName, ReferenceID, nEncodingType ) {}
        
        
        /// <summary>
        /// Returns an int instead of a bool, 1 for null and 0 otherwise, to match the 1/0 truth
        /// values used throughout the module.
        /// </summary>
        public int IsNull( object obj ){ return (obj == null) ? 1 : 0; }
        
        
        /// <summary>
        /// Thin wrapper over CEvent that turns the boolean results of Reset, Set and Wait into 1 or
        /// 0.
        /// </summary>
        public class __CEvent__ : CEvent
        {
            public __CEvent__() {} 
            public void Close() { base.Close(); }
            public int Reset() { return base.Reset() ? 1 : 0; }
            public int Set() { return base.Set() ? 1 : 0; }
            public int Wait( int timeOutInMs ) { return base.Wait( timeOutInMs ) ? 1 : 0; }
            
        }
        
        /// <summary>
        /// Thin wrapper over CMutex that turns the boolean result of WaitForMutex into 1 or 0 and
        /// passes Close and ReleaseMutex through.
        /// </summary>
        public class __CMutex__ : CMutex
        {
            public __CMutex__() {} 
            public void Close() { base.Close(); }
            public void ReleaseMutex() { base.ReleaseMutex(); }
            public int WaitForMutex() { return base.WaitForMutex() ? 1 : 0; }
        }
    }
}
