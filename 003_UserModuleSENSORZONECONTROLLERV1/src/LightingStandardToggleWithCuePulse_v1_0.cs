/*
 * Keeps five on/off states for a zone (rotate, flip, audio, casualty, explosion) and mirrors each
 * one onto a digital feedback output. Each push on an input runs its own handler, which changes
 * one or two of the private state fields and then calls UPDATEFEEDBACK, so all five outputs are
 * rewritten after every push. Rotate and flip exclude each other: any push that turns one of them
 * on also clears the other. Audio can be toggled locally or forced on or off globally, while
 * casualty and explosion have only local toggles. LogosSplusInitialize must create and register
 * every signal before it attaches the push handlers that use them.
 */
using System;
using Crestron.SimplSharp;
using Crestron.Logos.SplusLibrary;
using Crestron.Logos.SplusObjects;

namespace UserModule_SENSOR_ZONE_CONTROLLER_V1_0
{
    public class UserModuleClass_SENSOR_ZONE_CONTROLLER_V1_0 : SplusObject
    {
        static CCriticalSection g_criticalSection = new CCriticalSection();
        
        /// <summary>
        /// Inputs are indexed 0 to 10 and outputs 0 to 4, in two separate numberings. Each index is
        /// the key its signal is added under in m_DigitalInputList or m_DigitalOutputList during
        /// LogosSplusInitialize.
        /// </summary>
        const uint LOCAL_ROTATE_TOGGLE__DigitalInput__ = 0;
        const uint LOCAL_FLIP_TOGGLE__DigitalInput__ = 1;
        const uint LOCAL_AUDIO_TOGGLE__DigitalInput__ = 2;
        const uint LOCAL_CASUALTY_TOGGLE__DigitalInput__ = 3;
        const uint LOCAL_EXPLOSION_TOGGLE__DigitalInput__ = 4;
        const uint GLOBAL_ROTATE_ON__DigitalInput__ = 5;
        const uint GLOBAL_ROTATE_OFF__DigitalInput__ = 6;
        const uint GLOBAL_FLIP_ON__DigitalInput__ = 7;
        const uint GLOBAL_FLIP_OFF__DigitalInput__ = 8;
        const uint GLOBAL_AUDIO_ON__DigitalInput__ = 9;
        const uint GLOBAL_AUDIO_OFF__DigitalInput__ = 10;
        const uint LOCAL_ROTATE_FB__DigitalOutput__ = 0;
        const uint LOCAL_FLIP_FB__DigitalOutput__ = 1;
        const uint LOCAL_AUDIO_FB__DigitalOutput__ = 2;
        const uint LOCAL_CASUALTY_FB__DigitalOutput__ = 3;
        const uint LOCAL_EXPLOSION_FB__DigitalOutput__ = 4;
        
        DigitalInput LOCAL_ROTATE_TOGGLE;
        DigitalInput LOCAL_FLIP_TOGGLE;
        DigitalInput LOCAL_AUDIO_TOGGLE;
        DigitalInput LOCAL_CASUALTY_TOGGLE;
        DigitalInput LOCAL_EXPLOSION_TOGGLE;
        DigitalInput GLOBAL_ROTATE_ON;
        DigitalInput GLOBAL_ROTATE_OFF;
        DigitalInput GLOBAL_FLIP_ON;
        DigitalInput GLOBAL_FLIP_OFF;
        DigitalInput GLOBAL_AUDIO_ON;
        DigitalInput GLOBAL_AUDIO_OFF;
        DigitalOutput LOCAL_ROTATE_FB;
        DigitalOutput LOCAL_FLIP_FB;
        DigitalOutput LOCAL_AUDIO_FB;
        DigitalOutput LOCAL_CASUALTY_FB;
        DigitalOutput LOCAL_EXPLOSION_FB;
        /// <summary>
        /// These hold the current state of each feature, 0 for off and nonzero for on. They start
        /// at 0, and the only thing that changes them is the push handlers below.
        /// </summary>
        private ushort ROTATE = 0;
        private ushort FLIP = 0;
        private ushort AUDIO = 0;
        private ushort EXPLOSION = 0;
        private ushort CASUALTY = 0;
        /// <summary>
        /// Created in LogosSplusInitialize and handed to the base class as NVRAM. The SplusNVRAM
        /// type declares no members, so none of the five state fields are kept in it.
        /// </summary>
        private SplusNVRAM _SplusNVRAM;
        /// <summary>
        /// Writes every feedback output from its state field, not only the one that just changed,
        /// so each handler can end with this one call. Until the first push nothing calls it, so
        /// the outputs are not driven at startup.
        /// </summary>
        private void UPDATEFEEDBACK (SplusExecutionContext __context__) 
            { 
            __context__.SourceCodeLine = 131;
            // An output goes to 1 only when its state equals exactly 1, and every other value
            // gives 0. The handlers only ever assign 0, 1 or the result of Functions.Not, so the
            // state and its output stay in step.
            LOCAL_ROTATE_FB  .Value = (ushort) ( Functions.BoolToInt ( ROTATE == 1 ) ) ; 
            __context__.SourceCodeLine = 132;
            LOCAL_FLIP_FB  .Value = (ushort) ( Functions.BoolToInt ( FLIP == 1 ) ) ; 
            __context__.SourceCodeLine = 133;
            LOCAL_AUDIO_FB  .Value = (ushort) ( Functions.BoolToInt ( AUDIO == 1 ) ) ; 
            __context__.SourceCodeLine = 134;
            LOCAL_CASUALTY_FB  .Value = (ushort) ( Functions.BoolToInt ( CASUALTY == 1 ) ) ; 
            __context__.SourceCodeLine = 135;
            LOCAL_EXPLOSION_FB  .Value = (ushort) ( Functions.BoolToInt ( EXPLOSION == 1 ) ) ; 
            
            }
            
        /// <summary>
        /// Runs on a rising edge of LOCAL_ROTATE_TOGGLE. It inverts rotate and, when rotate ends up
        /// on, forces flip off. Example: with ROTATE 0 and FLIP 1, a push leaves ROTATE 1 and FLIP
        /// 0, so the rotate output reads 1 and the flip output reads 0.
        /// </summary>
        object LOCAL_ROTATE_TOGGLE_OnPush_0 ( Object __EventInfo__ )
        
            { 
            // Every handler starts with this cast, because the framework passes the event as a
            // plain object. The finally block later hands the same args to ObjectFinallyHandler.
            SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
            try
            {
                // This context is needed before anything else in the handler and is passed on to
                // UPDATEFEEDBACK. An exception anywhere in the try goes to ObjectCatchHandler, and
                // ObjectFinallyHandler runs whether or not one is thrown.
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                __context__.SourceCodeLine = 145;
                ROTATE = (ushort) ( Functions.Not( ROTATE ) ) ; 
                __context__.SourceCodeLine = 147;
                // This is what keeps rotate and flip apart. Turning rotate off leaves flip alone,
                // so both can be off at once but never both on.
                if ( Functions.TestForTrue  ( ( ROTATE)  ) ) 
                    {
                    __context__.SourceCodeLine = 148;
                    FLIP = (ushort) ( 0 ) ; 
                    }
                
                __context__.SourceCodeLine = 150;
                // Feedback is written only after both fields have changed, so the outputs never
                // show rotate and flip on together.
                UPDATEFEEDBACK ( __context__ ) ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__SignalEventArg__); }
            return this;
            
        }
        
    /// <summary>
    /// Mirrors the rotate toggle: it inverts flip and, when flip becomes on, clears rotate, so the
    /// two still exclude each other.
    /// </summary>
    object LOCAL_FLIP_TOGGLE_OnPush_1 ( Object __EventInfo__ )
    
        { 
        SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            __context__.SourceCodeLine = 154;
            FLIP = (ushort) ( Functions.Not( FLIP ) ) ; 
            __context__.SourceCodeLine = 156;
            if ( Functions.TestForTrue  ( ( FLIP)  ) ) 
                {
                __context__.SourceCodeLine = 157;
                ROTATE = (ushort) ( 0 ) ; 
                }
            
            __context__.SourceCodeLine = 160;
            UPDATEFEEDBACK ( __context__ ) ; 
            
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler(__SignalEventArg__); }
        return this;
        
    }
    
/// <summary>
/// Audio is independent of every other state. A push simply inverts it, so two pushes in a row
/// bring it back to where it started.
/// </summary>
object LOCAL_AUDIO_TOGGLE_OnPush_2 ( Object __EventInfo__ )

    { 
    SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        __context__.SourceCodeLine = 167;
        AUDIO = (ushort) ( Functions.Not( AUDIO ) ) ; 
        __context__.SourceCodeLine = 169;
        UPDATEFEEDBACK ( __context__ ) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(__SignalEventArg__); }
    return this;
    
}

/// <summary>
/// Casualty has no global on or off input, so this toggle is the only way it ever changes.
/// </summary>
object LOCAL_CASUALTY_TOGGLE_OnPush_3 ( Object __EventInfo__ )

    { 
    SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        __context__.SourceCodeLine = 175;
        CASUALTY = (ushort) ( Functions.Not( CASUALTY ) ) ; 
        __context__.SourceCodeLine = 177;
        UPDATEFEEDBACK ( __context__ ) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(__SignalEventArg__); }
    return this;
    
}

/// <summary>
/// Like casualty, explosion is changed only by this local toggle and affects no other state.
/// </summary>
object LOCAL_EXPLOSION_TOGGLE_OnPush_4 ( Object __EventInfo__ )

    { 
    SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        __context__.SourceCodeLine = 182;
        EXPLOSION = (ushort) ( Functions.Not( EXPLOSION ) ) ; 
        __context__.SourceCodeLine = 184;
        UPDATEFEEDBACK ( __context__ ) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(__SignalEventArg__); }
    return this;
    
}

/// <summary>
/// Unlike the local toggle, this sets rotate rather than inverting it, so extra pushes change
/// nothing. It clears flip just as the toggle does.
/// </summary>
object GLOBAL_ROTATE_ON_OnPush_5 ( Object __EventInfo__ )

    { 
    SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        __context__.SourceCodeLine = 194;
        ROTATE = (ushort) ( 1 ) ; 
        __context__.SourceCodeLine = 195;
        FLIP = (ushort) ( 0 ) ; 
        __context__.SourceCodeLine = 197;
        UPDATEFEEDBACK ( __context__ ) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(__SignalEventArg__); }
    return this;
    
}

/// <summary>
/// Clears rotate only. Flip is left as it was, since turning rotate off cannot break the rule that
/// only one of the two may be on.
/// </summary>
object GLOBAL_ROTATE_OFF_OnPush_6 ( Object __EventInfo__ )

    { 
    SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        __context__.SourceCodeLine = 202;
        ROTATE = (ushort) ( 0 ) ; 
        __context__.SourceCodeLine = 204;
        UPDATEFEEDBACK ( __context__ ) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(__SignalEventArg__); }
    return this;
    
}

/// <summary>
/// Forces flip on and rotate off, with the same one-of-two rule as GLOBAL_ROTATE_ON. Repeated
/// pushes leave the same state.
/// </summary>
object GLOBAL_FLIP_ON_OnPush_7 ( Object __EventInfo__ )

    { 
    SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        __context__.SourceCodeLine = 210;
        FLIP = (ushort) ( 1 ) ; 
        __context__.SourceCodeLine = 211;
        ROTATE = (ushort) ( 0 ) ; 
        __context__.SourceCodeLine = 214;
        UPDATEFEEDBACK ( __context__ ) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(__SignalEventArg__); }
    return this;
    
}

/// <summary>
/// Clears flip and leaves rotate unchanged.
/// </summary>
object GLOBAL_FLIP_OFF_OnPush_8 ( Object __EventInfo__ )

    { 
    SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        __context__.SourceCodeLine = 219;
        FLIP = (ushort) ( 0 ) ; 
        __context__.SourceCodeLine = 221;
        UPDATEFEEDBACK ( __context__ ) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(__SignalEventArg__); }
    return this;
    
}

/// <summary>
/// Forces audio on whatever its previous value, so it also overrides a local toggle that had turned
/// audio off.
/// </summary>
object GLOBAL_AUDIO_ON_OnPush_9 ( Object __EventInfo__ )

    { 
    SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        __context__.SourceCodeLine = 228;
        AUDIO = (ushort) ( 1 ) ; 
        __context__.SourceCodeLine = 229;
        UPDATEFEEDBACK ( __context__ ) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(__SignalEventArg__); }
    return this;
    
}

/// <summary>
/// Forces audio off. Together with GLOBAL_AUDIO_ON this lets all zones be set to one known audio
/// state, whatever each local toggle did before.
/// </summary>
object GLOBAL_AUDIO_OFF_OnPush_10 ( Object __EventInfo__ )

    { 
    SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        __context__.SourceCodeLine = 233;
        AUDIO = (ushort) ( 0 ) ; 
        __context__.SourceCodeLine = 234;
        UPDATEFEEDBACK ( __context__ ) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(__SignalEventArg__); }
    return this;
    
}

/// <summary>
/// Start-up only waits for initialization to finish. It sets no state and drives no outputs, so the
/// feedback stays as it is until the first push reaches a handler.
/// </summary>
public override object FunctionMain (  object __obj__ ) 
    { 
    try
    {
        SplusExecutionContext __context__ = SplusFunctionMainStartCode();
        __context__.SourceCodeLine = 243;
        WaitForInitializationComplete ( ) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(); }
    return __obj__;
    }
    
/// <summary>
/// Sets the module up in a fixed order. First the NVRAM struct is created, then each input and
/// output object is made and registered under its index constant, and only then are the push
/// handlers attached, because they use those objects.
/// </summary>
public override void LogosSplusInitialize()
{
    _SplusNVRAM = new SplusNVRAM( this );
    
    LOCAL_ROTATE_TOGGLE = new Crestron.Logos.SplusObjects.DigitalInput( LOCAL_ROTATE_TOGGLE__DigitalInput__, this );
    m_DigitalInputList.Add( LOCAL_ROTATE_TOGGLE__DigitalInput__, LOCAL_ROTATE_TOGGLE );
    
    LOCAL_FLIP_TOGGLE = new Crestron.Logos.SplusObjects.DigitalInput( LOCAL_FLIP_TOGGLE__DigitalInput__, this );
    m_DigitalInputList.Add( LOCAL_FLIP_TOGGLE__DigitalInput__, LOCAL_FLIP_TOGGLE );
    
    LOCAL_AUDIO_TOGGLE = new Crestron.Logos.SplusObjects.DigitalInput( LOCAL_AUDIO_TOGGLE__DigitalInput__, this );
    m_DigitalInputList.Add( LOCAL_AUDIO_TOGGLE__DigitalInput__, LOCAL_AUDIO_TOGGLE );
    
    LOCAL_CASUALTY_TOGGLE = new Crestron.Logos.SplusObjects.DigitalInput( LOCAL_CASUALTY_TOGGLE__DigitalInput__, this );
    m_DigitalInputList.Add( LOCAL_CASUALTY_TOGGLE__DigitalInput__, LOCAL_CASUALTY_TOGGLE );
    
    LOCAL_EXPLOSION_TOGGLE = new Crestron.Logos.SplusObjects.DigitalInput( LOCAL_EXPLOSION_TOGGLE__DigitalInput__, this );
    m_DigitalInputList.Add( LOCAL_EXPLOSION_TOGGLE__DigitalInput__, LOCAL_EXPLOSION_TOGGLE );
    
    GLOBAL_ROTATE_ON = new Crestron.Logos.SplusObjects.DigitalInput( GLOBAL_ROTATE_ON__DigitalInput__, this );
    m_DigitalInputList.Add( GLOBAL_ROTATE_ON__DigitalInput__, GLOBAL_ROTATE_ON );
    
    GLOBAL_ROTATE_OFF = new Crestron.Logos.SplusObjects.DigitalInput( GLOBAL_ROTATE_OFF__DigitalInput__, this );
    m_DigitalInputList.Add( GLOBAL_ROTATE_OFF__DigitalInput__, GLOBAL_ROTATE_OFF );
    
    GLOBAL_FLIP_ON = new Crestron.Logos.SplusObjects.DigitalInput( GLOBAL_FLIP_ON__DigitalInput__, this );
    m_DigitalInputList.Add( GLOBAL_FLIP_ON__DigitalInput__, GLOBAL_FLIP_ON );
    
    GLOBAL_FLIP_OFF = new Crestron.Logos.SplusObjects.DigitalInput( GLOBAL_FLIP_OFF__DigitalInput__, this );
    m_DigitalInputList.Add( GLOBAL_FLIP_OFF__DigitalInput__, GLOBAL_FLIP_OFF );
    
    GLOBAL_AUDIO_ON = new Crestron.Logos.SplusObjects.DigitalInput( GLOBAL_AUDIO_ON__DigitalInput__, this );
    m_DigitalInputList.Add( GLOBAL_AUDIO_ON__DigitalInput__, GLOBAL_AUDIO_ON );
    
    GLOBAL_AUDIO_OFF = new Crestron.Logos.SplusObjects.DigitalInput( GLOBAL_AUDIO_OFF__DigitalInput__, this );
    m_DigitalInputList.Add( GLOBAL_AUDIO_OFF__DigitalInput__, GLOBAL_AUDIO_OFF );
    
    LOCAL_ROTATE_FB = new Crestron.Logos.SplusObjects.DigitalOutput( LOCAL_ROTATE_FB__DigitalOutput__, this );
    m_DigitalOutputList.Add( LOCAL_ROTATE_FB__DigitalOutput__, LOCAL_ROTATE_FB );
    
    LOCAL_FLIP_FB = new Crestron.Logos.SplusObjects.DigitalOutput( LOCAL_FLIP_FB__DigitalOutput__, this );
    m_DigitalOutputList.Add( LOCAL_FLIP_FB__DigitalOutput__, LOCAL_FLIP_FB );
    
    LOCAL_AUDIO_FB = new Crestron.Logos.SplusObjects.DigitalOutput( LOCAL_AUDIO_FB__DigitalOutput__, this );
    m_DigitalOutputList.Add( LOCAL_AUDIO_FB__DigitalOutput__, LOCAL_AUDIO_FB );
    
    LOCAL_CASUALTY_FB = new Crestron.Logos.SplusObjects.DigitalOutput( LOCAL_CASUALTY_FB__DigitalOutput__, this );
    m_DigitalOutputList.Add( LOCAL_CASUALTY_FB__DigitalOutput__, LOCAL_CASUALTY_FB );
    
    LOCAL_EXPLOSION_FB = new Crestron.Logos.SplusObjects.DigitalOutput( LOCAL_EXPLOSION_FB__DigitalOutput__, this );
    m_DigitalOutputList.Add( LOCAL_EXPLOSION_FB__DigitalOutput__, LOCAL_EXPLOSION_FB );
    
    
    // Only rising edges (OnDigitalPush) are handled. Releasing an input does nothing, so holding a
    // toggle counts as a single push.
    LOCAL_ROTATE_TOGGLE.OnDigitalPush.Add( new InputChangeHandlerWrapper( LOCAL_ROTATE_TOGGLE_OnPush_0, false ) );
    LOCAL_FLIP_TOGGLE.OnDigitalPush.Add( new InputChangeHandlerWrapper( LOCAL_FLIP_TOGGLE_OnPush_1, false ) );
    LOCAL_AUDIO_TOGGLE.OnDigitalPush.Add( new InputChangeHandlerWrapper( LOCAL_AUDIO_TOGGLE_OnPush_2, false ) );
    LOCAL_CASUALTY_TOGGLE.OnDigitalPush.Add( new InputChangeHandlerWrapper( LOCAL_CASUALTY_TOGGLE_OnPush_3, false ) );
    LOCAL_EXPLOSION_TOGGLE.OnDigitalPush.Add( new InputChangeHandlerWrapper( LOCAL_EXPLOSION_TOGGLE_OnPush_4, false ) );
    GLOBAL_ROTATE_ON.OnDigitalPush.Add( new InputChangeHandlerWrapper( GLOBAL_ROTATE_ON_OnPush_5, false ) );
    GLOBAL_ROTATE_OFF.OnDigitalPush.Add( new InputChangeHandlerWrapper( GLOBAL_ROTATE_OFF_OnPush_6, false ) );
    GLOBAL_FLIP_ON.OnDigitalPush.Add( new InputChangeHandlerWrapper( GLOBAL_FLIP_ON_OnPush_7, false ) );
    GLOBAL_FLIP_OFF.OnDigitalPush.Add( new InputChangeHandlerWrapper( GLOBAL_FLIP_OFF_OnPush_8, false ) );
    GLOBAL_AUDIO_ON.OnDigitalPush.Add( new InputChangeHandlerWrapper( GLOBAL_AUDIO_ON_OnPush_9, false ) );
    GLOBAL_AUDIO_OFF.OnDigitalPush.Add( new InputChangeHandlerWrapper( GLOBAL_AUDIO_OFF_OnPush_10, false ) );
    
    // The NVRAM struct is populated and assigned to the base NVRAM property only after every
    // signal and handler has been set up.
    _SplusNVRAM.PopulateCustomAttributeList( true );
    
    NVRAM = _SplusNVRAM;
    
}

public override void LogosSimplSharpInitialize()
{
    
    
}

/// <summary>
/// Passes the instance name, reference ID and string encoding straight to the SplusObject base and
/// does no work of its own. All the setup is done in LogosSplusInitialize.
/// </summary>
public UserModuleClass_SENSOR_ZONE_CONTROLLER_V1_0 ( string InstanceName, string ReferenceID, Crestron.Logos.SplusObjects.CrestronStringEncoding nEncodingType ) : base( InstanceName, ReferenceID, nEncodingType ) {}

/// <summary>
/// Returns 1 when obj is null and 0 otherwise, giving an integer result in place of a bool.
/// </summary>
public int IsNull (object obj) {    if (obj == null)    {        return 1;    }    return 0;}

[SplusStructAttribute(-1, true, false)]
public class SplusNVRAM : SplusStructureBase
{

    public SplusNVRAM( SplusObject __caller__ ) : base( __caller__ ) {}
}


/// <summary>
/// Turns each bool result of the base CEvent calls into 1 or 0, so callers get an integer to test
/// instead of a bool.
/// </summary>
public class __CEvent__ : CEvent
{
    /// <summary>
    /// Release resources when the object is disposed
    /// </summary>
    public void Close()
    {
        base.Close();
    }
    
    /// <summary>
    /// Wrapper around base Reset method to return ushort
    /// </summary>
    /// <returns>Returns 1 for success, 0 for failure</returns>
    public int Reset()
    {
        if (base.Reset() == true) return 1; else return 0;
    }
    
    /// <summary>
    /// Wrapper around base Set method to return ushort
    /// </summary>
    /// <returns>Returns 1 for success, 0 for failure</returns>
    public int Set()
    {
        if (base.Set() == true) return 1; else return 0;
    }
    
    /// <summary>
    /// Wrapper around base Wait method to return ushort
    /// </summary>
    /// <param name="timeOutInMs"></param>
    /// <returns>Returns 1 for success, 0 for failure</returns>
    public int Wait(int timeOutInMs)
    {
        if (base.Wait(timeOutInMs) == true) return 1; else return 0;
    }
    
} 

/// <summary>
/// Wraps CMutex in the same way as __CEvent__. ReleaseMutex passes the call straight through, and
/// WaitForMutex turns the base bool into 1 or 0.
/// </summary>
public class __CMutex__ : CMutex
{
    /// <summary>
    /// Release any resources when the object is disposed
    /// </summary>
    public void Close()
    {
        base.Close();
    }
    
    /// <summary>
    /// Wrapper around base ReleaseMutex method
    /// </summary>
    public void ReleaseMutex()
    {
            base.ReleaseMutex();
    }
    
    /// <summary>
    /// Wrapper around base WaitForMutex method to return ushort
    /// </summary>
    /// <returns>Returns 1 for success, 0 for failure</returns>
    public int WaitForMutex()
    {
        if (base.WaitForMutex() == true) return 1; else return 0;
    }
    
} 
}
}
