/*
 * Tracks which group of cameras is selected and drives matching indicator outputs. Pushes on
 * DIV_4, DIV_8, DIV_16 or any of the sixteen CAM_SELECT inputs each update one mode counter, zero
 * the other counters, and then call UPDATEFEEDBACK. UPDATEFEEDBACK rebuilds the ZONE and CAMERAS
 * arrays from scratch out of whichever counter is nonzero. DIV_4 steps through four groups of four
 * cameras and pulses PULSE_DIV_4 on every press. DIV_8 alternates between two groups of eight
 * without pulsing, DIV_16 lights everything and pulses PULSE_DIV_16, and CAM_SELECT lights one
 * camera. LogosSplusInitialize must build and wire the signals before any handler can fire;
 * FunctionMain then zeroes the DIV_4 cycle position.
 */
using System;
using Crestron.SimplSharp;
using Crestron.Logos.SplusLibrary;
using Crestron.Logos.SplusObjects;

namespace UserModule_CAM_FEEDBACK_V3
{
    /// <summary>
    /// The runtime calls LogosSplusInitialize to create the signals and attach handlers, and
    /// FunctionMain at start. It then calls the OnPush handlers as inputs go high. All mode state
    /// lives in the ushort fields below and is shared by every handler and by UPDATEFEEDBACK.
    /// </summary>
    public class UserModuleClass_CAM_FEEDBACK_V3 : SplusObject
    {
        static CCriticalSection g_criticalSection = new CCriticalSection();
        
        
        
        /// <summary>
        /// Input join indices: the four single inputs take 0 to 3, and CAM_SELECT starts at 4, so
        /// its sixteen elements occupy 4 to 19.
        /// </summary>
        const uint DIV_4__DigitalInput__ = 0;
        const uint DIV_8__DigitalInput__ = 1;
        const uint DIV_16__DigitalInput__ = 2;
        const uint ENABLE_32__DigitalInput__ = 3;
        const uint CAM_SELECT__DigitalInput__ = 4;
        const uint PULSE_DIV_4__DigitalOutput__ = 0;
        const uint PULSE_DIV_16__DigitalOutput__ = 1;
        const uint PULSE_DIV_32__DigitalOutput__ = 2;
        /// <summary>
        /// ZONE starts at 3 and has nine elements, so it ends at 11.
        /// </summary>
        const uint ZONE__DigitalOutput__ = 3;
        /// <summary>
        /// CAMERAS starts at 12 because ZONE ends at 11; its sixteen elements run to 27. Resizing
        /// ZONE means moving this base too, or two outputs would be added to m_DigitalOutputList
        /// under the same index.
        /// </summary>
        const uint CAMERAS__DigitalOutput__ = 12;
        DigitalInput DIV_4;
        DigitalInput DIV_8;
        DigitalInput DIV_16;
        /// <summary>
        /// ENABLE_32 gets no push handler; it is only read as a level when a DIV_4 press wraps the
        /// cycle from 4 back to 1.
        /// </summary>
        DigitalInput ENABLE_32;
        /// <summary>
        /// One-based, elements 1 to 16, all sharing one push handler that tells them apart by
        /// index.
        /// </summary>
        InOutArray<DigitalInput> CAM_SELECT;
        DigitalOutput PULSE_DIV_4;
        DigitalOutput PULSE_DIV_16;
        DigitalOutput PULSE_DIV_32;
        /// <summary>
        /// ZONE holds elements 1 to 9 and CAMERAS elements 1 to 16; UPDATEFEEDBACK indexes both
        /// from 1.
        /// </summary>
        InOutArray<DigitalOutput> ZONE;
        InOutArray<DigitalOutput> CAMERAS;
        /// <summary>
        /// Mode counters: after any handler at most one is nonzero, because each handler zeroes the
        /// others. DIV_4_STATE runs 1 to 4, DIV_8_STATE runs 1 to 2, and DIV_16_STATE is 0 or 1.
        /// When all three are zero the module is in single-camera mode.
        /// </summary>
        ushort DIV_4_STATE = 0;
        ushort DIV_8_STATE = 0;
        ushort DIV_16_STATE = 0;
        /// <summary>
        /// Index of the CAM_SELECT element pushed last; UPDATEFEEDBACK reads it only when all three
        /// counters are zero.
        /// </summary>
        ushort CAM = 0;
        /// <summary>
        /// Position in the four-step DIV_4 cycle. Other handlers zero DIV_4_STATE but never touch
        /// this field, so the next DIV_4 press continues from where the cycle left off rather than
        /// restarting.
        /// </summary>
        private ushort DIV_4_STORE = 0; 
        private SplusNVRAM _SplusNVRAM;
        
        /// <summary>
        /// Advances the four-step cycle and pulses PULSE_DIV_4 on every press. Trace from start,
        /// with DIV_4_STORE at 0, over five presses: states 1, 2, 3, 4, then 1 again. On that fifth
        /// press PULSE_DIV_32 is also pulsed first if ENABLE_32 is high.
        /// </summary>
        object DIV_4_OnPush_0 ( Object __EventInfo__ )
        
            { 
            SignalEventArgs __eventInfo = (SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode( __eventInfo );
                
                
                __context__.SourceCodeLine = 294;
                DIV_16_STATE = (ushort) ( 0 ) ; 
                __context__.SourceCodeLine = 296;
                DIV_8_STATE = (ushort) ( 0 ) ; 
                __context__.SourceCodeLine = 298;
                // Reloading the stored position restores what DIV_8, DIV_16 or CAM_SELECT zeroed.
                // For example, with the store at 2, a DIV_8 press followed by DIV_4 gives 3, not
                // 1.
                DIV_4_STATE = (ushort) ( DIV_4_STORE ) ; 
                __context__.SourceCodeLine = 300;
                // At 4 the cycle wraps to 1 instead of counting to 5, because UPDATEFEEDBACK has
                // cases only for 1 to 4.
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt (DIV_4_STATE == 4))  ) ) 
                    { 
                    __context__.SourceCodeLine = 302;
                    // ENABLE_32 is sampled at this moment, so only the wrap from 4 to 1 can
                    // produce a PULSE_DIV_32 pulse.
                    if ( Functions.TestForTrue  ( ( ENABLE_32  .Value)  ) ) 
                        { 
                        __context__.SourceCodeLine = 304;
                        Functions.Pulse ( 10, PULSE_DIV_32 ) ; 
                        __context__.SourceCodeLine = 306;
                        // The delay places the PULSE_DIV_32 and PULSE_DIV_4 pulses one after the
                        // other. This handler does not reach UPDATEFEEDBACK until the delay has
                        // elapsed.
                        Functions.Delay (  (int) ( 100 ) ) ; 
                        __context__.SourceCodeLine = 307;
                        Functions.Pulse ( 10, PULSE_DIV_4 ) ; 
                        } 
                    
                    else 
                        {
                        __context__.SourceCodeLine = 312;
                        Functions.Pulse ( 10, PULSE_DIV_4 ) ; 
                        }
                    
                    // Store and state are both set to 1, so they stay equal, as they were after
                    // the reload above.
                    __context__.SourceCodeLine = 318;
                    DIV_4_STORE = (ushort) ( 1 ) ; 
                    __context__.SourceCodeLine = 319;
                    DIV_4_STATE = (ushort) ( 1 ) ; 
                    } 
                
                else 
                    { 
                    __context__.SourceCodeLine = 322;
                    // Both are incremented together; they were equal after the reload, so they
                    // stay equal.
                    DIV_4_STORE = (ushort) ( (DIV_4_STORE + 1) ) ; 
                    __context__.SourceCodeLine = 323;
                    DIV_4_STATE = (ushort) ( (DIV_4_STATE + 1) ) ; 
                    __context__.SourceCodeLine = 324;
                    Functions.Pulse ( 10, PULSE_DIV_4 ) ; 
                    } 
                
                // The outputs are rebuilt only after the counters are final, so the indicators
                // always show the new position.
                __context__.SourceCodeLine = 327;
                UPDATEFEEDBACK( __context__ ); 
                
                }
                
                catch (Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __eventInfo ); }
            return this;
            
        }
        
    
    
    /// <summary>
    /// Alternates DIV_8_STATE between 1 and 2 and never pulses an output. Unlike DIV_4, it keeps no
    /// stored position, so after any other mode has zeroed it the next press always starts again at
    /// 1.
    /// </summary>
    object DIV_8_OnPush_1 ( Object __EventInfo__ )
    
        { 
        SignalEventArgs __eventInfo = (SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode( __eventInfo );
            
            
            __context__.SourceCodeLine = 334;
            DIV_16_STATE = (ushort) ( 0 ) ; 
            __context__.SourceCodeLine = 336;
            DIV_4_STATE = (ushort) ( 0 ) ; 
            __context__.SourceCodeLine = 338;
            // Trace: from 0 the first press gives 1, the next gives 2, and the one after that
            // wraps back to 1.
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt (DIV_8_STATE == 2))  ) ) 
                { 
                __context__.SourceCodeLine = 340;
                DIV_8_STATE = (ushort) ( 1 ) ; 
                } 
            
            else 
                { 
                __context__.SourceCodeLine = 343;
                DIV_8_STATE = (ushort) ( (DIV_8_STATE + 1) ) ; 
                } 
            
            __context__.SourceCodeLine = 345;
            UPDATEFEEDBACK( __context__ ); 
            
            }
            
            catch (Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __eventInfo ); }
        return this;
        
    }
    
/// <summary>
/// Derives every ZONE and CAMERAS output only from the current counters and CAM, so calling it
/// twice in a row gives the same outputs. It checks DIV_16 first, then DIV_8, then DIV_4, and
/// finally falls back to the single camera in CAM.
/// </summary>
private void UPDATEFEEDBACK (  SplusExecutionContext __context__ ) 
    { 
    // Loop index shared by every range loop below.
    ushort X = 0;
    
    //INITIALIZE OUTPUTS
    
    
        __context__.SourceCodeLine = 152;
        // Clearing first means each layout or camera change starts from all indicators off. The
        // 16-way layout then lights them all.
        Functions.SetArray ( ZONE , (ushort)( 0 )) ; 
        __context__.SourceCodeLine = 153;
        Functions.SetArray ( CAMERAS , (ushort)( 0 )) ; 
        
        __context__.SourceCodeLine = 156;
        // A nonzero DIV_16 lights all nine ZONE and all sixteen CAMERAS outputs, then returns
        // before the group checks run.
        if ( Functions.TestForTrue  ( ( DIV_16_STATE)  ) ) 
            { 
            __context__.SourceCodeLine = 158;
            Functions.SetArray ( ZONE , (ushort)( 1 )) ; 
            __context__.SourceCodeLine = 159;
            Functions.SetArray ( CAMERAS , (ushort)( 1 )) ; 
            return ; 
            } 
        
        __context__.SourceCodeLine = 161;
        // ZONE 5 is lit in neither DIV_8 case nor any DIV_4 case; only the DIV_16 branch above
        // turns it on.
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt (DIV_8_STATE > 0))  ) ) 
            { 
            __context__.SourceCodeLine = 163;
            switch ( DIV_8_STATE )
            
                { 
                case ( 1 ) : 
                    { 
                    __context__.SourceCodeLine = 167;
                    // Each loop runs X from its start value to its end value inclusive, since with
                    // a step of 1 the condition keeps X inside that range. Here CAMERAS 1 to 8 go
                    // high, and then ZONE 6 to 9.
                    ushort __FN_FORSTART_VAL__1 = (ushort) ( 1 ) ;
                    ushort __FN_FOREND_VAL__1 = (ushort)( 8 ); 
                    int __FN_FORSTEP_VAL__1 = (int)( 1 ) ;
                    for ( X  = __FN_FORSTART_VAL__1; (__FN_FORSTEP_VAL__1 > 0)  ? ( (X  >= __FN_FORSTART_VAL__1) && (X  <= __FN_FOREND_VAL__1) ) : ( (X  <= __FN_FORSTART_VAL__1) && (X  >= __FN_FOREND_VAL__1) ) ; X  += (ushort)__FN_FORSTEP_VAL__1) 
                        { 
                        __context__.SourceCodeLine = 169;
                        CAMERAS [ X] .Value = (ushort) ( 1 ) ; 
                        } 
                    
                    __context__.SourceCodeLine = 171;
                    ushort __FN_FORSTART_VAL__2 = (ushort) ( 6 ) ;
                    ushort __FN_FOREND_VAL__2 = (ushort)( 9 ); 
                    int __FN_FORSTEP_VAL__2 = (int)( 1 ) ;
                    for ( X  = __FN_FORSTART_VAL__2; (__FN_FORSTEP_VAL__2 > 0)  ? ( (X  >= __FN_FORSTART_VAL__2) && (X  <= __FN_FOREND_VAL__2) ) : ( (X  <= __FN_FORSTART_VAL__2) && (X  >= __FN_FOREND_VAL__2) ) ; X  += (ushort)__FN_FORSTEP_VAL__2) 
                        { 
                        __context__.SourceCodeLine = 173;
                        ZONE [ X] .Value = (ushort) ( 1 ) ; 
                        } 
                    
                    break ; 
                    } 
                
                // The second half: CAMERAS 9 to 16 with ZONE 1 to 4, which share no element with
                // the first case's outputs.
                case ( 2 ) : 
                    { 
                    __context__.SourceCodeLine = 179;
                    ushort __FN_FORSTART_VAL__3 = (ushort) ( 9 ) ;
                    ushort __FN_FOREND_VAL__3 = (ushort)( 16 ); 
                    int __FN_FORSTEP_VAL__3 = (int)( 1 ) ;
                    for ( X  = __FN_FORSTART_VAL__3; (__FN_FORSTEP_VAL__3 > 0)  ? ( (X  >= __FN_FORSTART_VAL__3) && (X  <= __FN_FOREND_VAL__3) ) : ( (X  <= __FN_FORSTART_VAL__3) && (X  >= __FN_FOREND_VAL__3) ) ; X  += (ushort)__FN_FORSTEP_VAL__3) 
                        { 
                        __context__.SourceCodeLine = 181;
                        CAMERAS [ X] .Value = (ushort) ( 1 ) ; 
                        } 
                    
                    __context__.SourceCodeLine = 183;
                    ushort __FN_FORSTART_VAL__4 = (ushort) ( 1 ) ;
                    ushort __FN_FOREND_VAL__4 = (ushort)( 4 ); 
                    int __FN_FORSTEP_VAL__4 = (int)( 1 ) ;
                    for ( X  = __FN_FORSTART_VAL__4; (__FN_FORSTEP_VAL__4 > 0)  ? ( (X  >= __FN_FORSTART_VAL__4) && (X  <= __FN_FOREND_VAL__4) ) : ( (X  <= __FN_FORSTART_VAL__4) && (X  >= __FN_FOREND_VAL__4) ) ; X  += (ushort)__FN_FORSTEP_VAL__4) 
                        { 
                        __context__.SourceCodeLine = 185;
                        ZONE [ X] .Value = (ushort) ( 1 ) ; 
                        } 
                    
                    break ; 
                    } 
                
                } 
            
            } 
        
        else 
            {
            __context__.SourceCodeLine = 192;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt (DIV_4_STATE > 0))  ) ) 
                { 
                __context__.SourceCodeLine = 194;
                // Mapping for each step of the cycle: 1 lights CAMERAS 1 to 4 with ZONE 8 and 9.
                // Step 2 lights CAMERAS 5 to 8 with ZONE 6 and 7. Step 3 lights CAMERAS 9 to 12
                // with ZONE 2 to 4, and step 4 lights CAMERAS 13 to 16 with ZONE 1 alone.
                switch ( DIV_4_STATE )
                
                    { 
                    case ( 1 ) : 
                        { 
                        __context__.SourceCodeLine = 198;
                        ushort __FN_FORSTART_VAL__5 = (ushort) ( 1 ) ;
                        ushort __FN_FOREND_VAL__5 = (ushort)( 4 ); 
                        int __FN_FORSTEP_VAL__5 = (int)( 1 ) ;
                        for ( X  = __FN_FORSTART_VAL__5; (__FN_FORSTEP_VAL__5 > 0)  ? ( (X  >= __FN_FORSTART_VAL__5) && (X  <= __FN_FOREND_VAL__5) ) : ( (X  <= __FN_FORSTART_VAL__5) && (X  >= __FN_FOREND_VAL__5) ) ; X  += (ushort)__FN_FORSTEP_VAL__5) 
                            { 
                            __context__.SourceCodeLine = 200;
                            CAMERAS [ X] .Value = (ushort) ( 1 ) ; 
                            } 
                        
                        __context__.SourceCodeLine = 202;
                        ushort __FN_FORSTART_VAL__6 = (ushort) ( 8 ) ;
                        ushort __FN_FOREND_VAL__6 = (ushort)( 9 ); 
                        int __FN_FORSTEP_VAL__6 = (int)( 1 ) ;
                        for ( X  = __FN_FORSTART_VAL__6; (__FN_FORSTEP_VAL__6 > 0)  ? ( (X  >= __FN_FORSTART_VAL__6) && (X  <= __FN_FOREND_VAL__6) ) : ( (X  <= __FN_FORSTART_VAL__6) && (X  >= __FN_FOREND_VAL__6) ) ; X  += (ushort)__FN_FORSTEP_VAL__6) 
                            { 
                            __context__.SourceCodeLine = 204;
                            ZONE [ X] .Value = (ushort) ( 1 ) ; 
                            } 
                        
                        break ; 
                        } 
                    
                    case ( 2 ) : 
                        { 
                        __context__.SourceCodeLine = 210;
                        ushort __FN_FORSTART_VAL__7 = (ushort) ( 5 ) ;
                        ushort __FN_FOREND_VAL__7 = (ushort)( 8 ); 
                        int __FN_FORSTEP_VAL__7 = (int)( 1 ) ;
                        for ( X  = __FN_FORSTART_VAL__7; (__FN_FORSTEP_VAL__7 > 0)  ? ( (X  >= __FN_FORSTART_VAL__7) && (X  <= __FN_FOREND_VAL__7) ) : ( (X  <= __FN_FORSTART_VAL__7) && (X  >= __FN_FOREND_VAL__7) ) ; X  += (ushort)__FN_FORSTEP_VAL__7) 
                            { 
                            __context__.SourceCodeLine = 212;
                            CAMERAS [ X] .Value = (ushort) ( 1 ) ; 
                            } 
                        
                        __context__.SourceCodeLine = 214;
                        ushort __FN_FORSTART_VAL__8 = (ushort) ( 6 ) ;
                        ushort __FN_FOREND_VAL__8 = (ushort)( 7 ); 
                        int __FN_FORSTEP_VAL__8 = (int)( 1 ) ;
                        for ( X  = __FN_FORSTART_VAL__8; (__FN_FORSTEP_VAL__8 > 0)  ? ( (X  >= __FN_FORSTART_VAL__8) && (X  <= __FN_FOREND_VAL__8) ) : ( (X  <= __FN_FORSTART_VAL__8) && (X  >= __FN_FOREND_VAL__8) ) ; X  += (ushort)__FN_FORSTEP_VAL__8) 
                            { 
                            __context__.SourceCodeLine = 216;
                            ZONE [ X] .Value = (ushort) ( 1 ) ; 
                            } 
                        
                        break ; 
                        } 
                    
                    case ( 3 ) : 
                        { 
                        __context__.SourceCodeLine = 222;
                        ushort __FN_FORSTART_VAL__9 = (ushort) ( 9 ) ;
                        ushort __FN_FOREND_VAL__9 = (ushort)( 12 ); 
                        int __FN_FORSTEP_VAL__9 = (int)( 1 ) ;
                        for ( X  = __FN_FORSTART_VAL__9; (__FN_FORSTEP_VAL__9 > 0)  ? ( (X  >= __FN_FORSTART_VAL__9) && (X  <= __FN_FOREND_VAL__9) ) : ( (X  <= __FN_FORSTART_VAL__9) && (X  >= __FN_FOREND_VAL__9) ) ; X  += (ushort)__FN_FORSTEP_VAL__9) 
                            { 
                            __context__.SourceCodeLine = 224;
                            CAMERAS [ X] .Value = (ushort) ( 1 ) ; 
                            } 
                        
                        __context__.SourceCodeLine = 226;
                        ushort __FN_FORSTART_VAL__10 = (ushort) ( 2 ) ;
                        ushort __FN_FOREND_VAL__10 = (ushort)( 4 ); 
                        int __FN_FORSTEP_VAL__10 = (int)( 1 ) ;
                        for ( X  = __FN_FORSTART_VAL__10; (__FN_FORSTEP_VAL__10 > 0)  ? ( (X  >= __FN_FORSTART_VAL__10) && (X  <= __FN_FOREND_VAL__10) ) : ( (X  <= __FN_FORSTART_VAL__10) && (X  >= __FN_FOREND_VAL__10) ) ; X  += (ushort)__FN_FORSTEP_VAL__10) 
                            { 
                            __context__.SourceCodeLine = 228;
                            ZONE [ X] .Value = (ushort) ( 1 ) ; 
                            } 
                        
                        break ; 
                        } 
                    
                    case ( 4 ) : 
                        { 
                        __context__.SourceCodeLine = 234;
                        ushort __FN_FORSTART_VAL__11 = (ushort) ( 13 ) ;
                        ushort __FN_FOREND_VAL__11 = (ushort)( 16 ); 
                        int __FN_FORSTEP_VAL__11 = (int)( 1 ) ;
                        for ( X  = __FN_FORSTART_VAL__11; (__FN_FORSTEP_VAL__11 > 0)  ? ( (X  >= __FN_FORSTART_VAL__11) && (X  <= __FN_FOREND_VAL__11) ) : ( (X  <= __FN_FORSTART_VAL__11) && (X  >= __FN_FOREND_VAL__11) ) ; X  += (ushort)__FN_FORSTEP_VAL__11) 
                            { 
                            __context__.SourceCodeLine = 236;
                            CAMERAS [ X] .Value = (ushort) ( 1 ) ; 
                            } 
                        
                        __context__.SourceCodeLine = 238;
                        ZONE [ 1] .Value = (ushort) ( 1 ) ; 
                        
                        break ; 
                        } 
                    
                    } 
                
                } 
            
            else 
                {
                // Reached only after a CAM_SELECT push, because the DIV_4 and DIV_8 handlers
                // always leave their counter at 1 or more. The result is that only CAMERAS[CAM] is
                // high, while every ZONE output stays low from the clear above.
                __context__.SourceCodeLine = 249;
                ushort __FN_FORSTART_VAL__12 = (ushort) ( 1 ) ;
                ushort __FN_FOREND_VAL__12 = (ushort)( 16 ); 
                int __FN_FORSTEP_VAL__12 = (int)( 1 ) ;
                for ( X  = __FN_FORSTART_VAL__12; (__FN_FORSTEP_VAL__12 > 0)  ? ( (X  >= __FN_FORSTART_VAL__12) && (X  <= __FN_FOREND_VAL__12) ) : ( (X  <= __FN_FORSTART_VAL__12) && (X  >= __FN_FOREND_VAL__12) ) ; X  += (ushort)__FN_FORSTEP_VAL__12) 
                    { 
                    __context__.SourceCodeLine = 251;
                    CAMERAS [ CAM] .Value = (ushort) ( 1 ) ; 
                    } 
                
                } 
            
            }
        
        
    }
    
/// <summary>
/// Pulses PULSE_DIV_16 on every press, including repeats, and selects the all-camera mode. It
/// leaves DIV_4_STORE alone, so a later DIV_4 press resumes the four-step cycle.
/// </summary>
object DIV_16_OnPush_2 ( Object __EventInfo__ )

    { 
    SignalEventArgs __eventInfo = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode( __eventInfo );
        
        
        __context__.SourceCodeLine = 350;
        Functions.Pulse ( 10, PULSE_DIV_16 ) ; 
        __context__.SourceCodeLine = 356;
        DIV_4_STATE = (ushort) ( 0 ) ; 
        __context__.SourceCodeLine = 357;
        DIV_8_STATE = (ushort) ( 0 ) ; 
        __context__.SourceCodeLine = 358;
        DIV_16_STATE = (ushort) ( 1 ) ; 
        __context__.SourceCodeLine = 359;
        UPDATEFEEDBACK( __context__ ); 
        
        }
        
        catch (Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __eventInfo ); }
    return this;
    
}

/// <summary>
/// All sixteen CAM_SELECT elements share this handler. Zeroing all three counters is what routes
/// UPDATEFEEDBACK into its single-camera branch.
/// </summary>
object CAM_SELECT_OnPush_3 ( Object __EventInfo__ )
 
    { 
    SignalEventArgs __eventInfo = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode( __eventInfo );
        
        
        __context__.SourceCodeLine = 364;
        DIV_4_STATE = (ushort) ( 0 ) ; 
        __context__.SourceCodeLine = 365;
        DIV_8_STATE = (ushort) ( 0 ) ; 
        __context__.SourceCodeLine = 366;
        DIV_16_STATE = (ushort) ( 0 ) ; 
        __context__.SourceCodeLine = 368;
        // The index of the element that was pushed uses the same 1-based numbering as CAMERAS, so
        // pushing element 5 lights CAMERAS[5]. No pulse output is sent on camera selection.
        CAM = (ushort) ( Functions.GetLastModifiedArrayIndex( __eventInfo ) ) ; 
        __context__.SourceCodeLine = 370;
        UPDATEFEEDBACK( __context__ ); 
        
        }
        
        catch (Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __eventInfo ); }
    return this;
    
}

/// <summary>
/// Waits for initialization, then sets the DIV_4 cycle to its start so the first DIV_4 press yields
/// step 1. No output is driven here; the indicators change only on the first push.
/// </summary>
public override object FunctionMain (  object __obj__ ) 
    { 
    try
        {
        SplusExecutionContext __context__ = SplusFunctionMainStartCode();
        
        __context__.SourceCodeLine = 378;
        WaitForInitializationComplete ( ) ; 
        __context__.SourceCodeLine = 379;
        DIV_4_STORE = (ushort) ( 0 ) ; 
        
        
        
        
        
        }
        
        catch (Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( ); }
    return __obj__;
    }
    
    /// <summary>
    /// Declares no members, so none of this module's counters are held in it.
    /// </summary>
    [SplusStructAttribute(-1, true, false)]
    public class SplusNVRAM : SplusStructureBase
    {
    
        public SplusNVRAM( SplusObject __caller__ ) : base( __caller__ ) {}
        
        
    }
    
    
    /// <summary>
    /// Creates each signal with its join index and registers it under that index. It fills the
    /// arrays at indices 1 to N and attaches the push handlers only after every signal exists.
    /// </summary>
    public override void LogosSplusInitialize()
    {
        SocketInfo __socketinfo__ = new SocketInfo( 1, this );
        InitialParametersClass.ResolveHostName = __socketinfo__.ResolveHostName;
        _SplusNVRAM = new SplusNVRAM( this );
        
        DIV_4 = new DigitalInput( DIV_4__DigitalInput__, this );
        m_DigitalInputList.Add( DIV_4__DigitalInput__, DIV_4 );
        
        DIV_8 = new DigitalInput( DIV_8__DigitalInput__, this );
        m_DigitalInputList.Add( DIV_8__DigitalInput__, DIV_8 );
        
        DIV_16 = new DigitalInput( DIV_16__DigitalInput__, this );
        m_DigitalInputList.Add( DIV_16__DigitalInput__, DIV_16 );
        
        ENABLE_32 = new DigitalInput( ENABLE_32__DigitalInput__, this );
        m_DigitalInputList.Add( ENABLE_32__DigitalInput__, ENABLE_32 );
        
        CAM_SELECT = new InOutArray<DigitalInput>( 16, this );
        for( uint i = 0; i < 16; i++ )
        {
            // Array elements also receive CAM_SELECT__DigitalInput__ as a second argument, which
            // they all share, in addition to their own index.
            CAM_SELECT[i+1] = new DigitalInput( CAM_SELECT__DigitalInput__ + i, CAM_SELECT__DigitalInput__, this );
            m_DigitalInputList.Add( CAM_SELECT__DigitalInput__ + i, CAM_SELECT[i+1] );
        }
        
        PULSE_DIV_4 = new DigitalOutput( PULSE_DIV_4__DigitalOutput__, this );
        m_DigitalOutputList.Add( PULSE_DIV_4__DigitalOutput__, PULSE_DIV_4 );
        
        PULSE_DIV_16 = new DigitalOutput( PULSE_DIV_16__DigitalOutput__, this );
        m_DigitalOutputList.Add( PULSE_DIV_16__DigitalOutput__, PULSE_DIV_16 );
        
        PULSE_DIV_32 = new DigitalOutput( PULSE_DIV_32__DigitalOutput__, this );
        m_DigitalOutputList.Add( PULSE_DIV_32__DigitalOutput__, PULSE_DIV_32 );
        
        ZONE = new InOutArray<DigitalOutput>( 9, this );
        for( uint i = 0; i < 9; i++ )
        {
            ZONE[i+1] = new DigitalOutput( ZONE__DigitalOutput__ + i, this );
            m_DigitalOutputList.Add( ZONE__DigitalOutput__ + i, ZONE[i+1] );
        }
        
        CAMERAS = new InOutArray<DigitalOutput>( 16, this );
        for( uint i = 0; i < 16; i++ )
        {
            CAMERAS[i+1] = new DigitalOutput( CAMERAS__DigitalOutput__ + i, this );
            m_DigitalOutputList.Add( CAMERAS__DigitalOutput__ + i, CAMERAS[i+1] );
        }
        
        
        // Only push events are handled, so releasing an input changes nothing.
        DIV_4.OnDigitalPush.Add( new InputChangeHandlerWrapper( DIV_4_OnPush_0, false ) );
        DIV_8.OnDigitalPush.Add( new InputChangeHandlerWrapper( DIV_8_OnPush_1, false ) );
        DIV_16.OnDigitalPush.Add( new InputChangeHandlerWrapper( DIV_16_OnPush_2, false ) );
        // One handler instance per element, all pointing at CAM_SELECT_OnPush_3.
        for( uint i = 0; i < 16; i++ )
            CAM_SELECT[i+1].OnDigitalPush.Add( new InputChangeHandlerWrapper( CAM_SELECT_OnPush_3, false ) );
            
        _SplusNVRAM.PopulateCustomAttributeList( true );
        
        NVRAM = _SplusNVRAM;
        
    }
    
    public override void LogosSimplSharpInitialize()
    {
        
        
    }
    
    public UserModuleClass_CAM_FEEDBACK_V3 ( string InstanceName, string ReferenceID, CrestronStringEncoding nEncodingType ) : base( InstanceName, ReferenceID, nEncodingType ) {}
    
    
    
    /// <summary>
    /// Returns 1 for null and 0 otherwise, giving an integer result in place of a bool.
    /// </summary>
    public int IsNull ( object obj )
    {
        return (obj == null) ? 1 : 0;
    }
    
    
    /// <summary>
    /// Wraps CEvent so that Reset, Set and Wait report 1 or 0 instead of true or false.
    /// </summary>
    public class __CEvent__ : CEvent
    {
        public __CEvent__() {}
        public new void Close() { base.Close(); }
        public new int Reset() { return base.Reset() ? 1 : 0; }
        public new int Set() { return base.Set() ? 1 : 0; } 
        public new int Wait( int timeOutInMs ) { return base.Wait( timeOutInMs) ? 1 : 0; }
    }
    /// <summary>
    /// Wraps CMutex so that WaitForMutex reports 1 or 0 instead of true or false.
    /// </summary>
    public class __CMutex__ : CMutex
    {
        public __CMutex__() {}
        public new void Close() { base.Close(); }
        public new void ReleaseMutex() { base.ReleaseMutex(); }
        public new int WaitForMutex() { return base.WaitForMutex() ? 1 : 0; }
    }
}
}
