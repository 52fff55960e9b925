/*
 * Drives one global lighting control from a toggle button and a slider. A toggle push flips an
 * on/off state. Turning on copies the slider into the held level, and turning off zeroes it. The
 * push then refreshes the on/off feedback and the level outputs. Slider changes update the held
 * level only while on, but always refresh the outputs, and both handlers share the state and level
 * fields.
 */
using System;
using Crestron.SimplSharp;
using Crestron.Logos.SplusObjects;
using Crestron.Logos.SplusLibrary;

/*
 * THIS IS USER CODE
 * DO NOT MODIFY THIS FILE
 * IT WILL BE OVERWRITTEN WHEN SPLUS CODE IS COMPILED
*/

namespace UserModule_LIGHTING_CONTROLLER_GLOBAL_V1_0
{
    public class UserModuleClass_LIGHTING_CONTROLLER_GLOBAL_V1_0 : SplusObject
    {
        static CCriticalSection g_criticalSection = new CCriticalSection();
        
        
        const uint GLOBAL_TOGGLE__DigitalInput__ = 0;
        const uint GLOBAL_SLIDER_LEVEL__AnalogSerialInput__ = 0;
        const uint GLOBAL_ON_FB__DigitalOutput__ = 0;
        const uint GLOBAL_OFF_FB__DigitalOutput__ = 1;
        const uint GLOBAL_LEVEL_OUT__AnalogSerialOutput__ = 0;
        const uint SLIDERFEEDBACKOUT__AnalogSerialOutput__ = 1;
        
        DigitalInput GLOBAL_TOGGLE;
        AnalogInput GLOBAL_SLIDER_LEVEL;
        DigitalOutput GLOBAL_ON_FB;
        DigitalOutput GLOBAL_OFF_FB;
        AnalogOutput GLOBAL_LEVEL_OUT;
        AnalogOutput SLIDERFEEDBACKOUT;
        /// <summary>
        /// Global on/off state, 0 at start so the module begins off; only a toggle push changes it.
        /// </summary>
        private ushort GLOBALSTATE = 0;
        /// <summary>
        /// Level written to GLOBAL_LEVEL_OUT; it tracks the slider while on and is forced to 0 on
        /// each switch to off, so slider moves while off leave it at 0.
        /// </summary>
        private ushort LEVEL = 0;
        SplusNVRAM _SplusNVRAM;
        
        
        /// <summary>
        /// Empty nonvolatile structure: no fields are kept across restarts, so state and level
        /// start at 0 each time.
        /// </summary>
        [SplusStructAttribute(-1, true, false)]
        public class SplusNVRAM : SplusStructureBase
        {
        
            public SplusNVRAM( SplusObject __caller__ ) : base( __caller__ ) {}
            
            
        }
        
        /// <summary>
        /// Entry point only waits for initialization; all later work happens in the two input event
        /// handlers.
        /// </summary>
        public override object FunctionMain (  object __obj__ ) 
            { 
            try
            {
                SplusExecutionContext __context__ = SplusFunctionMainStartCode();
                
                
                __context__.SourceCodeLine = 182;
                WaitForInitializationComplete ( ) ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(); }
            return __obj__; 
            }
            
        /// <summary>
        /// Handles a push on GLOBAL_TOGGLE. Example: with the slider at 40000 and the state off, a
        /// push sets the state on, LEVEL to 40000, ON_FB to 1, OFF_FB to 0 and GLOBAL_LEVEL_OUT to
        /// 40000. A second push gives LEVEL 0 and GLOBAL_LEVEL_OUT 0, while SLIDERFEEDBACKOUT stays
        /// 40000.
        /// </summary>
        object GLOBAL_TOGGLE_OnPush_0 ( Object __EventInfo__ )
        
            { 
            SignalEventArgs __args__ = (SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__args__);
                
                
                __context__.SourceCodeLine = 151;
                // Logical negation, so the state alternates between false and true on each push.
                GLOBALSTATE = (ushort) ( Functions.Not( GLOBALSTATE ) ) ; 
                __context__.SourceCodeLine = 152;
                if ( Functions.TestForTrue  ( ( GLOBALSTATE)  ) ) 
                    { 
                    __context__.SourceCodeLine = 154;
                    // Turning on picks up the slider's current position, including any moves made
                    // while off.
                    LEVEL = (ushort) ( GLOBAL_SLIDER_LEVEL.UshortValue ) ; 
                    } 
                
                else 
                    {
                    __context__.SourceCodeLine = 158;
                    LEVEL = (ushort) ( 0 ) ; 
                    }
                
                
                __context__.SourceCodeLine = 160;
                // LEVEL must already be set before UPDATE_LEVEL is reached, because it writes
                // LEVEL out unchanged.
                UPDATE_FEEDBACK (  __context__  ) ; 
                __context__.SourceCodeLine = 162;
                UPDATE_LEVEL (  __context__  ) ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __args__ ); }
            return this;
            
        }
        
    /// <summary>
    /// Handles any change of the slider value. Example: with the state off and the slider moved to
    /// 20000, LEVEL stays 0 and only SLIDERFEEDBACKOUT becomes 20000. The next toggle to on then
    /// sets LEVEL to 20000.
    /// </summary>
    object GLOBAL_SLIDER_LEVEL_OnChange_1 ( Object __EventInfo__ )
    
        { 
        SignalEventArgs __args__ = (SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__args__);
            
            
            __context__.SourceCodeLine = 169;
            if ( Functions.TestForTrue  ( ( GLOBALSTATE)  ) ) 
                { 
                __context__.SourceCodeLine = 171;
                LEVEL = (ushort) ( GLOBAL_SLIDER_LEVEL.UshortValue ) ; 
                } 
            
            __context__.SourceCodeLine = 173;
            // Called in both states so the slider feedback follows the slider even when LEVEL is
            // left unchanged.
            UPDATE_LEVEL (  __context__  ) ; 
            
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __args__ ); }
        return this;
        
    }
    
/// <summary>
/// The slider position is echoed to SLIDERFEEDBACKOUT in both states, so the display tracks the
/// slider even while off. GLOBAL_LEVEL_OUT is written from LEVEL in both states, so it drops to 0
/// when turned off.
/// </summary>
private void UPDATE_LEVEL (  SplusExecutionContext __context__ ) 
    { 
    __context__.SourceCodeLine = 111;
    if ( Functions.TestForTrue  ( ( GLOBALSTATE)  ) ) 
        { 
        __context__.SourceCodeLine = 114;
        SLIDERFEEDBACKOUT  .Value = (ushort) ( GLOBAL_SLIDER_LEVEL.UshortValue ) ; 
        __context__.SourceCodeLine = 115;
        GLOBAL_LEVEL_OUT  .Value = (ushort) ( LEVEL ) ; 
        } 
    
    else 
        {
        __context__.SourceCodeLine = 119;
        SLIDERFEEDBACKOUT  .Value = (ushort) ( GLOBAL_SLIDER_LEVEL.UshortValue ) ; 
        GLOBAL_LEVEL_OUT  .Value = (ushort) ( LEVEL ) ; 
        }
    
    
    }
    
/// <summary>
/// Sets the two feedback outputs to opposite values from the state, so after each toggle push one
/// is 1 and the other 0. The slider handler does not call this, since it never changes the state.
/// </summary>
private void UPDATE_FEEDBACK (  SplusExecutionContext __context__ ) 
    { 
    __context__.SourceCodeLine = 128;
    if ( Functions.TestForTrue  ( ( GLOBALSTATE)  ) ) 
        { 
        __context__.SourceCodeLine = 131;
        GLOBAL_ON_FB  .Value = (ushort) ( 1 ) ; 
        __context__.SourceCodeLine = 132;
        GLOBAL_OFF_FB  .Value = (ushort) ( 0 ) ; 
        } 
    
    else 
        {
        __context__.SourceCodeLine = 136;
        GLOBAL_ON_FB  .Value = (ushort) ( 0 ) ; 
        __context__.SourceCodeLine = 137;
        GLOBAL_OFF_FB  .Value = (ushort) ( 1 ) ; 
        }
    
    
    }
    
/// <summary>
/// Creates each input and output with its index and registers it in the matching signal list. It
/// then attaches the push and change handlers and hands the empty NVRAM structure to the base
/// class. Digital outputs use indices 0 and 1, as do analog outputs, while the single digital and
/// analog inputs each use index 0 in their own lists.
/// </summary>
public override void LogosSplusInitialize()
    {
    _SplusNVRAM = new SplusNVRAM( this );
    
    
    GLOBAL_TOGGLE = new DigitalInput( GLOBAL_TOGGLE__DigitalInput__, this );
    m_DigitalInputList.Add( GLOBAL_TOGGLE__DigitalInput__, GLOBAL_TOGGLE );
    
    GLOBAL_ON_FB = new DigitalOutput( GLOBAL_ON_FB__DigitalOutput__, this );
    m_DigitalOutputList.Add( GLOBAL_ON_FB__DigitalOutput__, GLOBAL_ON_FB );
    
    GLOBAL_OFF_FB = new DigitalOutput( GLOBAL_OFF_FB__DigitalOutput__, this );
    m_DigitalOutputList.Add( GLOBAL_OFF_FB__DigitalOutput__, GLOBAL_OFF_FB );
    
    GLOBAL_SLIDER_LEVEL = new AnalogInput( GLOBAL_SLIDER_LEVEL__AnalogSerialInput__, this );
    m_AnalogInputList.Add( GLOBAL_SLIDER_LEVEL__AnalogSerialInput__, GLOBAL_SLIDER_LEVEL );
    
    GLOBAL_LEVEL_OUT = new AnalogOutput( GLOBAL_LEVEL_OUT__AnalogSerialOutput__, this );
    m_AnalogOutputList.Add( GLOBAL_LEVEL_OUT__AnalogSerialOutput__, GLOBAL_LEVEL_OUT );
    
    SLIDERFEEDBACKOUT = new AnalogOutput( SLIDERFEEDBACKOUT__AnalogSerialOutput__, this );
    m_AnalogOutputList.Add( SLIDERFEEDBACKOUT__AnalogSerialOutput__, SLIDERFEEDBACKOUT );
    
    GLOBAL_TOGGLE.OnDigitalPush.Add( new InputChangeHandlerWrapper( GLOBAL_TOGGLE_OnPush_0 , false ) );
    
    GLOBAL_SLIDER_LEVEL.OnAnalogChange.Add( new InputChangeHandlerWrapper( GLOBAL_SLIDER_LEVEL_OnChange_1 , false ) );
    
    _SplusNVRAM.PopulateCustomAttributeList( true );
    
    NVRAM = _SplusNVRAM;
    
    }
    
public override void LogosSimplSharpInitialize()
    {
    
    
    }
    
/// <summary>
/// Passes the instance name, reference ID and string encoding straight to the base class.
/// </summary>
public UserModuleClass_LIGHTING_CONTROLLER_GLOBAL_V1_0 ( string InstanceName, string ReferenceID, Crestron.Logos.SplusObjects.CrestronStringEncoding nEncodingType ) : base( InstanceName, ReferenceID, nEncodingType ) {}
/// <summary>
/// Wraps CEvent so Reset, Set and Wait return 1 or 0 instead of a bool.
/// </summary>
public class __CEvent__ : CEvent
{
    public __CEvent__() {}
    public new void Close() { base.Close(); }
    public new int Reset() { return (base.Reset() ? 1 : 0); }
     public new int Set() { return (base.Set() ? 1 : 0); }
     public new int Wait( int timeOutInMs ) { return (base.Wait( timeOutInMs ) ? 1 : 0); } 
}

/// <summary>
/// Wraps CMutex so WaitForMutex returns 1 or 0 instead of a bool.
/// </summary>
public class __CMutex__ : CMutex
{
     public __CMutex__() {}
     public new void Close() { base.Close(); }
     public new void ReleaseMutex() { base.ReleaseMutex(); }
     public new int WaitForMutex() { return (base.WaitForMutex() ? 1 : 0); }
}

/// <summary>
/// Returns 1 for a null reference and 0 otherwise.
/// </summary>
public int IsNull( object obj ){ return (obj == null) ? 1 : 0; }
}

}
