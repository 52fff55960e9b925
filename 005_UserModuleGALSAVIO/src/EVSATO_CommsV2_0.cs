/*
 * Connects the module's signals to a TelvoLor.DalreTia object held in GJDCOMMSINSTANCE.
 * LogosSimplSharpInitialize creates that object, LogosSplusInitialize builds the signals and
 * attaches the change handlers, and FunctionMain then routes the object's HttpFeedback strings to
 * the RX output. CreateHttpService is reached two ways: immediately when INITIALISE_COMMS is
 * released, and after a 3000 wait each time PORT changes. Each path reads PORT when the call runs.
 * DEBUG strings are passed unchanged to ConsoleCommand.
 */
using System;
using Crestron.SimplSharp;
using Crestron.Logos.SplusObjects;
using Crestron.Logos.SplusLibrary;

namespace UserModule_GALSAVIO
{
    public class UserModuleClass_GALSAVIO : SplusObject
    {
        static CCriticalSection g_criticalSection = new CCriticalSection();
        
        
        
        
        const uint INITIALISE_COMMS__DigitalInput__ = 0;
        const uint PORT__AnalogSerialInput__ = 0;
        /// <summary>
        /// PORT and DEBUG share the analog-serial input numbering, so DEBUG takes index 1 after
        /// PORT's 0.
        /// </summary>
        const uint DEBUG__AnalogSerialInput__ = 1;
        const uint RX__AnalogSerialOutput__ = 0;
        DigitalInput INITIALISE_COMMS;
        AnalogInput PORT;
        StringInput DEBUG;
        StringOutput RX;
        /// <summary>
        /// Created in LogosSimplSharpInitialize; every handler and FunctionMain dereference it.
        /// </summary>
        TelvoLor.DalreTia GJDCOMMSINSTANCE;
        /// <summary>
        /// Built once in LogosSplusInitialize and reused by every wait that PORT_OnChange_1
        /// schedules.
        /// </summary>
        WaitFunction __SPLS_TMPVAR__WAITLABEL_6___Callback;
        SplusNVRAM _SplusNVRAM;
        /// <summary>
        /// Invoked by GJDCOMMSINSTANCE through the HttpFeedback delegate assigned in FunctionMain,
        /// so it runs on the caller's thread. It opens an execution context for that thread before
        /// writing RX. There is no catch block, so an exception reaches the caller after the
        /// finally block releases the context.
        /// </summary>
        public void HTTPMSGFEEDBACKFUNC(SimplSharpString MSG)
            { 
            try
            {
                SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
                __context__.SourceCodeLine = 50;
                RX  .UpdateValue ( Functions.ToString ( MSG )  ) ; 
                
                
            }
            finally
            {
                ObjectFinallyHandler();
                }
            
        }
        
    /// <summary>
    /// Runs on every DEBUG string change and hands the whole new string to the object as one
    /// console command.
    /// </summary>
    object DEBUG_OnChange_0 ( Object __EventInfo__ )
    
        { 
        
        // The cast holds because this method is attached only to DEBUG.OnSerialChange.
        SignalEventArgs __SPLS_EVENTINFO__ = (SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SPLS_EVENTINFO__);
            __context__.SourceCodeLine = 56;
            GJDCOMMSINSTANCE.ConsoleCommand( DEBUG .ToSimplSharpString()  ) ; 
            
            }
            
        catch ( System.Exception __ExceptionInstance__ )
        {
            ObjectCatchHandler ( __ExceptionInstance__ ) ;
            }
            
        finally
        {
            ObjectFinallyHandler ( __SPLS_EVENTINFO__ );
            }
            
        
        return this;
        
        }
        
    /// <summary>
    /// Schedules the service creation through a wait instead of calling it here, so the port is
    /// applied 3000 later.
    /// </summary>
    object PORT_OnChange_1 ( Object __EventInfo__ )
    
        { 
        
        SignalEventArgs __SPLS_EVENTINFO__ = (SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SPLS_EVENTINFO__);
            __context__.SourceCodeLine = 61;
            
                {
                __context__.SourceCodeLine = 61;
                
                    {
                    __context__.SourceCodeLine = 62;
                    // The callback reads PORT when the wait fires, not when it was scheduled. If
                    // PORT changes to 8080 and then to 8081 before the delay ends, the callback
                    // passes 8081.
                    CreateWait ( "__SPLS_TMPVAR__WAITLABEL_6__" , 3000 , __SPLS_TMPVAR__WAITLABEL_6___Callback ) ;
                    }
                
                }
            
            
            }
            
        catch ( System.Exception __ExceptionInstance__ )
        {
            ObjectCatchHandler ( __ExceptionInstance__ ) ;
            }
            
        finally
        {
            ObjectFinallyHandler ( __SPLS_EVENTINFO__ );
            }
            
        
        return this;
        
        }
        
    public void __SPLS_TMPVAR__WAITLABEL_6___CallbackFn( object stateInfo )
    {
    
        try 
        { 
            Wait __LocalWait__ = (Wait)stateInfo;
            SplusExecutionContext __context__ = SplusThreadStartCode(__LocalWait__);
            // Takes the finished wait off the module's list before doing its work.
            __LocalWait__.RemoveFromList();
            
                {
                __context__.SourceCodeLine = 63;
                GJDCOMMSINSTANCE.CreateHttpService( PORT  .IntValue ) ; 
                }
            
        
        
        }
        
            catch (System.Exception __ExceptionInstance__){ ObjectCatchHandler(__ExceptionInstance__); }
        finally { ObjectFinallyHandler();}
        
    }
    
/// <summary>
/// Fires on release of INITIALISE_COMMS, so a press alone does nothing.
/// </summary>
object INITIALISE_COMMS_OnRelease_2 ( Object __EventInfo__ )

    { 
    
    SignalEventArgs __SPLS_EVENTINFO__ = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SPLS_EVENTINFO__);
        __context__.SourceCodeLine = 69;
        // Unlike the PORT path, this call has no delay and uses whatever value PORT holds at the
        // moment of release.
        GJDCOMMSINSTANCE.CreateHttpService( PORT  .IntValue ) ; 
        
        
        }
        
    catch ( System.Exception __ExceptionInstance__ )
    {
        ObjectCatchHandler ( __ExceptionInstance__ ) ;
        }
        
    finally
    {
        ObjectFinallyHandler ( __SPLS_EVENTINFO__ );
        }
        
    
    return this;
    
    }
    
public override object FunctionMain (  object __obj__ ) 
    { 
    try
    {
        SplusExecutionContext __context__ = SplusFunctionMainStartCode();
        __context__.SourceCodeLine = 74;
        // The feedback delegate is assigned only after initialisation completes, so no feedback
        // reaches RX before then.
        WaitForInitializationComplete ( ) ; 
        __context__.SourceCodeLine = 76;
        GJDCOMMSINSTANCE.HttpFeedback = new TelvoLor.DalreTia.StringParamDelegate( HTTPMSGFEEDBACKFUNC ) ; 
        
        }
        
    catch ( System.Exception __ExceptionInstance__ )
    {
        ObjectCatchHandler ( __ExceptionInstance__ ) ;
        }
        
    finally
    {
        ObjectFinallyHandler();
        }
        
    return __obj__;
    }
    
    
/// <summary>
/// Builds each signal, registers it under its index, and attaches the DEBUG, PORT and
/// INITIALISE_COMMS handlers.
/// </summary>
public override void LogosSplusInitialize()
{
    _SplusNVRAM = new SplusNVRAM( this );
    INITIALISE_COMMS = new DigitalInput( INITIALISE_COMMS__DigitalInput__, this );
    m_DigitalInputList.Add( INITIALISE_COMMS__DigitalInput__, INITIALISE_COMMS );
    
    PORT = new AnalogInput( PORT__AnalogSerialInput__, this );
    m_AnalogInputList.Add( PORT__AnalogSerialInput__, PORT );
    
    // DEBUG holds at most 255 characters.
    DEBUG = new StringInput( DEBUG__AnalogSerialInput__, 255, this );
    m_StringInputList.Add( DEBUG__AnalogSerialInput__, DEBUG );
    
    RX = new StringOutput( RX__AnalogSerialOutput__, this );
    m_StringOutputList.Add( RX__AnalogSerialOutput__, RX );
    
    __SPLS_TMPVAR__WAITLABEL_6___Callback = new WaitFunction( __SPLS_TMPVAR__WAITLABEL_6___CallbackFn );
    
    DEBUG.OnSerialChange.Add( new InputChangeHandlerWrapper( DEBUG_OnChange_0, false ) );
    PORT.OnAnalogChange.Add( new InputChangeHandlerWrapper( PORT_OnChange_1, false ) );
    INITIALISE_COMMS.OnDigitalRelease.Add( new InputChangeHandlerWrapper( INITIALISE_COMMS_OnRelease_2, false ) );
    
    _SplusNVRAM.PopulateCustomAttributeList( true );
    
    NVRAM = _SplusNVRAM;
    
}

/// <summary>
/// Creates GJDCOMMSINSTANCE. The handlers and FunctionMain call into it, so it must exist before
/// any of them run.
/// </summary>
public override void LogosSimplSharpInitialize()
{
    
    GJDCOMMSINSTANCE  = new TelvoLor.DalreTia();
    
    
}

public UserModuleClass_GALSAVIO ( string InstanceName, string ReferenceID, Crestron.Logos.SplusObjects.CrestronStringEncoding nEncodingType ) : base( InstanceName, ReferenceID, nEncodingType ) {}




/// <summary>
/// Returns 1 or 0 instead of a bool, for callers that expect integers.
/// </summary>
public int IsNull(object obj){ return (obj == null) ? 1 : 0; }


/// <summary>
/// Wraps CEvent so that Reset, Set and Wait report success as 1 and failure as 0.
/// </summary>
public class __CEvent__ : CEvent
{
    public __CEvent__() : base() {}
    public new void Close() { base.Close(); }
    public new int Reset() { return (base.Reset() == true) ? 1 : 0; } 
    public new int Set() { return (base.Set() == true) ? 1 : 0; }
    public new int Wait( int timeOutInMs ) { return (base.Wait( timeOutInMs ) == true) ? 1 : 0; } 
    
}
 /// <summary>
 /// Wraps CMutex in the same way, so that WaitForMutex returns 1 or 0.
 /// </summary>
 public class __CMutex__ : CMutex
 {
     public __CMutex__() : base() {}
      public new void Close() { base.Close(); }
     public new void ReleaseMutex() { base.ReleaseMutex(); }
     public new int WaitForMutex() { return (base.WaitForMutex() == true) ? 1 : 0; } 
     
 }
 
 
/// <summary>
/// Declares no fields, so the module keeps no values in NVRAM.
/// </summary>
[SplusStruct(-1, true, false)]
public class SplusNVRAM : SplusStructureBase
{
    public SplusNVRAM( SplusObject __caller__ ) : base( __caller__ ) {}
    
    
}

}

} // End of namespace
