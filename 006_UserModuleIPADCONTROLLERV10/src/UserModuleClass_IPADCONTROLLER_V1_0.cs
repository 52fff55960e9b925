/*
 * Turns button pushes from a Crestron touch panel into page and popup feedback. Push handlers on
 * the digital inputs change two pieces of state: the current page number and the selected zone.
 * Each change is sent straight back out as one-high feedback on the digital outputs, through
 * PAGEFB and ZONEFB. Most page requests also start a wait whose length comes from the
 * WELCOME_TIMEOUT analog input; when that wait fires, the page falls back to welcome, and the CCTV
 * playback transport request cancels it instead. Zone popup requests clear all three popup output
 * groups before raising one output. LogosSplusInitialize builds and wires every signal, and
 * FunctionMain then publishes the starting page.
 */
namespace UserModule_IPADCONTROLLER_V1_0
{
    using System;
    
    using Crestron.Logos.SplusObjects;
    using Crestron.Logos.SplusLibrary;
    
    
    using Crestron.SimplSharp;
    
    /* User defined functions, subroutines, and constructors
    ** are contained within a class named UserModuleClass.
    ** User code MUST NOT modify any lines within this class
    ** other than to add code to constructor to finish 
    ** initialization.
    ** SPLUS will not place any code within this class. 
    */
    public class UserModuleClass_IPADCONTROLLER_V1_0 : SplusObject
    {
        // global criticalSection that should be uses throughout SIMPL+
        static CCriticalSection g_criticalSection = new CCriticalSection();
        
        // inputs from SIMPL
        private const uint PAGE_WELCOME_REQ__DigitalInput__ = 0;
        private const uint PAGE_MAIN_REQ__DigitalInput__ = 1;
        private const uint PAGE_SETTINGS_REQ__DigitalInput__ = 2;
        private const uint PAGE_SETTING_CLOSE__DigitalInput__ = 3;
        private const uint PAGE_ADMIN_REQ__DigitalInput__ = 4;
        private const uint PAGE_CCTV_PLAYBACK_REQ__DigitalInput__ = 5;
        private const uint PAGE_CCTV_PLAYBACK_TRANSPORT_REQ__DigitalInput__ = 6;
        private const uint PAGE_CCTV_LIVE_TRANSPORT_REQ__DigitalInput__ = 7;
        private const uint RESTART_TIMEOUT__DigitalInput__ = 8;
        private const uint SUBPAGE_TARGET_SETTINGS_REQ__DigitalInput__ = 9;
        private const uint SUBPAGE_TARGET_SETTINGS_CLOSE__DigitalInput__ = 10;
        private const uint ZONE_CLOSE_POPUP_REQ__DigitalInput__ = 11;
        /// <summary>
        /// Array inputs take a block of consecutive indexes starting at their base. The nine
        /// explosion requests use 12 to 20, which is why the casualty block starts at 21 and the
        /// target block at 30.
        /// </summary>
        private const uint ZONE_EXPLOSION_POPUP_REQ__DigitalInput__ = 12;
        private const uint ZONE_CASUALTY_POPUP_REQ__DigitalInput__ = 21;
        private const uint ZONE_TARGET_POPUP_REQ__DigitalInput__ = 30;
        /// <summary>
        /// ZONE_SFX spans three indexes, 39 to 41, and ZONE_SOUND_EFFECT spans six, 42 to 47, so
        /// ZONESELECT's nine inputs run from 48 to 56.
        /// </summary>
        private const uint ZONE_SFX__DigitalInput__ = 39;
        private const uint ZONE_SOUND_EFFECT__DigitalInput__ = 42;
        private const uint ZONESELECT__DigitalInput__ = 48;
        /// <summary>
        /// Analog inputs are numbered separately from digital ones, so this index 0 does not
        /// collide with PAGE_WELCOME_REQ.
        /// </summary>
        private const uint WELCOME_TIMEOUT__AnalogSerialInput__ = 0;
        
        // outputs to SIMPL
        private const uint PAGE_WELCOME_FB__DigitalOutput__ = 0;
        private const uint PAGE_MAIN_FB__DigitalOutput__ = 1;
        private const uint PAGE_SETTINGS_FB__DigitalOutput__ = 2;
        private const uint PAGE_REBOOT_FB__DigitalOutput__ = 3;
        /// <summary>
        /// Output order does not follow page numbers: admin feedback is output 4 but page 3, and
        /// the three CCTV outputs on 5 to 7 stand for pages 4 to 6.
        /// </summary>
        private const uint PAGE_ADMIN_FB__DigitalOutput__ = 4;
        private const uint PAGE_CCTV_PB_FB__DigitalOutput__ = 5;
        private const uint PAGE_CCTV_PLAYBACK_TRANSPORT_FB__DigitalOutput__ = 6;
        private const uint PAGE_CCTV_LIVE_TRANSPORT_FB__DigitalOutput__ = 7;
        private const uint SUBPAGE_TARGETSETTINGS_FB__DigitalOutput__ = 8;
        /// <summary>
        /// Each popup feedback block is nine wide, matching the nine request inputs: explosion 9 to
        /// 17, casualty 18 to 26, target 27 to 35 and zone control 36 to 44.
        /// </summary>
        private const uint ZONE_EXPLOSION_POPUP_FB__DigitalOutput__ = 9;
        private const uint ZONE_CASUALTY_POPUP_FB__DigitalOutput__ = 18;
        private const uint ZONE_TARGET_POPUP_FB__DigitalOutput__ = 27;
        private const uint ZONECONTROL_FB__DigitalOutput__ = 36;
        private const uint CURRENT_ZONE__AnalogSerialOutput__ = 0;
        
        // signals
        Crestron.Logos.SplusObjects.DigitalInput PAGE_WELCOME_REQ;
        Crestron.Logos.SplusObjects.DigitalInput PAGE_MAIN_REQ;
        Crestron.Logos.SplusObjects.DigitalInput PAGE_SETTINGS_REQ;
        Crestron.Logos.SplusObjects.DigitalInput PAGE_SETTING_CLOSE;
        Crestron.Logos.SplusObjects.DigitalInput PAGE_ADMIN_REQ;
        Crestron.Logos.SplusObjects.DigitalInput PAGE_CCTV_PLAYBACK_REQ;
        Crestron.Logos.SplusObjects.DigitalInput PAGE_CCTV_PLAYBACK_TRANSPORT_REQ;
        Crestron.Logos.SplusObjects.DigitalInput PAGE_CCTV_LIVE_TRANSPORT_REQ;
        Crestron.Logos.SplusObjects.DigitalInput RESTART_TIMEOUT;
        Crestron.Logos.SplusObjects.DigitalInput SUBPAGE_TARGET_SETTINGS_REQ;
        Crestron.Logos.SplusObjects.DigitalInput SUBPAGE_TARGET_SETTINGS_CLOSE;
        Crestron.Logos.SplusObjects.DigitalInput ZONE_CLOSE_POPUP_REQ;
        /// <summary>
        /// Array signals are indexed from 1 to their size, since the registration loops fill
        /// element i+1. Handlers find out which element fired from GetLastModifiedArrayIndex, not
        /// from separate fields.
        /// </summary>
        InOutArray<DigitalInput> ZONE_EXPLOSION_POPUP_REQ;
        InOutArray<DigitalInput> ZONE_CASUALTY_POPUP_REQ;
        InOutArray<DigitalInput> ZONE_TARGET_POPUP_REQ;
        InOutArray<DigitalInput> ZONE_SFX;
        InOutArray<DigitalInput> ZONE_SOUND_EFFECT;
        InOutArray<DigitalInput> ZONESELECT;
        Crestron.Logos.SplusObjects.AnalogInput WELCOME_TIMEOUT;
        Crestron.Logos.SplusObjects.DigitalOutput PAGE_WELCOME_FB;
        Crestron.Logos.SplusObjects.DigitalOutput PAGE_MAIN_FB;
        Crestron.Logos.SplusObjects.DigitalOutput PAGE_SETTINGS_FB;
        Crestron.Logos.SplusObjects.DigitalOutput PAGE_REBOOT_FB;
        Crestron.Logos.SplusObjects.DigitalOutput PAGE_ADMIN_FB;
        Crestron.Logos.SplusObjects.DigitalOutput PAGE_CCTV_PB_FB;
        Crestron.Logos.SplusObjects.DigitalOutput PAGE_CCTV_PLAYBACK_TRANSPORT_FB;
        Crestron.Logos.SplusObjects.DigitalOutput PAGE_CCTV_LIVE_TRANSPORT_FB;
        Crestron.Logos.SplusObjects.DigitalOutput SUBPAGE_TARGETSETTINGS_FB;
        InOutArray<DigitalOutput> ZONE_EXPLOSION_POPUP_FB;
        InOutArray<DigitalOutput> ZONE_CASUALTY_POPUP_FB;
        InOutArray<DigitalOutput> ZONE_TARGET_POPUP_FB;
        InOutArray<DigitalOutput> ZONECONTROL_FB;
        Crestron.Logos.SplusObjects.AnalogOutput CURRENT_ZONE;
        
        // global variables
        ushort PAGE = 0;
        /// <summary>
        /// Zone last chosen through ZONESELECT, 1 to 9 after the first push. Like PAGE, it changes
        /// only through its setter (SETZONE), which keeps the zone feedback in step with it.
        /// </summary>
        ushort ZONE = 0;
        ushort [] ZONE_EXPLOSION_AUTO;
        ushort [] ZONE_CASUALTY_AUTO;
        ushort [] ZONE_TARGET_AUTO;
        
        // other variable
        [SplusStructAttribute(-1, true, false)]
        public class SplusNVRAM : SplusStructureBase
        {

            public SplusNVRAM( SplusObject __caller__ ) : base ( __caller__ ) {}
            
        }
        
        /// <summary>
        /// Created in LogosSplusInitialize and handed to the base NVRAM property there; it is null
        /// until that method runs. Its class declares no fields.
        /// </summary>
        SplusNVRAM _SplusNVRAM = null;
        
        /// <summary>
        /// Wraps the platform event so that Reset, Set and Wait return 1 or 0 instead of a bool,
        /// matching the integer truth values used by this module.
        /// </summary>
        public class __CEvent__ : CEvent
        {
            public __CEvent__() : base() {}
            public void Close() { base.Close(); }
            public int Reset() { return (base.Reset() ? 1 : 0); }
            public int Set() { return (base.Set() ? 1 : 0); }
            public int Wait( int timeOutInMs ) { return (base.Wait( timeOutInMs ) ? 1 : 0); }
        }
        /// <summary>
        /// Gives the platform mutex the same bool-to-integer wrapping; WaitForMutex returns 1 when
        /// the base call returns true.
        /// </summary>
        public class __CMutex__ : CMutex
        {
            public __CMutex__() : base() {}
            public void Close() { base.Close(); }
            public void ReleaseMutex() { base.ReleaseMutex(); }
            public int WaitForMutex() { return (base.WaitForMutex() ? 1 : 0); }
        }
         /// <summary>
         /// Returns 1 for a null reference and 0 otherwise, giving an integer test in place of a
         /// bool.
         /// </summary>
         public int IsNull( object obj ){ return (obj == null) ? 1 : 0; }
        
        // Class Functions
        private void PAGEFB (SplusExecutionContext __context__) 
            { 
            // Each page output is set to 1 only when PAGE equals its page number. For PAGE 0 to 6,
            // one of these seven outputs is high and the other six are cleared in the same pass; a
            // PAGE outside that range leaves all seven low. For example, PAGE 3 raises
            // PAGE_ADMIN_FB and lowers the rest.
            __context__.SourceCodeLine = 194;
            PAGE_WELCOME_FB  .Value = (ushort) ( Functions.BoolToInt (PAGE == 0) ) ; 
            __context__.SourceCodeLine = 195;
            PAGE_MAIN_FB  .Value = (ushort) ( Functions.BoolToInt (PAGE == 1) ) ; 
            __context__.SourceCodeLine = 196;
            PAGE_SETTINGS_FB  .Value = (ushort) ( Functions.BoolToInt (PAGE == 2) ) ; 
            __context__.SourceCodeLine = 197;
            PAGE_ADMIN_FB  .Value = (ushort) ( Functions.BoolToInt (PAGE == 3) ) ; 
            __context__.SourceCodeLine = 199;
            PAGE_CCTV_PB_FB  .Value = (ushort) ( Functions.BoolToInt (PAGE == 4) ) ; 
            __context__.SourceCodeLine = 200;
            PAGE_CCTV_PLAYBACK_TRANSPORT_FB  .Value = (ushort) ( Functions.BoolToInt (PAGE == 5) ) ; 
            __context__.SourceCodeLine = 201;
            PAGE_CCTV_LIVE_TRANSPORT_FB  .Value = (ushort) ( Functions.BoolToInt (PAGE == 6) ) ; 
            
            }
            
        private void ZONEFB (SplusExecutionContext __context__) 
            { 
            // Clears all nine zone outputs first, then raises the one at ZONE, so the previous
            // zone's output goes low. Swapping the two steps would clear the new output as well.
            __context__.SourceCodeLine = 208;
            Functions.SetArray ( ZONECONTROL_FB , 0, ushort.Parse( "0" ) ) ; 
            __context__.SourceCodeLine = 210;
            // ZONE is used directly as the 1-based array index. After ZONESELECT[4] is pushed,
            // ZONE is 4 and ZONECONTROL_FB[4], output 39, goes high.
            ZONECONTROL_FB [ ZONE]  .Value = (ushort) ( 1 ) ; 
            
            }
            
        /// <summary>
        /// The only place PAGE is assigned. It stores the new page and republishes all page
        /// feedback, so the two never drift apart.
        /// </summary>
        private void SETPAGE (SplusExecutionContext __context__, ushort NEWPAGE ) 
            { 
            __context__.SourceCodeLine = 215;
            PAGE = (ushort) ( NEWPAGE ) ; 
            __context__.SourceCodeLine = 216;
            PAGEFB ( __context__ ) ; 
            
            }
            
        /// <summary>
        /// NEWZONE arrives as the 1-based index of the pushed ZONESELECT element, so it is 1 to 9.
        /// It is stored and then republished through ZONEFB.
        /// </summary>
        private void SETZONE (SplusExecutionContext __context__, ushort NEWZONE ) 
            { 
            __context__.SourceCodeLine = 222;
            ZONE = (ushort) ( NEWZONE ) ; 
            __context__.SourceCodeLine = 223;
            ZONEFB ( __context__ ) ; 
            
            }
            
        /// <summary>
        /// Delegate for the welcome-timeout wait. It is bound to the callback below once, in
        /// LogosSplusInitialize, and passed to CreateWait on every restart.
        /// </summary>
        Crestron.Logos.SplusObjects.SplusObject.WaitFunction __SPLS_TMPVAR__WAITLABEL_0___Callback;
        
        
        
        /// <summary>
        /// Runs when the welcome-timeout wait expires. It opens an execution context from the wait,
        /// removes the wait from the pending list, and returns the panel to page 0, which raises
        /// PAGE_WELCOME_FB through PAGEFB.
        /// </summary>
        public void __SPLS_TMPVAR__WAITLABEL_0___CallbackFn( object stateInfo )
        {
        
        
            try
            {
                Wait __LocalWait__ = (Wait)stateInfo;
                SplusExecutionContext __context__ = SplusThreadStartCode(__LocalWait__);
                
                
                __LocalWait__.RemoveFromList();
                
                
            __context__.SourceCodeLine = 232;
            SETPAGE (  __context__ , (ushort)( 0 )) ; 
            
            
        
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(); }
            }
            
        /// <summary>
        /// Called after most page changes, so a page left idle falls back to welcome through the
        /// callback above. The timeout length is read from WELCOME_TIMEOUT at each call.
        /// </summary>
        private void RESTARTTIMEOUTTIMER (SplusExecutionContext __context__) 
            { 
            __context__.SourceCodeLine = 228;
            // The analog value is scaled by 100. With the platform's hundredth-of-a-second wait
            // units, an input of 30 gives 3000, which is 30 seconds. The product is computed as an
            // int, so even 65535 gives 6553500 without wrapping.
            CreateWait ( "__SPLS_TMPVAR__WAITLABEL_0__" , (WELCOME_TIMEOUT.UshortValue * 100) , __SPLS_TMPVAR__WAITLABEL_0___Callback ) ;
            
            }
            
        /// <summary>
        /// Cancels every pending wait of this object. The welcome timeout is the only wait this
        /// class creates, so this stops the return to welcome.
        /// </summary>
        private void STOPTIMEOUTTIMER (SplusExecutionContext __context__) 
            { 
            __context__.SourceCodeLine = 239;
            CancelAllWait ( ) ; 
            
            }
            
        private void CLOSEZONEPOPUPS (SplusExecutionContext __context__) 
            { 
            // Clears all 27 popup outputs across the three nine-wide groups. It runs before any
            // popup is raised and when closing, so afterwards no popup output is high.
            __context__.SourceCodeLine = 246;
            Functions.SetArray ( ZONE_EXPLOSION_POPUP_FB , 0, ushort.Parse( "0" ) ) ; 
            __context__.SourceCodeLine = 247;
            Functions.SetArray ( ZONE_CASUALTY_POPUP_FB , 0, ushort.Parse( "0" ) ) ; 
            __context__.SourceCodeLine = 248;
            Functions.SetArray ( ZONE_TARGET_POPUP_FB , 0, ushort.Parse( "0" ) ) ; 
            
            }
            
        /// <summary>
        /// Every push handler has the same shape. It casts the event info to SignalEventArgs and
        /// opens an execution context for it. Its work runs inside try, so any exception goes to
        /// ObjectCatchHandler, and it always ends by calling ObjectFinallyHandler with the same
        /// args and returning this object. The welcome request only sets page 0 and leaves any
        /// running timeout alone.
        /// </summary>
        object PAGE_WELCOME_REQ_OnPush_0 ( Object __EventInfo__ )
        
            { 
            SignalEventArgs __args__ = (SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__args__);
                
                __context__.SourceCodeLine = 259;
                SETPAGE (  __context__ , (ushort)( 0 )) ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__args__); }
            return this;
            
        }
        
    /// <summary>
    /// Selects the main page, page 1, and restarts the timeout so that an idle main page returns to
    /// welcome.
    /// </summary>
    object PAGE_MAIN_REQ_OnPush_1 ( Object __EventInfo__ )
    
        { 
        SignalEventArgs __args__ = (SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__args__);
            
            __context__.SourceCodeLine = 268;
            SETPAGE (  __context__ , (ushort)( 1 )) ; 
            __context__.SourceCodeLine = 269;
            RESTARTTIMEOUTTIMER (  __context__  ) ; 
            
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler(__args__); }
        return this;
        
    }
    
/// <summary>
/// The admin request maps to page 3 even though its input index is 4, then restarts the timeout.
/// </summary>
object PAGE_ADMIN_REQ_OnPush_2 ( Object __EventInfo__ )

    { 
    SignalEventArgs __args__ = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__args__);
        
        __context__.SourceCodeLine = 273;
        SETPAGE (  __context__ , (ushort)( 3 )) ; 
        __context__.SourceCodeLine = 274;
        RESTARTTIMEOUTTIMER (  __context__  ) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(__args__); }
    return this;
    
}

/// <summary>
/// The CCTV playback request selects page 4 and restarts the timeout.
/// </summary>
object PAGE_CCTV_PLAYBACK_REQ_OnPush_3 ( Object __EventInfo__ )

    { 
    SignalEventArgs __args__ = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__args__);
        
        __context__.SourceCodeLine = 277;
        SETPAGE (  __context__ , (ushort)( 4 )) ; 
        __context__.SourceCodeLine = 278;
        RESTARTTIMEOUTTIMER (  __context__  ) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(__args__); }
    return this;
    
}

/// <summary>
/// Playback transport selects page 5 but cancels the timeout instead of restarting it, so this page
/// stays up until another request changes it.
/// </summary>
object PAGE_CCTV_PLAYBACK_TRANSPORT_REQ_OnPush_4 ( Object __EventInfo__ )

    { 
    SignalEventArgs __args__ = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__args__);
        
        __context__.SourceCodeLine = 281;
        SETPAGE (  __context__ , (ushort)( 5 )) ; 
        __context__.SourceCodeLine = 283;
        STOPTIMEOUTTIMER (  __context__  ) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(__args__); }
    return this;
    
}

/// <summary>
/// Live transport selects page 6 and, unlike playback transport, keeps the welcome timeout running.
/// </summary>
object PAGE_CCTV_LIVE_TRANSPORT_REQ_OnPush_5 ( Object __EventInfo__ )

    { 
    SignalEventArgs __args__ = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__args__);
        
        __context__.SourceCodeLine = 287;
        SETPAGE (  __context__ , (ushort)( 6 )) ; 
        __context__.SourceCodeLine = 288;
        RESTARTTIMEOUTTIMER (  __context__  ) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(__args__); }
    return this;
    
}

/// <summary>
/// Extends the current page's stay by starting the wait again, without changing the page.
/// </summary>
object RESTART_TIMEOUT_OnPush_6 ( Object __EventInfo__ )

    { 
    SignalEventArgs __args__ = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__args__);
        
        __context__.SourceCodeLine = 297;
        RESTARTTIMEOUTTIMER (  __context__  ) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(__args__); }
    return this;
    
}

/// <summary>
/// Lowers the target-settings subpage feedback before switching to page 2, so settings always opens
/// with that subpage closed. The timeout is not touched here.
/// </summary>
object PAGE_SETTINGS_REQ_OnPush_7 ( Object __EventInfo__ )

    { 
    SignalEventArgs __args__ = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__args__);
        
        __context__.SourceCodeLine = 302;
        SUBPAGE_TARGETSETTINGS_FB.Value = (ushort) ( 0 ) ; 
        __context__.SourceCodeLine = 303;
        SETPAGE (  __context__ , (ushort)( 2 )) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(__args__); }
    return this;
    
}

/// <summary>
/// Clears the subpage feedback and goes to the main page, page 1, without restarting the timeout.
/// </summary>
object PAGE_SETTING_CLOSE_OnPush_8 ( Object __EventInfo__ )

    { 
    SignalEventArgs __args__ = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__args__);
        
        __context__.SourceCodeLine = 308;
        SUBPAGE_TARGETSETTINGS_FB.Value = (ushort) ( 0 ) ; 
        __context__.SourceCodeLine = 309;
        SETPAGE (  __context__ , (ushort)( 1 )) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(__args__); }
    return this;
    
}

object ZONESELECT_OnPush_9 ( Object __EventInfo__ )

    { 
    SignalEventArgs __args__ = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__args__);
        
        __context__.SourceCodeLine = 318;
        // GetLastModifiedArrayIndex gives the 1-based position of the pushed ZONESELECT element,
        // and that position becomes the zone. For example, input 52 is element 5, so the zone
        // becomes 5.
        SETZONE (  __context__ , (ushort)( Functions.GetLastModifiedArrayIndex( __args__ ) )) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(__args__); }
    return this;
    
}

/// <summary>
/// Only raises the subpage feedback; PAGE and the timeout are unchanged. The settings open and
/// close handlers lower it again.
/// </summary>
object SUBPAGE_TARGET_SETTINGS_REQ_OnPush_10 ( Object __EventInfo__ )

    { 
    SignalEventArgs __args__ = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__args__);
        
        __context__.SourceCodeLine = 326;
        SUBPAGE_TARGETSETTINGS_FB.Value = (ushort) ( 1 ) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(__args__); }
    return this;
    
}

/// <summary>
/// Lowers the subpage feedback and leaves PAGE as it is.
/// </summary>
object SUBPAGE_TARGET_SETTINGS_CLOSE_OnPush_11 ( Object __EventInfo__ )

    { 
    SignalEventArgs __args__ = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__args__);
        
        __context__.SourceCodeLine = 330;
        SUBPAGE_TARGETSETTINGS_FB.Value = (ushort) ( 0 ) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(__args__); }
    return this;
    
}

object ZONE_EXPLOSION_POPUP_REQ_OnPush_12 ( Object __EventInfo__ )

    { 
    SignalEventArgs __args__ = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__args__);
        
        __context__.SourceCodeLine = 335;
        // Closing every popup first keeps a single popup output high. Pushing explosion element 2
        // (input 13) clears all three groups, then raises ZONE_EXPLOSION_POPUP_FB[2], output 10.
        CLOSEZONEPOPUPS (  __context__  ) ; 
        __context__.SourceCodeLine = 336;
        ZONE_EXPLOSION_POPUP_FB[ Functions.GetLastModifiedArrayIndex( __args__ ) ]  .Value = (ushort) ( 1 ) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(__args__); }
    return this;
    
}

object ZONE_CASUALTY_POPUP_REQ_OnPush_13 ( Object __EventInfo__ )

    { 
    SignalEventArgs __args__ = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__args__);
        
        __context__.SourceCodeLine = 342;
        // Casualty popups use the same close-then-open sequence: element 3 on input 23 raises
        // output 20.
        CLOSEZONEPOPUPS (  __context__  ) ; 
        __context__.SourceCodeLine = 343;
        ZONE_CASUALTY_POPUP_FB[ Functions.GetLastModifiedArrayIndex( __args__ ) ]  .Value = (ushort) ( 1 ) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(__args__); }
    return this;
    
}

object ZONE_TARGET_POPUP_REQ_OnPush_14 ( Object __EventInfo__ )

    { 
    SignalEventArgs __args__ = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__args__);
        
        __context__.SourceCodeLine = 347;
        // Target popups work the same way: element 9 on input 38 raises ZONE_TARGET_POPUP_FB[9],
        // output 35.
        CLOSEZONEPOPUPS (  __context__  ) ; 
        __context__.SourceCodeLine = 348;
        ZONE_TARGET_POPUP_FB[ Functions.GetLastModifiedArrayIndex( __args__ ) ]  .Value = (ushort) ( 1 ) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(__args__); }
    return this;
    
}

object ZONE_CLOSE_POPUP_REQ_OnPush_15 ( Object __EventInfo__ )

    { 
    SignalEventArgs __args__ = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__args__);
        
        __context__.SourceCodeLine = 353;
        // Lowers every zone popup output of all three kinds, whichever one was open.
        CLOSEZONEPOPUPS (  __context__  ) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(__args__); }
    return this;
    
}

/// <summary>
/// Startup entry point. It waits until the platform reports initialization complete, then calls
/// PAGEFB while PAGE is still 0. The welcome feedback is therefore high, and the other six page
/// outputs low, from the start.
/// </summary>
public override object FunctionMain (  object __obj__ ) 
    { 
    
    try
    {
        SplusExecutionContext __context__ = SplusFunctionMainStartCode();
        
        __context__.SourceCodeLine = 365;
        WaitForInitializationComplete ( ) ; 
        __context__.SourceCodeLine = 367;
        PAGEFB ( __context__ ) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( ); }
    return __obj__;
    }
    
    
/// <summary>
/// Builds every signal object, registers it in the base class lists under its index, then binds the
/// push handlers. Inputs cause no reaction until their handlers are bound here.
/// </summary>
public override void LogosSplusInitialize()
    {
        SocketInfo __socketinfo__ = new SocketInfo( 1, this );
        InitialParametersClass.ResolveHostName = __socketinfo__.ResolveHostName;
        
        
        _SplusNVRAM = new SplusNVRAM( this );
        
        ZONE_EXPLOSION_AUTO  = new ushort[ 10 ];
        ZONE_CASUALTY_AUTO  = new ushort[ 10 ];
        ZONE_TARGET_AUTO  = new ushort[ 10 ];
        
        PAGE_WELCOME_REQ = new Crestron.Logos.SplusObjects.DigitalInput( PAGE_WELCOME_REQ__DigitalInput__, this );
        m_DigitalInputList.Add( PAGE_WELCOME_REQ__DigitalInput__, PAGE_WELCOME_REQ );
        
        PAGE_MAIN_REQ = new Crestron.Logos.SplusObjects.DigitalInput( PAGE_MAIN_REQ__DigitalInput__, this );
        m_DigitalInputList.Add( PAGE_MAIN_REQ__DigitalInput__, PAGE_MAIN_REQ );
        
        PAGE_SETTINGS_REQ = new Crestron.Logos.SplusObjects.DigitalInput( PAGE_SETTINGS_REQ__DigitalInput__, this );
        m_DigitalInputList.Add( PAGE_SETTINGS_REQ__DigitalInput__, PAGE_SETTINGS_REQ );
        
        PAGE_SETTING_CLOSE = new Crestron.Logos.SplusObjects.DigitalInput( PAGE_SETTING_CLOSE__DigitalInput__, this );
        m_DigitalInputList.Add( PAGE_SETTING_CLOSE__DigitalInput__, PAGE_SETTING_CLOSE );
        
        PAGE_ADMIN_REQ = new Crestron.Logos.SplusObjects.DigitalInput( PAGE_ADMIN_REQ__DigitalInput__, this );
        m_DigitalInputList.Add( PAGE_ADMIN_REQ__DigitalInput__, PAGE_ADMIN_REQ );
        
        PAGE_CCTV_PLAYBACK_REQ = new Crestron.Logos.SplusObjects.DigitalInput( PAGE_CCTV_PLAYBACK_REQ__DigitalInput__, this );
        m_DigitalInputList.Add( PAGE_CCTV_PLAYBACK_REQ__DigitalInput__, PAGE_CCTV_PLAYBACK_REQ );
        
        PAGE_CCTV_PLAYBACK_TRANSPORT_REQ = new Crestron.Logos.SplusObjects.DigitalInput( PAGE_CCTV_PLAYBACK_TRANSPORT_REQ__DigitalInput__, this );
        m_DigitalInputList.Add( PAGE_CCTV_PLAYBACK_TRANSPORT_REQ__DigitalInput__, PAGE_CCTV_PLAYBACK_TRANSPORT_REQ );
        
        PAGE_CCTV_LIVE_TRANSPORT_REQ = new Crestron.Logos.SplusObjects.DigitalInput( PAGE_CCTV_LIVE_TRANSPORT_REQ__DigitalInput__, this );
        m_DigitalInputList.Add( PAGE_CCTV_LIVE_TRANSPORT_REQ__DigitalInput__, PAGE_CCTV_LIVE_TRANSPORT_REQ );
        
        RESTART_TIMEOUT = new Crestron.Logos.SplusObjects.DigitalInput( RESTART_TIMEOUT__DigitalInput__, this );
        m_DigitalInputList.Add( RESTART_TIMEOUT__DigitalInput__, RESTART_TIMEOUT );
        
        SUBPAGE_TARGET_SETTINGS_REQ = new Crestron.Logos.SplusObjects.DigitalInput( SUBPAGE_TARGET_SETTINGS_REQ__DigitalInput__, this );
        m_DigitalInputList.Add( SUBPAGE_TARGET_SETTINGS_REQ__DigitalInput__, SUBPAGE_TARGET_SETTINGS_REQ );
        
        SUBPAGE_TARGET_SETTINGS_CLOSE = new Crestron.Logos.SplusObjects.DigitalInput( SUBPAGE_TARGET_SETTINGS_CLOSE__DigitalInput__, this );
        m_DigitalInputList.Add( SUBPAGE_TARGET_SETTINGS_CLOSE__DigitalInput__, SUBPAGE_TARGET_SETTINGS_CLOSE );
        
        ZONE_CLOSE_POPUP_REQ = new Crestron.Logos.SplusObjects.DigitalInput( ZONE_CLOSE_POPUP_REQ__DigitalInput__, this );
        m_DigitalInputList.Add( ZONE_CLOSE_POPUP_REQ__DigitalInput__, ZONE_CLOSE_POPUP_REQ );
        
        ZONE_EXPLOSION_POPUP_REQ = new InOutArray<DigitalInput>( 9, this );
        for( uint i = 0; i < 9; i++ )
        {
            // Each array input gets its own index (base + i) and also the block's base index.
            // Element i+1 holds base + i, so explosion element 1 is input 12 and element 9 is
            // input 20.
            ZONE_EXPLOSION_POPUP_REQ[i+1] = new Crestron.Logos.SplusObjects.DigitalInput( ZONE_EXPLOSION_POPUP_REQ__DigitalInput__ + i, ZONE_EXPLOSION_POPUP_REQ__DigitalInput__, this );
            m_DigitalInputList.Add( ZONE_EXPLOSION_POPUP_REQ__DigitalInput__ + i, ZONE_EXPLOSION_POPUP_REQ[i+1] );
        }
        
        ZONE_CASUALTY_POPUP_REQ = new InOutArray<DigitalInput>( 9, this );
        for( uint i = 0; i < 9; i++ )
        {
            ZONE_CASUALTY_POPUP_REQ[i+1] = new Crestron.Logos.SplusObjects.DigitalInput( ZONE_CASUALTY_POPUP_REQ__DigitalInput__ + i, ZONE_CASUALTY_POPUP_REQ__DigitalInput__, this );
            m_DigitalInputList.Add( ZONE_CASUALTY_POPUP_REQ__DigitalInput__ + i, ZONE_CASUALTY_POPUP_REQ[i+1] );
        }
        
        ZONE_TARGET_POPUP_REQ = new InOutArray<DigitalInput>( 9, this );
        for( uint i = 0; i < 9; i++ )
        {
            ZONE_TARGET_POPUP_REQ[i+1] = new Crestron.Logos.SplusObjects.DigitalInput( ZONE_TARGET_POPUP_REQ__DigitalInput__ + i, ZONE_TARGET_POPUP_REQ__DigitalInput__, this );
            m_DigitalInputList.Add( ZONE_TARGET_POPUP_REQ__DigitalInput__ + i, ZONE_TARGET_POPUP_REQ[i+1] );
        }
        
        ZONE_SFX = new InOutArray<DigitalInput>( 3, this );
        for( uint i = 0; i < 3; i++ )
        {
            ZONE_SFX[i+1] = new Crestron.Logos.SplusObjects.DigitalInput( ZONE_SFX__DigitalInput__ + i, ZONE_SFX__DigitalInput__, this );
            m_DigitalInputList.Add( ZONE_SFX__DigitalInput__ + i, ZONE_SFX[i+1] );
        }
        
        ZONE_SOUND_EFFECT = new InOutArray<DigitalInput>( 6, this );
        for( uint i = 0; i < 6; i++ )
        {
            ZONE_SOUND_EFFECT[i+1] = new Crestron.Logos.SplusObjects.DigitalInput( ZONE_SOUND_EFFECT__DigitalInput__ + i, ZONE_SOUND_EFFECT__DigitalInput__, this );
            m_DigitalInputList.Add( ZONE_SOUND_EFFECT__DigitalInput__ + i, ZONE_SOUND_EFFECT[i+1] );
        }
        
        ZONESELECT = new InOutArray<DigitalInput>( 9, this );
        for( uint i = 0; i < 9; i++ )
        {
            ZONESELECT[i+1] = new Crestron.Logos.SplusObjects.DigitalInput( ZONESELECT__DigitalInput__ + i, ZONESELECT__DigitalInput__, this );
            m_DigitalInputList.Add( ZONESELECT__DigitalInput__ + i, ZONESELECT[i+1] );
        }
        
        PAGE_WELCOME_FB = new Crestron.Logos.SplusObjects.DigitalOutput( PAGE_WELCOME_FB__DigitalOutput__, this );
        m_DigitalOutputList.Add( PAGE_WELCOME_FB__DigitalOutput__, PAGE_WELCOME_FB );
        
        PAGE_MAIN_FB = new Crestron.Logos.SplusObjects.DigitalOutput( PAGE_MAIN_FB__DigitalOutput__, this );
        m_DigitalOutputList.Add( PAGE_MAIN_FB__DigitalOutput__, PAGE_MAIN_FB );
        
        PAGE_SETTINGS_FB = new Crestron.Logos.SplusObjects.DigitalOutput( PAGE_SETTINGS_FB__DigitalOutput__, this );
        m_DigitalOutputList.Add( PAGE_SETTINGS_FB__DigitalOutput__, PAGE_SETTINGS_FB );
        
        PAGE_REBOOT_FB = new Crestron.Logos.SplusObjects.DigitalOutput( PAGE_REBOOT_FB__DigitalOutput__, this );
        m_DigitalOutputList.Add( PAGE_REBOOT_FB__DigitalOutput__, PAGE_REBOOT_FB );
        
        PAGE_ADMIN_FB = new Crestron.Logos.SplusObjects.DigitalOutput( PAGE_ADMIN_FB__DigitalOutput__, this );
        m_DigitalOutputList.Add( PAGE_ADMIN_FB__DigitalOutput__, PAGE_ADMIN_FB );
        
        PAGE_CCTV_PB_FB = new Crestron.Logos.SplusObjects.DigitalOutput( PAGE_CCTV_PB_FB__DigitalOutput__, this );
        m_DigitalOutputList.Add( PAGE_CCTV_PB_FB__DigitalOutput__, PAGE_CCTV_PB_FB );
        
        PAGE_CCTV_PLAYBACK_TRANSPORT_FB = new Crestron.Logos.SplusObjects.DigitalOutput( PAGE_CCTV_PLAYBACK_TRANSPORT_FB__DigitalOutput__, this );
        m_DigitalOutputList.Add( PAGE_CCTV_PLAYBACK_TRANSPORT_FB__DigitalOutput__, PAGE_CCTV_PLAYBACK_TRANSPORT_FB );
        
        PAGE_CCTV_LIVE_TRANSPORT_FB = new Crestron.Logos.SplusObjects.DigitalOutput( PAGE_CCTV_LIVE_TRANSPORT_FB__DigitalOutput__, this );
        m_DigitalOutputList.Add( PAGE_CCTV_LIVE_TRANSPORT_FB__DigitalOutput__, PAGE_CCTV_LIVE_TRANSPORT_FB );
        
        SUBPAGE_TARGETSETTINGS_FB = new Crestron.Logos.SplusObjects.DigitalOutput( SUBPAGE_TARGETSETTINGS_FB__DigitalOutput__, this );
        m_DigitalOutputList.Add( SUBPAGE_TARGETSETTINGS_FB__DigitalOutput__, SUBPAGE_TARGETSETTINGS_FB );
        
        ZONE_EXPLOSION_POPUP_FB = new InOutArray<DigitalOutput>( 9, this );
        for( uint i = 0; i < 9; i++ )
        {
            // Array outputs are built the same way but without the base index argument; explosion
            // feedback element 1 is output 9.
            ZONE_EXPLOSION_POPUP_FB[i+1] = new Crestron.Logos.SplusObjects.DigitalOutput( ZONE_EXPLOSION_POPUP_FB__DigitalOutput__ + i, this );
            m_DigitalOutputList.Add( ZONE_EXPLOSION_POPUP_FB__DigitalOutput__ + i, ZONE_EXPLOSION_POPUP_FB[i+1] );
        }
        
        ZONE_CASUALTY_POPUP_FB = new InOutArray<DigitalOutput>( 9, this );
        for( uint i = 0; i < 9; i++ )
        {
            ZONE_CASUALTY_POPUP_FB[i+1] = new Crestron.Logos.SplusObjects.DigitalOutput( ZONE_CASUALTY_POPUP_FB__DigitalOutput__ + i, this );
            m_DigitalOutputList.Add( ZONE_CASUALTY_POPUP_FB__DigitalOutput__ + i, ZONE_CASUALTY_POPUP_FB[i+1] );
        }
        
        ZONE_TARGET_POPUP_FB = new InOutArray<DigitalOutput>( 9, this );
        for( uint i = 0; i < 9; i++ )
        {
            ZONE_TARGET_POPUP_FB[i+1] = new Crestron.Logos.SplusObjects.DigitalOutput( ZONE_TARGET_POPUP_FB__DigitalOutput__ + i, this );
            m_DigitalOutputList.Add( ZONE_TARGET_POPUP_FB__DigitalOutput__ + i, ZONE_TARGET_POPUP_FB[i+1] );
        }
        
        ZONECONTROL_FB = new InOutArray<DigitalOutput>( 9, this );
        for( uint i = 0; i < 9; i++ )
        {
            ZONECONTROL_FB[i+1] = new Crestron.Logos.SplusObjects.DigitalOutput( ZONECONTROL_FB__DigitalOutput__ + i, this );
            m_DigitalOutputList.Add( ZONECONTROL_FB__DigitalOutput__ + i, ZONECONTROL_FB[i+1] );
        }
        
        // Read each time RESTARTTIMEOUTTIMER runs, so a changed value takes effect at the next
        // restart, not on the wait already running.
        WELCOME_TIMEOUT = new Crestron.Logos.SplusObjects.AnalogInput( WELCOME_TIMEOUT__AnalogSerialInput__, this );
        m_AnalogInputList.Add( WELCOME_TIMEOUT__AnalogSerialInput__, WELCOME_TIMEOUT );
        
        CURRENT_ZONE = new Crestron.Logos.SplusObjects.AnalogOutput( CURRENT_ZONE__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( CURRENT_ZONE__AnalogSerialOutput__, CURRENT_ZONE );
        
        
        // Created once here and reused for every CreateWait call, so each restart refers to the
        // same callback.
        __SPLS_TMPVAR__WAITLABEL_0___Callback = new Crestron.Logos.SplusObjects.SplusObject.WaitFunction( __SPLS_TMPVAR__WAITLABEL_0___CallbackFn );
        
        // Handlers are attached to the push edge only (OnDigitalPush), so releasing a button does
        // nothing in this module.
        PAGE_WELCOME_REQ.OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( PAGE_WELCOME_REQ_OnPush_0, false ) );
        PAGE_MAIN_REQ.OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( PAGE_MAIN_REQ_OnPush_1, false ) );
        PAGE_ADMIN_REQ.OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( PAGE_ADMIN_REQ_OnPush_2, false ) );
        PAGE_CCTV_PLAYBACK_REQ.OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( PAGE_CCTV_PLAYBACK_REQ_OnPush_3, false ) );
        PAGE_CCTV_PLAYBACK_TRANSPORT_REQ.OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( PAGE_CCTV_PLAYBACK_TRANSPORT_REQ_OnPush_4, false ) );
        PAGE_CCTV_LIVE_TRANSPORT_REQ.OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( PAGE_CCTV_LIVE_TRANSPORT_REQ_OnPush_5, false ) );
        RESTART_TIMEOUT.OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( RESTART_TIMEOUT_OnPush_6, false ) );
        PAGE_SETTINGS_REQ.OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( PAGE_SETTINGS_REQ_OnPush_7, false ) );
        PAGE_SETTING_CLOSE.OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( PAGE_SETTING_CLOSE_OnPush_8, false ) );
        // All nine ZONESELECT elements share one handler, which tells them apart by array index.
        // The three popup arrays below are wired the same way.
        for( uint i = 0; i < 9; i++ )
            ZONESELECT[i+1].OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( ZONESELECT_OnPush_9, false ) );
            
        SUBPAGE_TARGET_SETTINGS_REQ.OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( SUBPAGE_TARGET_SETTINGS_REQ_OnPush_10, false ) );
        SUBPAGE_TARGET_SETTINGS_CLOSE.OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( SUBPAGE_TARGET_SETTINGS_CLOSE_OnPush_11, false ) );
        for( uint i = 0; i < 9; i++ )
            ZONE_EXPLOSION_POPUP_REQ[i+1].OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( ZONE_EXPLOSION_POPUP_REQ_OnPush_12, false ) );
            
        for( uint i = 0; i < 9; i++ )
            ZONE_CASUALTY_POPUP_REQ[i+1].OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( ZONE_CASUALTY_POPUP_REQ_OnPush_13, false ) );
            
        for( uint i = 0; i < 9; i++ )
            ZONE_TARGET_POPUP_REQ[i+1].OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( ZONE_TARGET_POPUP_REQ_OnPush_14, false ) );
            
        ZONE_CLOSE_POPUP_REQ.OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( ZONE_CLOSE_POPUP_REQ_OnPush_15, false ) );
        
        // The NVRAM object's attribute list is filled before the object is assigned to the base
        // NVRAM property.
        _SplusNVRAM.PopulateCustomAttributeList( true );
        
        NVRAM = _SplusNVRAM;
        
    }
    
    /// <summary>
    /// No further initialization is done here; all setup happens in LogosSplusInitialize.
    /// </summary>
    public override void LogosSimplSharpInitialize()
    {
        
        
    }
    
    /// <summary>
    /// Passes the instance name, reference ID and string encoding straight to the base class.
    /// Signals do not exist until LogosSplusInitialize runs.
    /// </summary>
    public UserModuleClass_IPADCONTROLLER_V1_0 ( string InstanceName, string ReferenceID, Crestron.Logos.SplusObjects.CrestronStringEncoding nEncodingType ) : base( InstanceName, ReferenceID, nEncodingType ) {}
    
}

}
