/*
 * Tracks which grouping of 16 cameras is selected and drives lamp outputs for 16 cameras and 9
 * zones. A push on DIV_4 or DIV_8 steps a counter through the quarters or halves of the camera
 * set. A push on DIV_16 selects all cameras, and a push on one CAM_SELECT input selects that
 * camera alone. Each push handler zeroes the other modes' counters, updates its own, may send
 * short pulses on the PULSE outputs, and then calls UPDATEFEEDBACK, which repaints every ZONE and
 * CAMERAS output from the counters. The counters and CAM are instance fields shared by all
 * handlers, and LogosSplusInitialize must run before any event so that the signals exist and the
 * handlers are attached.
 */
using System;
using Crestron.Logos.SplusLibrary;
using Crestron.Logos.SplusObjects;
using Crestron.SimplSharp;

namespace UserModule_CAM_FEEDBACK
{
    /// <summary>
    /// S+ module object that keeps its selection state in the private fields below and reacts only
    /// to push (rising) events on its inputs.
    /// </summary>
    public class UserModuleClass_CAM_FEEDBACK : SplusObject
    {
        static CCriticalSection g_criticalSection = new CCriticalSection();
        
        /// <summary>
        /// Signal numbers for the inputs. CAM_SELECT is the base of a 16-wide array, so its members
        /// take numbers 4 through 19.
        /// </summary>
        const uint DIV_4__DigitalInput__ = 0;
        const uint DIV_8__DigitalInput__ = 1;
        const uint DIV_16__DigitalInput__ = 2;
        const uint ENABLE_32__DigitalInput__ = 3;
        const uint CAM_SELECT__DigitalInput__ = 4;
        /// <summary>
        /// Signal numbers for the single outputs. The arrays that follow are laid out after these.
        /// </summary>
        const uint PULSE_DIV_4__DigitalOutput__ = 0;
        const uint PULSE_DIV_16__DigitalOutput__ = 1;
        const uint PULSE_DIV_32__DigitalOutput__ = 2;
        /// <summary>
        /// ZONE is nine wide, so it occupies signal numbers 3 through 11.
        /// </summary>
        const uint ZONE__DigitalOutput__ = 3;
        /// <summary>
        /// CAMERAS starts right after ZONE's last number (3 + 9 = 12) and runs through 27. Changing
        /// the ZONE width means moving this base as well.
        /// </summary>
        const uint CAMERAS__DigitalOutput__ = 12;
        
        Crestron.Logos.SplusObjects.DigitalInput DIV_4;
        Crestron.Logos.SplusObjects.DigitalInput DIV_8;
        Crestron.Logos.SplusObjects.DigitalInput DIV_16;
        Crestron.Logos.SplusObjects.DigitalInput ENABLE_32;
        /// <summary>
        /// Sixteen inputs indexed 1..16, as filled in LogosSplusInitialize. A push on member k
        /// makes camera k the only lit camera.
        /// </summary>
        InOutArray<Crestron.Logos.SplusObjects.DigitalInput> CAM_SELECT;
        Crestron.Logos.SplusObjects.DigitalOutput PULSE_DIV_4;
        Crestron.Logos.SplusObjects.DigitalOutput PULSE_DIV_16;
        Crestron.Logos.SplusObjects.DigitalOutput PULSE_DIV_32;
        /// <summary>
        /// Nine zone lamp outputs, indexed 1..9.
        /// </summary>
        InOutArray<Crestron.Logos.SplusObjects.DigitalOutput> ZONE;
        /// <summary>
        /// Sixteen camera lamp outputs, indexed 1..16, one per camera number used in
        /// UPDATEFEEDBACK.
        /// </summary>
        InOutArray<Crestron.Logos.SplusObjects.DigitalOutput> CAMERAS;
        
        /// <summary>
        /// Recomputes every lamp output from DIV_16_STATE, DIV_8_STATE, DIV_4_STATE and CAM. The
        /// checks run DIV_16 first, then DIV_8, then DIV_4, then single camera. Each push handler
        /// zeroes the other counters, so at most one counter is nonzero and the check order does
        /// not change the result.
        /// </summary>
        void UPDATEFEEDBACK (  SplusExecutionContext __context__ ) 
            { 
            ushort N = 0;
            
            __context__.SourceCodeLine = 145;
            // Start with all lamps off so that only the group chosen below stays lit. Without
            // this, lamps from the previous selection would stay on alongside the new ones.
            Functions.SetArray( ZONE , 0 ) ; 
            __context__.SourceCodeLine = 146;
            Functions.SetArray( CAMERAS , 0 ) ; 
            __context__.SourceCodeLine = 149;
            // Whole-set mode lights every zone and every camera lamp.
            if ( Functions.TestForTrue  ( ( DIV_16_STATE)  ) ) 
                {
                __context__.SourceCodeLine = 151;
                Functions.SetArray( ZONE , 1 ) ; 
                __context__.SourceCodeLine = 152;
                Functions.SetArray( CAMERAS , 1 ) ; 
                }
            
            else 
                {
                __context__.SourceCodeLine = 154;
                // Half mode. The DIV_8 handler only ever stores 1 or 2 here, so one of the two
                // branches below always applies.
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt( DIV_8_STATE > 0 ))  ) ) 
                    { 
                    __context__.SourceCodeLine = 156;
                    // The counter is copied once and compared against each case value in turn,
                    // acting as a switch statement.
                    short __SPLS_TMPVAR__SWTCH_1__ = ((short)DIV_8_STATE);
                    
                        { 
                        // First half: cameras 1-8 with zones 6-9.
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt (__SPLS_TMPVAR__SWTCH_1__ == 1))  ) ) 
                            { 
                            __context__.SourceCodeLine = 160;
                            ushort __FN_FORSTART_VAL__1 = (ushort) (1);
                            ushort __FN_FOREND_VAL__1 = (ushort)(8);
                            int __FN_FORSTEP_VAL__1 = (int)((1));
                            // Loop with start 1, end 8 and step +1, so N takes 1 through 8. Every
                            // range loop below follows the same pattern with its own bounds.
                            for ( N  = __FN_FORSTART_VAL__1; (__FN_FORSTEP_VAL__1 > 0)  ? ( (N >= __FN_FORSTART_VAL__1) && (N <= __FN_FOREND_VAL__1) ) : ( (N <= __FN_FORSTART_VAL__1) && (N >= __FN_FOREND_VAL__1) ) ; N  += (ushort)__FN_FORSTEP_VAL__1) 
                                { 
                                __context__.SourceCodeLine = 162;
                                CAMERAS [ N]  .Value = (ushort) (1) ; 
                                __context__.SourceCodeLine = 160;
                                }
                                
                            __context__.SourceCodeLine = 164;
                            ushort __FN_FORSTART_VAL__2 = (ushort) (6);
                            ushort __FN_FOREND_VAL__2 = (ushort)(9);
                            int __FN_FORSTEP_VAL__2 = (int)((1));
                            for ( N  = __FN_FORSTART_VAL__2; (__FN_FORSTEP_VAL__2 > 0)  ? ( (N >= __FN_FORSTART_VAL__2) && (N <= __FN_FOREND_VAL__2) ) : ( (N <= __FN_FORSTART_VAL__2) && (N >= __FN_FOREND_VAL__2) ) ; N  += (ushort)__FN_FORSTEP_VAL__2) 
                                { 
                                __context__.SourceCodeLine = 166;
                                ZONE [ N]  .Value = (ushort) (1) ; 
                                __context__.SourceCodeLine = 164;
                                }
                                
                            __context__.SourceCodeLine = 168;
                            } 
                        
                        else 
                            {
                            __context__.SourceCodeLine = 170;
                            // Second half: cameras 9-16 with zones 1-4.
                            if ( Functions.TestForTrue  ( ( Functions.BoolToInt (__SPLS_TMPVAR__SWTCH_1__ == 2))  ) ) 
                                { 
                                __context__.SourceCodeLine = 172;
                                ushort __FN_FORSTART_VAL__3 = (ushort) (9);
                                ushort __FN_FOREND_VAL__3 = (ushort)(16);
                                int __FN_FORSTEP_VAL__3 = (int)((1));
                                for ( N  = __FN_FORSTART_VAL__3; (__FN_FORSTEP_VAL__3 > 0)  ? ( (N >= __FN_FORSTART_VAL__3) && (N <= __FN_FOREND_VAL__3) ) : ( (N <= __FN_FORSTART_VAL__3) && (N >= __FN_FOREND_VAL__3) ) ; N  += (ushort)__FN_FORSTEP_VAL__3) 
                                    { 
                                    __context__.SourceCodeLine = 174;
                                    CAMERAS [ N]  .Value = (ushort) (1) ; 
                                    __context__.SourceCodeLine = 172;
                                    }
                                    
                                __context__.SourceCodeLine = 176;
                                ushort __FN_FORSTART_VAL__4 = (ushort) (1);
                                ushort __FN_FOREND_VAL__4 = (ushort)(4);
                                int __FN_FORSTEP_VAL__4 = (int)((1));
                                for ( N  = __FN_FORSTART_VAL__4; (__FN_FORSTEP_VAL__4 > 0)  ? ( (N >= __FN_FORSTART_VAL__4) && (N <= __FN_FOREND_VAL__4) ) : ( (N <= __FN_FORSTART_VAL__4) && (N >= __FN_FOREND_VAL__4) ) ; N  += (ushort)__FN_FORSTEP_VAL__4) 
                                    { 
                                    __context__.SourceCodeLine = 178;
                                    ZONE [ N]  .Value = (ushort) (1) ; 
                                    __context__.SourceCodeLine = 176;
                                    }
                                    
                                __context__.SourceCodeLine = 180;
                                } 
                            
                            }
                            
                        }
                        
                    } 
                
                else 
                    {
                    __context__.SourceCodeLine = 185;
                    // Quarter mode. DIV_4_STATE cycles 1 to 4, and each value picks four cameras
                    // and a set of zones.
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt( DIV_4_STATE > 0 ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 187;
                        short __SPLS_TMPVAR__SWTCH_2__ = ((short)DIV_4_STATE);
                        
                            { 
                            // Quarter 1: cameras 1-4 with zones 8 and 9.
                            if ( Functions.TestForTrue  ( ( Functions.BoolToInt (__SPLS_TMPVAR__SWTCH_2__ == 1))  ) ) 
                                { 
                                __context__.SourceCodeLine = 191;
                                ushort __FN_FORSTART_VAL__5 = (ushort) (1);
                                ushort __FN_FOREND_VAL__5 = (ushort)(4);
                                int __FN_FORSTEP_VAL__5 = (int)((1));
                                for ( N  = __FN_FORSTART_VAL__5; (__FN_FORSTEP_VAL__5 > 0)  ? ( (N >= __FN_FORSTART_VAL__5) && (N <= __FN_FOREND_VAL__5) ) : ( (N <= __FN_FORSTART_VAL__5) && (N >= __FN_FOREND_VAL__5) ) ; N  += (ushort)__FN_FORSTEP_VAL__5) 
                                    { 
                                    __context__.SourceCodeLine = 193;
                                    CAMERAS [ N]  .Value = (ushort) (1) ; 
                                    __context__.SourceCodeLine = 191;
                                    }
                                    
                                __context__.SourceCodeLine = 195;
                                ushort __FN_FORSTART_VAL__6 = (ushort) (8);
                                ushort __FN_FOREND_VAL__6 = (ushort)(9);
                                int __FN_FORSTEP_VAL__6 = (int)((1));
                                for ( N  = __FN_FORSTART_VAL__6; (__FN_FORSTEP_VAL__6 > 0)  ? ( (N >= __FN_FORSTART_VAL__6) && (N <= __FN_FOREND_VAL__6) ) : ( (N <= __FN_FORSTART_VAL__6) && (N >= __FN_FOREND_VAL__6) ) ; N  += (ushort)__FN_FORSTEP_VAL__6) 
                                    { 
                                    __context__.SourceCodeLine = 197;
                                    ZONE [ N]  .Value = (ushort) (1) ; 
                                    __context__.SourceCodeLine = 195;
                                    }
                                    
                                __context__.SourceCodeLine = 199;
                                } 
                            
                            else 
                                {
                                __context__.SourceCodeLine = 201;
                                // Quarter 2: cameras 5-8 with zones 6 and 7.
                                if ( Functions.TestForTrue  ( ( Functions.BoolToInt (__SPLS_TMPVAR__SWTCH_2__ == 2))  ) ) 
                                    { 
                                    __context__.SourceCodeLine = 203;
                                    ushort __FN_FORSTART_VAL__7 = (ushort) (5);
                                    ushort __FN_FOREND_VAL__7 = (ushort)(8);
                                    int __FN_FORSTEP_VAL__7 = (int)((1));
                                    for ( N  = __FN_FORSTART_VAL__7; (__FN_FORSTEP_VAL__7 > 0)  ? ( (N >= __FN_FORSTART_VAL__7) && (N <= __FN_FOREND_VAL__7) ) : ( (N <= __FN_FORSTART_VAL__7) && (N >= __FN_FOREND_VAL__7) ) ; N  += (ushort)__FN_FORSTEP_VAL__7) 
                                        { 
                                        __context__.SourceCodeLine = 205;
                                        CAMERAS [ N]  .Value = (ushort) (1) ; 
                                        __context__.SourceCodeLine = 203;
                                        }
                                        
                                    __context__.SourceCodeLine = 207;
                                    ushort __FN_FORSTART_VAL__8 = (ushort) (6);
                                    ushort __FN_FOREND_VAL__8 = (ushort)(7);
                                    int __FN_FORSTEP_VAL__8 = (int)((1));
                                    for ( N  = __FN_FORSTART_VAL__8; (__FN_FORSTEP_VAL__8 > 0)  ? ( (N >= __FN_FORSTART_VAL__8) && (N <= __FN_FOREND_VAL__8) ) : ( (N <= __FN_FORSTART_VAL__8) && (N >= __FN_FOREND_VAL__8) ) ; N  += (ushort)__FN_FORSTEP_VAL__8) 
                                        { 
                                        __context__.SourceCodeLine = 209;
                                        ZONE [ N]  .Value = (ushort) (1) ; 
                                        __context__.SourceCodeLine = 207;
                                        }
                                        
                                    __context__.SourceCodeLine = 211;
                                    } 
                                
                                else 
                                    {
                                    __context__.SourceCodeLine = 213;
                                    // Quarter 3: cameras 9-12 with zones 2-4.
                                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt (__SPLS_TMPVAR__SWTCH_2__ == 3))  ) ) 
                                        { 
                                        __context__.SourceCodeLine = 215;
                                        ushort __FN_FORSTART_VAL__9 = (ushort) (9);
                                        ushort __FN_FOREND_VAL__9 = (ushort)(12);
                                        int __FN_FORSTEP_VAL__9 = (int)((1));
                                        for ( N  = __FN_FORSTART_VAL__9; (__FN_FORSTEP_VAL__9 > 0)  ? ( (N >= __FN_FORSTART_VAL__9) && (N <= __FN_FOREND_VAL__9) ) : ( (N <= __FN_FORSTART_VAL__9) && (N >= __FN_FOREND_VAL__9) ) ; N  += (ushort)__FN_FORSTEP_VAL__9) 
                                            { 
                                            __context__.SourceCodeLine = 217;
                                            CAMERAS [ N]  .Value = (ushort) (1) ; 
                                            __context__.SourceCodeLine = 215;
                                            }
                                            
                                        __context__.SourceCodeLine = 219;
                                        ushort __FN_FORSTART_VAL__10 = (ushort) (2);
                                        ushort __FN_FOREND_VAL__10 = (ushort)(4);
                                        int __FN_FORSTEP_VAL__10 = (int)((1));
                                        for ( N  = __FN_FORSTART_VAL__10; (__FN_FORSTEP_VAL__10 > 0)  ? ( (N >= __FN_FORSTART_VAL__10) && (N <= __FN_FOREND_VAL__10) ) : ( (N <= __FN_FORSTART_VAL__10) && (N >= __FN_FOREND_VAL__10) ) ; N  += (ushort)__FN_FORSTEP_VAL__10) 
                                            { 
                                            __context__.SourceCodeLine = 221;
                                            ZONE [ N]  .Value = (ushort) (1) ; 
                                            __context__.SourceCodeLine = 219;
                                            }
                                            
                                        __context__.SourceCodeLine = 223;
                                        } 
                                    
                                    else 
                                        {
                                        __context__.SourceCodeLine = 225;
                                        // Quarter 4: cameras 13-16 with only zone 1.
                                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt (__SPLS_TMPVAR__SWTCH_2__ == 4))  ) ) 
                                            { 
                                            __context__.SourceCodeLine = 227;
                                            ushort __FN_FORSTART_VAL__11 = (ushort) (13);
                                            ushort __FN_FOREND_VAL__11 = (ushort)(16);
                                            int __FN_FORSTEP_VAL__11 = (int)((1));
                                            for ( N  = __FN_FORSTART_VAL__11; (__FN_FORSTEP_VAL__11 > 0)  ? ( (N >= __FN_FORSTART_VAL__11) && (N <= __FN_FOREND_VAL__11) ) : ( (N <= __FN_FORSTART_VAL__11) && (N >= __FN_FOREND_VAL__11) ) ; N  += (ushort)__FN_FORSTEP_VAL__11) 
                                                { 
                                                __context__.SourceCodeLine = 229;
                                                CAMERAS [ N]  .Value = (ushort) (1) ; 
                                                __context__.SourceCodeLine = 227;
                                                }
                                                
                                            __context__.SourceCodeLine = 231;
                                            ZONE [ 1]  .Value = (ushort) (1) ; 
                                            } 
                                        
                                        }
                                        
                                    }
                                    
                                }
                                
                            }
                            
                        } 
                    
                    else 
                        {
                        // No group mode is active, which is the state after a CAM_SELECT push. No
                        // zone lamp is set in this branch, so all zones stay off.
                        __context__.SourceCodeLine = 242;
                        ushort __FN_FORSTART_VAL__12 = (ushort) (1);
                        ushort __FN_FOREND_VAL__12 = (ushort)(16);
                        int __FN_FORSTEP_VAL__12 = (int)((1));
                        for ( N  = __FN_FORSTART_VAL__12; (__FN_FORSTEP_VAL__12 > 0)  ? ( (N >= __FN_FORSTART_VAL__12) && (N <= __FN_FOREND_VAL__12) ) : ( (N <= __FN_FORSTART_VAL__12) && (N >= __FN_FOREND_VAL__12) ) ; N  += (ushort)__FN_FORSTEP_VAL__12) 
                            { 
                            __context__.SourceCodeLine = 244;
                            // The index is CAM rather than N, so all 16 passes write the same
                            // output and only camera CAM ends up lit. For example, after a push on
                            // CAM_SELECT[5], only CAMERAS[5] is on.
                            CAMERAS [ CAM]  .Value = (ushort) (1) ; 
                            __context__.SourceCodeLine = 242;
                            }
                            
                        }
                        
                    }
                    
                }
                
            
            }
            
        /// <summary>
        /// Mode counters, where 0 means the mode is inactive. DIV_4_STATE ranges 0..4, DIV_8_STATE
        /// 0..2 and DIV_16_STATE 0 or 1. All start at 0.
        /// </summary>
        private ushort DIV_4_STATE = 0;
        private ushort DIV_8_STATE = 0;
        private ushort DIV_16_STATE = 0;
        /// <summary>
        /// One-based position of the last pushed CAM_SELECT input. It is only read when all three
        /// counters are 0.
        /// </summary>
        private ushort CAM = 0;
        /// <summary>
        /// Steps the quarter counter 0→1→2→3→4→1. For example, from 0, four pushes give quarters 1,
        /// 2, 3 and 4 (cameras 13-16), and a fifth push wraps to quarter 1 (cameras 1-4). Zeroing
        /// the other two counters first leaves quarter mode as the only active mode.
        /// </summary>
        object DIV_4_OnPush_0 ( Object __EventInfo__ )
        
            { 
            SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                
                __context__.SourceCodeLine = 287;
                DIV_16_STATE = (ushort) (0) ; 
                __context__.SourceCodeLine = 289;
                DIV_8_STATE = (ushort) (0) ; 
                __context__.SourceCodeLine = 291;
                // Wrap from quarter 4 back to 1. Only this wrap, not the ordinary steps, may be
                // preceded by a PULSE_DIV_32 pulse.
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt( DIV_4_STATE == 4 ))  ) ) 
                    { 
                    __context__.SourceCodeLine = 293;
                    // With ENABLE_32 high, the sequence is a PULSE_DIV_32 pulse, a wait, then the
                    // usual PULSE_DIV_4 pulse. ENABLE_32 is read at push time and has no handler
                    // of its own.
                    if ( Functions.TestForTrue  ( ( ENABLE_32  .Value)  ) ) 
                        { 
                        __context__.SourceCodeLine = 295;
                        Functions.Pulse ( 10, PULSE_DIV_32 ) ; 
                        __context__.SourceCodeLine = 297;
                        // The wait count is ten times the pulse count, so the second pulse starts
                        // well after the first has ended. The counter and lamps are only updated
                        // after this wait.
                        Functions.Delay (  (int) ( 100 ) ) ; 
                        __context__.SourceCodeLine = 298;
                        Functions.Pulse ( 10, PULSE_DIV_4 ) ; 
                        } 
                    
                    else 
                        {
                        __context__.SourceCodeLine = 303;
                        Functions.Pulse ( 10, PULSE_DIV_4 ) ; 
                        }
                        
                    __context__.SourceCodeLine = 310;
                    DIV_4_STATE = (ushort) (1) ; 
                    } 
                
                else 
                    {
                    __context__.SourceCodeLine = 314;
                    // Normal step: the counter goes up before the pulse. From the inactive state
                    // 0, the first push lands on quarter 1 and still sends a PULSE_DIV_4 pulse.
                    DIV_4_STATE = (ushort) ((DIV_4_STATE + 1)) ; 
                    __context__.SourceCodeLine = 315;
                    Functions.Pulse ( 10, PULSE_DIV_4 ) ; 
                    }
                    
                __context__.SourceCodeLine = 318;
                // Repaint the lamps from the counters as they now stand.
                UPDATEFEEDBACK (  __context__  ) ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this;
            
        }
        
    /// <summary>
    /// Steps the half counter 0→1→2→1→2. Unlike the other group handlers, it sends no pulse, so
    /// only the lamp feedback changes. For example, with DIV_4_STATE at 3, a DIV_8 push clears it
    /// and shows half 1 (cameras 1-8, zones 6-9).
    /// </summary>
    object DIV_8_OnPush_1 ( Object __EventInfo__ )
    
        { 
        SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            __context__.SourceCodeLine = 325;
            DIV_16_STATE = (ushort) (0) ; 
            __context__.SourceCodeLine = 327;
            DIV_4_STATE = (ushort) (0) ; 
            __context__.SourceCodeLine = 329;
            // Wrap after the second half. From 0 or 1, the else branch counts up instead.
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt( DIV_8_STATE == 2 ))  ) ) 
                { 
                __context__.SourceCodeLine = 331;
                DIV_8_STATE = (ushort) (1) ; 
                } 
            
            else 
                {
                __context__.SourceCodeLine = 334;
                DIV_8_STATE = (ushort) ((DIV_8_STATE + 1)) ; 
                }
                
            __context__.SourceCodeLine = 336;
            UPDATEFEEDBACK (  __context__  ) ; 
            
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
        
    }
    
/// <summary>
/// Selects the whole set. It does not toggle: repeated pushes keep DIV_16_STATE at 1 but send the
/// pulses again each time.
/// </summary>
object DIV_16_OnPush_2 ( Object __EventInfo__ )

    { 
    SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        
        __context__.SourceCodeLine = 341;
        // Same pulse sequence as the DIV_4 wrap, with an optional PULSE_DIV_32, the wait, and then
        // PULSE_DIV_16. The counters are changed after this block, so with ENABLE_32 high the
        // lamps change only after the wait.
        if ( Functions.TestForTrue  ( ( ENABLE_32  .Value)  ) ) 
            { 
            __context__.SourceCodeLine = 343;
            Functions.Pulse ( 10, PULSE_DIV_32 ) ; 
            __context__.SourceCodeLine = 345;
            Functions.Delay (  (int) ( 100 ) ) ; 
            __context__.SourceCodeLine = 346;
            Functions.Pulse ( 10, PULSE_DIV_16 ) ; 
            } 
        
        else 
            {
            __context__.SourceCodeLine = 350;
            Functions.Pulse ( 10, PULSE_DIV_16 ) ; 
            }
            
        __context__.SourceCodeLine = 356;
        // Clearing the other counters here keeps the rule that only one mode is active, even
        // though DIV_16 is checked first in UPDATEFEEDBACK.
        DIV_4_STATE = (ushort) (0) ; 
        __context__.SourceCodeLine = 357;
        DIV_8_STATE = (ushort) (0) ; 
        __context__.SourceCodeLine = 358;
        DIV_16_STATE = (ushort) (1) ; 
        __context__.SourceCodeLine = 359;
        UPDATEFEEDBACK (  __context__  ) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}
    
/// <summary>
/// Leaves every group mode and shows only the pushed camera. No pulse is sent.
/// </summary>
object CAM_SELECT_OnPush_3 ( Object __EventInfo__ )

    { 
    SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        
        __context__.SourceCodeLine = 364;
        DIV_4_STATE = (ushort) (0) ; 
        __context__.SourceCodeLine = 365;
        DIV_8_STATE = (ushort) (0) ; 
        __context__.SourceCodeLine = 366;
        DIV_16_STATE = (ushort) (0) ; 
        __context__.SourceCodeLine = 368;
        // All 16 CAM_SELECT members share this handler, so the member that raised the event is
        // found from the event itself as a 1-based position (1-16).
        CAM = (ushort) (Functions.GetLastModifiedArrayIndex( __SignalEventArg__ )) ; 
        __context__.SourceCodeLine = 370;
        UPDATEFEEDBACK (  __context__  ) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}
    
    /// <summary>
    /// Creates every signal, registers it under its signal number and attaches the push handlers.
    /// Arrays are filled from index 1 (i+1) to match the 1-based indices used in UPDATEFEEDBACK and
    /// by CAM.
    /// </summary>
    public override void LogosSplusInitialize()
    {
        SocketInfo __socketinfo__ = new SocketInfo( 1, this );
        InitialParametersClass.ResolveHostName = __socketinfo__.ResolveHostName;
        _SplusNVRAM = new SplusNVRAM( this );
        
        
        DIV_4 = new Crestron.Logos.SplusObjects.DigitalInput( DIV_4__DigitalInput__, this );
        m_DigitalInputList.Add( DIV_4__DigitalInput__, DIV_4 );
        
        DIV_8 = new Crestron.Logos.SplusObjects.DigitalInput( DIV_8__DigitalInput__, this );
        m_DigitalInputList.Add( DIV_8__DigitalInput__, DIV_8 );
        
        DIV_16 = new Crestron.Logos.SplusObjects.DigitalInput( DIV_16__DigitalInput__, this );
        m_DigitalInputList.Add( DIV_16__DigitalInput__, DIV_16 );
        
        ENABLE_32 = new Crestron.Logos.SplusObjects.DigitalInput( ENABLE_32__DigitalInput__, this );
        m_DigitalInputList.Add( ENABLE_32__DigitalInput__, ENABLE_32 );
        
        CAM_SELECT = new InOutArray<DigitalInput>( 16, this );
        for( uint i = 0; i < 16; i++ )
        {
            // Member i+1 gets signal number 4+i. This constructor also receives the array base,
            // unlike the output array members.
            CAM_SELECT[i+1] = new Crestron.Logos.SplusObjects.DigitalInput( CAM_SELECT__DigitalInput__ + i, CAM_SELECT__DigitalInput__, this );
            m_DigitalInputList.Add( CAM_SELECT__DigitalInput__ + i, CAM_SELECT[i+1] );
        }
        
        PULSE_DIV_4 = new Crestron.Logos.SplusObjects.DigitalOutput( PULSE_DIV_4__DigitalOutput__, this );
        m_DigitalOutputList.Add( PULSE_DIV_4__DigitalOutput__, PULSE_DIV_4 );
        
        PULSE_DIV_16 = new Crestron.Logos.SplusObjects.DigitalOutput( PULSE_DIV_16__DigitalOutput__, this );
        m_DigitalOutputList.Add( PULSE_DIV_16__DigitalOutput__, PULSE_DIV_16 );
        
        PULSE_DIV_32 = new Crestron.Logos.SplusObjects.DigitalOutput( PULSE_DIV_32__DigitalOutput__, this );
        m_DigitalOutputList.Add( PULSE_DIV_32__DigitalOutput__, PULSE_DIV_32 );
        
        // Nine zone outputs take signal numbers 3 through 11.
        ZONE = new InOutArray<DigitalOutput>( 9, this );
        for( uint i = 0; i < 9; i++ )
        {
            ZONE[i+1] = new Crestron.Logos.SplusObjects.DigitalOutput( ZONE__DigitalOutput__ + i, this );
            m_DigitalOutputList.Add( ZONE__DigitalOutput__ + i, ZONE[i+1] );
        }
        
        // Sixteen camera outputs take signal numbers 12 through 27.
        CAMERAS = new InOutArray<DigitalOutput>( 16, this );
        for( uint i = 0; i < 16; i++ )
        {
            CAMERAS[i+1] = new Crestron.Logos.SplusObjects.DigitalOutput( CAMERAS__DigitalOutput__ + i, this );
            m_DigitalOutputList.Add( CAMERAS__DigitalOutput__ + i, CAMERAS[i+1] );
        }
        
        
        // Handlers are attached only to push events, so releasing an input does nothing. ENABLE_32
        // gets no handler and is only read inside the pulse sequences.
        DIV_4.OnDigitalPush.Add( new InputChangeHandlerWrapper( DIV_4_OnPush_0, false ) );
        DIV_8.OnDigitalPush.Add( new InputChangeHandlerWrapper( DIV_8_OnPush_1, false ) );
        DIV_16.OnDigitalPush.Add( new InputChangeHandlerWrapper( DIV_16_OnPush_2, false ) );
        // One shared handler for all 16 members, which tells them apart by array position.
        for( uint i = 0; i < 16; i++ )
            CAM_SELECT[i+1].OnDigitalPush.Add( new InputChangeHandlerWrapper( CAM_SELECT_OnPush_3, false ) );
        
        // The SplusNVRAM structure declares no members of its own.
        _SplusNVRAM.PopulateCustomAttributeList( true );
        
        NVRAM = _SplusNVRAM;
        
    }
    
    /// <summary>
    /// Nothing to set up at this stage.
    /// </summary>
    public override void LogosSimplSharpInitialize()
    {
        
        
    }
    
    /// <summary>
    /// Only forwards to the base class. The signals are created later, in LogosSplusInitialize.
    /// </summary>
    public UserModuleClass_CAM_FEEDBACK ( string InstanceName, string ReferenceID, Crestron.Logos.SplusObjects.CrestronStringEncoding nEncodingType ) : base( InstanceName, ReferenceID, nEncodingType ) {}
    
    
    /// <summary>
    /// Returns 1 for null and 0 otherwise, giving an integer truth value rather than a bool.
    /// </summary>
    public int IsNull( object obj ){ return (obj == null) ? 1 : 0; }
    
    
    /// <summary>
    /// Created in LogosSplusInitialize and also assigned to NVRAM there.
    /// </summary>
    SplusNVRAM _SplusNVRAM = null;
    
    [SplusStructAttribute(-1, true, false)]
    public class SplusNVRAM : SplusStructureBase
    {
    
        public SplusNVRAM( SplusObject __caller__ ) : base( __caller__ ) {}
        
        
    }
    
     /// <summary>
     /// Wraps CEvent so that Reset, Set and Wait return 1 for true and 0 for false instead of bool.
     /// </summary>
     public class __CEvent__ : CEvent
    {
        public __CEvent__() {}
        public void Close() { base.Close(); }
        public new int Reset() { return base.Reset() ? 1 : 0; }
        public new int Set() { return base.Set() ? 1 : 0; }
        public new int Wait( int timeOutInMs ) { return base.Wait( timeOutInMs ) ? 1 : 0; }
    } 
    
     /// <summary>
     /// Wraps CMutex the same way, turning the bool from WaitForMutex into 1 or 0.
     /// </summary>
     public class __CMutex__ : CMutex
    {
        public __CMutex__() {}
         public void Close() { base.Close(); }
         public void ReleaseMutex() { base.ReleaseMutex(); }
         public new int WaitForMutex() { return base.WaitForMutex() ? 1 : 0; }
    }
    
}

}
