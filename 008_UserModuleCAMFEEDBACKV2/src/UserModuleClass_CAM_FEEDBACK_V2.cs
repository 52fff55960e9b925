/*
 * Turns button pushes into camera and zone feedback lights, with a 4-way mode that cycles through
 * four groups of four cameras, an 8-way mode that toggles between two halves, a 16-way mode that
 * lights everything, and a single-camera mode picked from 16 select inputs. Each push handler
 * zeroes the other mode states, so after any push at most one of DIV_4_STATE, DIV_8_STATE and
 * DIV_16_STATE is nonzero. Every handler then calls UPDATEFEEDBACK, which rebuilds the ZONE and
 * CAMERAS outputs from those states, falling back to CAM when all three are zero. The DIV_4 and
 * DIV_16 handlers also send counted pulses on PULSE_DIV_4 and PULSE_DIV_16. They record how many
 * steps they have sent in DIV_4_NVR_STATE and DIV_16_NVR_STATE, which FunctionMain zeroes at
 * start-up.
 */
using System;
using Crestron.SimplSharp;
using Crestron.Logos.SplusLibrary;
using Crestron.Logos.SplusObjects;

namespace UserModule_CAM_FEEDBACK_V2
{
    /// <summary>
    /// Holds the signal objects, the mode states and the push handlers for one module instance;
    /// LogosSplusInitialize must run before any handler can fire, because it builds the signals and
    /// attaches the handlers.
    /// </summary>
    public class UserModuleClass_CAM_FEEDBACK_V2 : Crestron.Logos.SplusObjects.SplusObject
    {
        
        /// <summary>
        /// Input slot numbers used as keys in m_DigitalInputList; CAM_SELECT starts at 4 and its 16
        /// elements take slots 4 through 19.
        /// </summary>
        private const uint DIV_4__DigitalInput__ = 0;
        private const uint DIV_8__DigitalInput__ = 1;
        private const uint DIV_16__DigitalInput__ = 2;
        private const uint ENABLE_32__DigitalInput__ = 3;
        private const uint CAM_SELECT__DigitalInput__ = 4;
        /// <summary>
        /// Output slot numbers; ZONE takes the 9 slots 3 through 11, so CAMERAS begins right after
        /// at 12 and runs through 27.
        /// </summary>
        private const uint PULSE_DIV_4__DigitalOutput__ = 0;
        private const uint PULSE_DIV_16__DigitalOutput__ = 1;
        private const uint PULSE_DIV_32__DigitalOutput__ = 2;
        private const uint ZONE__DigitalOutput__ = 3;
        private const uint CAMERAS__DigitalOutput__ = 12;
        private Crestron.Logos.SplusObjects.DigitalInput DIV_4;
        private Crestron.Logos.SplusObjects.DigitalInput DIV_8;
        private Crestron.Logos.SplusObjects.DigitalInput DIV_16;
        private Crestron.Logos.SplusObjects.DigitalInput ENABLE_32;
        private Crestron.Logos.SplusObjects.InOutArray<Crestron.Logos.SplusObjects.DigitalInput> CAM_SELECT;
        private Crestron.Logos.SplusObjects.DigitalOutput PULSE_DIV_4;
        private Crestron.Logos.SplusObjects.DigitalOutput PULSE_DIV_16;
        private Crestron.Logos.SplusObjects.DigitalOutput PULSE_DIV_32;
        private Crestron.Logos.SplusObjects.InOutArray<Crestron.Logos.SplusObjects.DigitalOutput> ZONE;
        private Crestron.Logos.SplusObjects.InOutArray<Crestron.Logos.SplusObjects.DigitalOutput> CAMERAS;
        /// <summary>
        /// Current 4-way group, from 1 to 4, or 0 when another mode is active; the DIV_4 handler
        /// keeps it either 0 or equal to DIV_4_NVR_STATE.
        /// </summary>
        private ushort DIV_4_STATE;
        /// <summary>
        /// Current 8-way half, 1 or 2, or 0 when another mode is active; UPDATEFEEDBACK lights
        /// nothing for this mode on any other value.
        /// </summary>
        private ushort DIV_8_STATE;
        /// <summary>
        /// Set to 1 only by the DIV_16 handler and zeroed by every other handler; any nonzero value
        /// makes UPDATEFEEDBACK light all outputs.
        /// </summary>
        private ushort DIV_16_STATE;
        /// <summary>
        /// 1-based index of the last pushed CAM_SELECT input; it is kept when the other modes take
        /// over, so UPDATEFEEDBACK uses it again only after a new CAM_SELECT push clears them.
        /// </summary>
        private ushort CAM;
        /// <summary>
        /// Count of 4-way steps sent on PULSE_DIV_4, from 0 to 4, wrapping back to 1; unlike
        /// DIV_4_STATE it is not cleared when another mode is chosen.
        /// </summary>
        private ushort DIV_4_NVR_STATE;
        /// <summary>
        /// Alternates between 0 and 1 on each DIV_16 push, and selects whether that push sends one
        /// pulse or two.
        /// </summary>
        private ushort DIV_16_NVR_STATE;
        /// <summary>
        /// The structure declares no members of its own, so the module registers an empty set of
        /// NVRAM fields; the two NVR_STATE counters are ordinary fields of the class.
        /// </summary>
        [SplusStructAttribute(-1, true, false)]
        public class SplusNVRAM : SplusStructureBase
        {
        
            public SplusNVRAM( SplusObject __caller__ ) : base( __caller__ ) {}
            
            
        }
        
        private UserModuleClass_CAM_FEEDBACK_V2.SplusNVRAM _SplusNVRAM = null;
        
        /// <summary>
        /// Rebuilds all feedback from scratch by clearing every ZONE and CAMERAS output and then
        /// lighting only those the active mode calls for. The order of the checks makes DIV_16 take
        /// precedence over DIV_8, DIV_8 over DIV_4, and DIV_4 over the single camera. Each loop
        /// below runs from its start value to its end value inclusive, because the step is +1 and
        /// the condition tests start &lt;= I &lt;= end.
        /// </summary>
        private void UPDATEFEEDBACK (  SplusExecutionContext __context__ ) 
            { 
            ushort I = 0;
            
            
            __context__.SourceCodeLine = 152;
            // Clearing first means the branches below only turn outputs on; without this, lights
            // from the previous mode would stay lit.
            Functions.SetArray( ZONE , 0 ) ; 
            __context__.SourceCodeLine = 153;
            Functions.SetArray( CAMERAS , 0 ) ; 
            __context__.SourceCodeLine = 156;
            // Any nonzero value counts here, so the 16-way mode simply lights every zone and every
            // camera.
            if ( Functions.TestForTrue  ( ( DIV_16_STATE)  ) ) 
                { 
                __context__.SourceCodeLine = 158;
                Functions.SetArray( ZONE , 1 ) ; 
                __context__.SourceCodeLine = 159;
                Functions.SetArray( CAMERAS , 1 ) ; 
                } 
            
            else 
                {
                __context__.SourceCodeLine = 161;
                if ( Functions.TestForTrue  ( Functions.BoolToInt (DIV_8_STATE > 0)) ) 
                    {
                    __context__.SourceCodeLine = 163;
                    // Only the values 1 and 2 are handled; any other nonzero value leaves all
                    // outputs dark after the clear.
                    int __SPLS_TMPVAR__SWTCH_1__ = ((int)DIV_8_STATE);
                    
                    if(__SPLS_TMPVAR__SWTCH_1__ == 1)
                        { 
                        __context__.SourceCodeLine = 167;
                        ushort __FN_FORSTART_VAL__1 = (ushort) (1);
                        ushort __FN_FOREND_VAL__1 = (ushort)8;
                        int __FN_FORSTEP_VAL__1 = (int)1;
                        for (I  = __FN_FORSTART_VAL__1; (__FN_FORSTEP_VAL__1 > 0)  ? ((I  >= __FN_FORSTART_VAL__1) && (I  <= __FN_FOREND_VAL__1))  : ((I  <= __FN_FORSTART_VAL__1) && (I  >= __FN_FOREND_VAL__1)) ; I  += (ushort)__FN_FORSTEP_VAL__1) 
                            { 
                            __context__.SourceCodeLine = 169;
                            CAMERAS[ (int)( I ) ] . Value = (ushort) ( 1 ) ; 
                            __context__.SourceCodeLine = 167;
                            } 
                        
                        __context__.SourceCodeLine = 171;
                        ushort __FN_FORSTART_VAL__2 = (ushort) (6);
                        ushort __FN_FOREND_VAL__2 = (ushort)9;
                        int __FN_FORSTEP_VAL__2 = (int)1;
                        // Half 1 lights zones 6 through 9, which is four of the nine zone outputs.
                        for (I  = __FN_FORSTART_VAL__2; (__FN_FORSTEP_VAL__2 > 0)  ? ((I  >= __FN_FORSTART_VAL__2) && (I  <= __FN_FOREND_VAL__2))  : ((I  <= __FN_FORSTART_VAL__2) && (I  >= __FN_FOREND_VAL__2)) ; I  += (ushort)__FN_FORSTEP_VAL__2) 
                            { 
                            __context__.SourceCodeLine = 173;
                            ZONE[ (int)( I ) ] . Value = (ushort) ( 1 ) ; 
                            __context__.SourceCodeLine = 171;
                            } 
                        
                        }
                    
                    else 
                        {
                        if ( Functions.TestForTrue  ( Functions.BoolToInt ( __SPLS_TMPVAR__SWTCH_1__ == 2)) ) 
                            {
                            __context__.SourceCodeLine = 179;
                            ushort __FN_FORSTART_VAL__3 = (ushort) (9);
                            ushort __FN_FOREND_VAL__3 = (ushort)16;
                            int __FN_FORSTEP_VAL__3 = (int)1;
                            // Half 2 lights cameras 9 through 16 and zones 1 through 4.
                            for (I  = __FN_FORSTART_VAL__3; (__FN_FORSTEP_VAL__3 > 0)  ? ((I  >= __FN_FORSTART_VAL__3) && (I  <= __FN_FOREND_VAL__3))  : ((I  <= __FN_FORSTART_VAL__3) && (I  >= __FN_FOREND_VAL__3)) ; I  += (ushort)__FN_FORSTEP_VAL__3) 
                                { 
                                __context__.SourceCodeLine = 181;
                                CAMERAS[ (int)( I ) ] . Value = (ushort) ( 1 ) ; 
                                __context__.SourceCodeLine = 179;
                                } 
                            
                            __context__.SourceCodeLine = 183;
                            ushort __FN_FORSTART_VAL__4 = (ushort) (1);
                            ushort __FN_FOREND_VAL__4 = (ushort)4;
                            int __FN_FORSTEP_VAL__4 = (int)1;
                            for (I  = __FN_FORSTART_VAL__4; (__FN_FORSTEP_VAL__4 > 0)  ? ((I  >= __FN_FORSTART_VAL__4) && (I  <= __FN_FOREND_VAL__4))  : ((I  <= __FN_FORSTART_VAL__4) && (I  >= __FN_FOREND_VAL__4)) ; I  += (ushort)__FN_FORSTEP_VAL__4) 
                                { 
                                __context__.SourceCodeLine = 185;
                                ZONE[ (int)( I ) ] . Value = (ushort) ( 1 ) ; 
                                __context__.SourceCodeLine = 183;
                                } 
                            
                            }
                        
                        }
                    
                    } 
                
                else 
                    {
                    __context__.SourceCodeLine = 192;
                    if ( Functions.TestForTrue  ( Functions.BoolToInt (DIV_4_STATE > 0)) ) 
                        {
                        __context__.SourceCodeLine = 194;
                        int __SPLS_TMPVAR__SWTCH_2__ = ((int)DIV_4_STATE);
                        
                        // Each of the four groups lights four cameras and its own set of zones:
                        // group 1 lights cameras 1–4 with zones 8–9, group 2 lights 5–8 with 6–7,
                        // group 3 lights 9–12 with 2–4, and group 4 lights 13–16 with zone 1
                        // alone.
                        if(__SPLS_TMPVAR__SWTCH_2__ == 1)
                            { 
                            __context__.SourceCodeLine = 198;
                            ushort __FN_FORSTART_VAL__5 = (ushort) (1);
                            ushort __FN_FOREND_VAL__5 = (ushort)4;
                            int __FN_FORSTEP_VAL__5 = (int)1;
                            for (I  = __FN_FORSTART_VAL__5; (__FN_FORSTEP_VAL__5 > 0)  ? ((I  >= __FN_FORSTART_VAL__5) && (I  <= __FN_FOREND_VAL__5))  : ((I  <= __FN_FORSTART_VAL__5) && (I  >= __FN_FOREND_VAL__5)) ; I  += (ushort)__FN_FORSTEP_VAL__5) 
                                { 
                                __context__.SourceCodeLine = 200;
                                CAMERAS[ (int)( I ) ] . Value = (ushort) ( 1 ) ; 
                                __context__.SourceCodeLine = 198;
                                } 
                            
                            __context__.SourceCodeLine = 202;
                            ushort __FN_FORSTART_VAL__6 = (ushort) (8);
                            ushort __FN_FOREND_VAL__6 = (ushort)9;
                            int __FN_FORSTEP_VAL__6 = (int)1;
                            for (I  = __FN_FORSTART_VAL__6; (__FN_FORSTEP_VAL__6 > 0)  ? ((I  >= __FN_FORSTART_VAL__6) && (I  <= __FN_FOREND_VAL__6))  : ((I  <= __FN_FORSTART_VAL__6) && (I  >= __FN_FOREND_VAL__6)) ; I  += (ushort)__FN_FORSTEP_VAL__6) 
                                { 
                                __context__.SourceCodeLine = 204;
                                ZONE[ (int)( I ) ] . Value = (ushort) ( 1 ) ; 
                                __context__.SourceCodeLine = 202;
                                } 
                            
                            }
                        
                        else 
                            {
                            if ( Functions.TestForTrue  ( Functions.BoolToInt ( __SPLS_TMPVAR__SWTCH_2__ == 2)) ) 
                                {
                                __context__.SourceCodeLine = 210;
                                ushort __FN_FORSTART_VAL__7 = (ushort) (5);
                                ushort __FN_FOREND_VAL__7 = (ushort)8;
                                int __FN_FORSTEP_VAL__7 = (int)1;
                                for (I  = __FN_FORSTART_VAL__7; (__FN_FORSTEP_VAL__7 > 0)  ? ((I  >= __FN_FORSTART_VAL__7) && (I  <= __FN_FOREND_VAL__7))  : ((I  <= __FN_FORSTART_VAL__7) && (I  >= __FN_FOREND_VAL__7)) ; I  += (ushort)__FN_FORSTEP_VAL__7) 
                                    { 
                                    __context__.SourceCodeLine = 212;
                                    CAMERAS[ (int)( I ) ] . Value = (ushort) ( 1 ) ; 
                                    __context__.SourceCodeLine = 210;
                                    } 
                                
                                __context__.SourceCodeLine = 214;
                                ushort __FN_FORSTART_VAL__8 = (ushort) (6);
                                ushort __FN_FOREND_VAL__8 = (ushort)7;
                                int __FN_FORSTEP_VAL__8 = (int)1;
                                for (I  = __FN_FORSTART_VAL__8; (__FN_FORSTEP_VAL__8 > 0)  ? ((I  >= __FN_FORSTART_VAL__8) && (I  <= __FN_FOREND_VAL__8))  : ((I  <= __FN_FORSTART_VAL__8) && (I  >= __FN_FOREND_VAL__8)) ; I  += (ushort)__FN_FORSTEP_VAL__8) 
                                    { 
                                    __context__.SourceCodeLine = 216;
                                    ZONE[ (int)( I ) ] . Value = (ushort) ( 1 ) ; 
                                    __context__.SourceCodeLine = 214;
                                    } 
                                
                                }
                            
                            else 
                                {
                                if ( Functions.TestForTrue  ( Functions.BoolToInt ( __SPLS_TMPVAR__SWTCH_2__ == 3)) ) 
                                    {
                                    __context__.SourceCodeLine = 222;
                                    ushort __FN_FORSTART_VAL__9 = (ushort) (9);
                                    ushort __FN_FOREND_VAL__9 = (ushort)12;
                                    int __FN_FORSTEP_VAL__9 = (int)1;
                                    for (I  = __FN_FORSTART_VAL__9; (__FN_FORSTEP_VAL__9 > 0)  ? ((I  >= __FN_FORSTART_VAL__9) && (I  <= __FN_FOREND_VAL__9))  : ((I  <= __FN_FORSTART_VAL__9) && (I  >= __FN_FOREND_VAL__9)) ; I  += (ushort)__FN_FORSTEP_VAL__9) 
                                        { 
                                        __context__.SourceCodeLine = 224;
                                        CAMERAS[ (int)( I ) ] . Value = (ushort) ( 1 ) ; 
                                        __context__.SourceCodeLine = 222;
                                        } 
                                    
                                    __context__.SourceCodeLine = 226;
                                    ushort __FN_FORSTART_VAL__10 = (ushort) (2);
                                    ushort __FN_FOREND_VAL__10 = (ushort)4;
                                    int __FN_FORSTEP_VAL__10 = (int)1;
                                    for (I  = __FN_FORSTART_VAL__10; (__FN_FORSTEP_VAL__10 > 0)  ? ((I  >= __FN_FORSTART_VAL__10) && (I  <= __FN_FOREND_VAL__10))  : ((I  <= __FN_FORSTART_VAL__10) && (I  >= __FN_FOREND_VAL__10)) ; I  += (ushort)__FN_FORSTEP_VAL__10) 
                                        { 
                                        __context__.SourceCodeLine = 228;
                                        ZONE[ (int)( I ) ] . Value = (ushort) ( 1 ) ; 
                                        __context__.SourceCodeLine = 226;
                                        } 
                                    
                                    }
                                
                                else 
                                    {
                                    // Group 4 lights a single zone, so it sets ZONE[1] directly
                                    // instead of looping.
                                    if ( Functions.TestForTrue  ( Functions.BoolToInt ( __SPLS_TMPVAR__SWTCH_2__ == 4)) ) 
                                        {
                                        __context__.SourceCodeLine = 234;
                                        ushort __FN_FORSTART_VAL__11 = (ushort) (13);
                                        ushort __FN_FOREND_VAL__11 = (ushort)16;
                                        int __FN_FORSTEP_VAL__11 = (int)1;
                                        for (I  = __FN_FORSTART_VAL__11; (__FN_FORSTEP_VAL__11 > 0)  ? ((I  >= __FN_FORSTART_VAL__11) && (I  <= __FN_FOREND_VAL__11))  : ((I  <= __FN_FORSTART_VAL__11) && (I  >= __FN_FOREND_VAL__11)) ; I  += (ushort)__FN_FORSTEP_VAL__11) 
                                            { 
                                            __context__.SourceCodeLine = 236;
                                            CAMERAS[ (int)( I ) ] . Value = (ushort) ( 1 ) ; 
                                            __context__.SourceCodeLine = 234;
                                            } 
                                        
                                        __context__.SourceCodeLine = 238;
                                        ZONE [ 1] . Value = (ushort) ( 1 ) ; 
                                        }
                                    
                                    }
                                
                                }
                            
                            }
                        
                        }
                    
                    else 
                        {
                        // Single-camera mode is reached only when all three mode states are zero;
                        // no zone is lit in this mode.
                        __context__.SourceCodeLine = 249;
                        ushort __FN_FORSTART_VAL__12 = (ushort) (1);
                        ushort __FN_FOREND_VAL__12 = (ushort)16;
                        int __FN_FORSTEP_VAL__12 = (int)1;
                        for (I  = __FN_FORSTART_VAL__12; (__FN_FORSTEP_VAL__12 > 0)  ? ((I  >= __FN_FORSTART_VAL__12) && (I  <= __FN_FOREND_VAL__12))  : ((I  <= __FN_FORSTART_VAL__12) && (I  >= __FN_FOREND_VAL__12)) ; I  += (ushort)__FN_FORSTEP_VAL__12) 
                            { 
                            __context__.SourceCodeLine = 251;
                            // The index is CAM and not the loop counter, so each of the 16 passes
                            // writes the same output; the result is that exactly camera CAM is on.
                            CAMERAS[ (int)( CAM ) ] . Value = (ushort) ( 1 ) ; 
                            __context__.SourceCodeLine = 249;
                            } 
                        
                        }
                    
                    }
                
                }
            
            
            }
            
        /// <summary>
        /// Advances the 4-way mode by one group and sends one pulse per step on PULSE_DIV_4. Worked
        /// from power-up, where both counters are 0: the first push gives NVR 1, state 1 and one
        /// pulse, and pushes two and three give 2 and 3. The fourth push gives 4 with one pulse.
        /// The fifth push finds NVR 4, sends five pulses and wraps both counters to 1, so the
        /// groups cycle 1, 2, 3, 4, 1.
        /// </summary>
        object DIV_4_OnPush_0 ( Object __EventInfo__ )
        
            { 
            Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
            
            
            try
            {
                // The execution context created here is passed on to UPDATEFEEDBACK so that it
                // records progress in the same context.
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                
                
                
                __context__.SourceCodeLine = 293;
                // Leaving 4-way mode active alone; without these two lines UPDATEFEEDBACK would
                // give precedence to a stale 16-way or 8-way state.
                DIV_16_STATE = (ushort) ( 0 ) ; 
                __context__.SourceCodeLine = 295;
                DIV_8_STATE = (ushort) ( 0 ) ; 
                __context__.SourceCodeLine = 297;
                // Returning from another mode resumes at the group the pulses last reached, not at
                // 1. For example, if NVR is 2 when DIV_8 is pushed, the next DIV_4 push restores
                // state 2 and then steps both counters to 3.
                if ( Functions.TestForTrue  ( Functions.BoolToInt ( DIV_4_STATE == 0 ))  ) 
                    { 
                    __context__.SourceCodeLine = 299;
                    DIV_4_STATE = (ushort) ( DIV_4_NVR_STATE ) ; 
                    } 
                
                __context__.SourceCodeLine = 302;
                // The wrap case sends five pulses, each followed by a 15-unit delay that is longer
                // than the 10-unit pulse, so each pulse ends before the next starts; the handler
                // blocks for the whole sequence before it updates feedback.
                if ( Functions.TestForTrue  ( Functions.BoolToInt ( DIV_4_NVR_STATE == 4 ))  ) 
                    { 
                    __context__.SourceCodeLine = 319;
                    Functions.Pulse ( 10, PULSE_DIV_4 ) ; 
                    __context__.SourceCodeLine = 320;
                    Functions.Delay (  (int) ( 15 ) ) ; 
                    __context__.SourceCodeLine = 321;
                    Functions.Pulse ( 10, PULSE_DIV_4 ) ; 
                    __context__.SourceCodeLine = 322;
                    Functions.Delay (  (int) ( 15 ) ) ; 
                    __context__.SourceCodeLine = 323;
                    Functions.Pulse ( 10, PULSE_DIV_4 ) ; 
                    __context__.SourceCodeLine = 324;
                    Functions.Delay (  (int) ( 15 ) ) ; 
                    __context__.SourceCodeLine = 325;
                    Functions.Pulse ( 10, PULSE_DIV_4 ) ; 
                    __context__.SourceCodeLine = 326;
                    Functions.Delay (  (int) ( 15 ) ) ; 
                    __context__.SourceCodeLine = 327;
                    Functions.Pulse ( 10, PULSE_DIV_4 ) ; 
                    __context__.SourceCodeLine = 330;
                    // Both counters are set together so that the rule DIV_4_STATE equals
                    // DIV_4_NVR_STATE holds after the wrap.
                    DIV_4_NVR_STATE = (ushort) ( 1 ) ; 
                    __context__.SourceCodeLine = 331;
                    DIV_4_STATE = (ushort) ( 1 ) ; 
                    } 
                
                else 
                    {
                    __context__.SourceCodeLine = 334;
                    // Both counters move in step, which keeps DIV_4_STATE equal to
                    // DIV_4_NVR_STATE; the single pulse matches the single step.
                    DIV_4_NVR_STATE = (ushort) ( (DIV_4_NVR_STATE + 1) ) ; 
                    __context__.SourceCodeLine = 335;
                    DIV_4_STATE = (ushort) ( (DIV_4_STATE + 1) ) ; 
                    __context__.SourceCodeLine = 336;
                    Functions.Pulse ( 10, PULSE_DIV_4 ) ; 
                    }
                
                __context__.SourceCodeLine = 339;
                // Feedback is refreshed only after the pulses finish, so during a five-pulse wrap
                // the lights still show the old group.
                UPDATEFEEDBACK ( __context__ ) ; 
                
                
                
            }
            catch (Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this;
            
        }
        
    /// <summary>
    /// Toggles the 8-way half without sending any pulse: from 0 it goes to 1, from 1 to 2, and from
    /// 2 back to 1. A push that comes from another mode therefore always lands on half 1.
    /// </summary>
    object DIV_8_OnPush_1 ( Object __EventInfo__ )
    
        { 
        Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        
        
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            
            
            __context__.SourceCodeLine = 346;
            // Clearing DIV_4_STATE leaves DIV_4_NVR_STATE untouched, so a later DIV_4 push resumes
            // its cycle at the same position.
            DIV_16_STATE = (ushort) ( 0 ) ; 
            __context__.SourceCodeLine = 348;
            DIV_4_STATE = (ushort) ( 0 ) ; 
            __context__.SourceCodeLine = 350;
            // Only the value 2 wraps; every other value, including 0, is incremented, so the state
            // stays within 1 and 2 after this handler.
            if ( Functions.TestForTrue  ( Functions.BoolToInt ( DIV_8_STATE == 2 ))  ) 
                { 
                __context__.SourceCodeLine = 352;
                DIV_8_STATE = (ushort) ( 1 ) ; 
                } 
            
            else 
                {
                __context__.SourceCodeLine = 355;
                DIV_8_STATE = (ushort) ( (DIV_8_STATE + 1) ) ; 
                }
            
            __context__.SourceCodeLine = 357;
            UPDATEFEEDBACK ( __context__ ) ; 
            
            
            
        }
        catch (Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
        
    }
    
/// <summary>
/// Enters 16-way mode and alternates its pulse pattern between pushes. The first push after
/// start-up sends one pulse and sets the counter to 1. The next push sends two pulses 15 units
/// apart and sets it back to 0, and the cycle repeats. Repeated pushes therefore keep pulsing even
/// though the feedback stays the same.
/// </summary>
object DIV_16_OnPush_2 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    
    
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        
        
        
        __context__.SourceCodeLine = 364;
        // With the counter at 0 or 1, each push sends exactly one of the two pulse patterns; any
        // other value would send no pulse and leave the counter as it is.
        if ( Functions.TestForTrue  ( Functions.BoolToInt ( DIV_16_NVR_STATE == 0 ))  ) 
            { 
            __context__.SourceCodeLine = 366;
            Functions.Pulse ( 10, PULSE_DIV_16 ) ; 
            __context__.SourceCodeLine = 367;
            DIV_16_NVR_STATE = (ushort) ( 1 ) ; 
            } 
        
        else 
            {
            __context__.SourceCodeLine = 369;
            if ( Functions.TestForTrue  ( Functions.BoolToInt ( DIV_16_NVR_STATE == 1 ))  ) 
                { 
                __context__.SourceCodeLine = 371;
                Functions.Pulse ( 10, PULSE_DIV_16 ) ; 
                __context__.SourceCodeLine = 372;
                Functions.Delay (  (int) ( 15 ) ) ; 
                __context__.SourceCodeLine = 373;
                Functions.Pulse ( 10, PULSE_DIV_16 ) ; 
                __context__.SourceCodeLine = 374;
                DIV_16_NVR_STATE = (ushort) ( 0 ) ; 
                } 
            
            }
        
        __context__.SourceCodeLine = 377;
        // The mode states are set after the pulses, so feedback changes only once the pulse
        // pattern has been sent.
        DIV_4_STATE = (ushort) ( 0 ) ; 
        __context__.SourceCodeLine = 378;
        DIV_8_STATE = (ushort) ( 0 ) ; 
        __context__.SourceCodeLine = 379;
        DIV_16_STATE = (ushort) ( 1 ) ; 
        __context__.SourceCodeLine = 380;
        UPDATEFEEDBACK ( __context__ ) ; 
        
        
        
    }
    catch (Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Chooses a single camera, and a single handler serves all 16 CAM_SELECT inputs. All three mode
/// states are zeroed so that UPDATEFEEDBACK falls through to CAM, and the pulse counters are left
/// as they are.
/// </summary>
object CAM_SELECT_OnPush_3 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    
    
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        
        
        
        __context__.SourceCodeLine = 385;
        DIV_4_STATE = (ushort) ( 0 ) ; 
        __context__.SourceCodeLine = 386;
        DIV_8_STATE = (ushort) ( 0 ) ; 
        __context__.SourceCodeLine = 387;
        DIV_16_STATE = (ushort) ( 0 ) ; 
        __context__.SourceCodeLine = 389;
        // The index of the input that fired, counted from 1 to 16 in the same way as the
        // CAM_SELECT[i+1] elements; pushing the fifth input, for example, sets CAM to 5 and lights
        // CAMERAS[5].
        CAM = (ushort) ( Functions.GetLastModifiedArrayIndex( __SignalEventArg__ ) ) ; 
        __context__.SourceCodeLine = 391;
        UPDATEFEEDBACK ( __context__ ) ; 
        
        
        
    }
    catch (Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Runs once at start-up and waits for initialization to finish before it resets the counters. The
/// pulse counters start from 0, so the first DIV_4 push sends a single pulse and the first DIV_16
/// push sends a single pulse.
/// </summary>
public override object FunctionMain (  object __obj__ ) 
    { 
    
    try
    {
        SplusExecutionContext __context__ = SplusFunctionMainStartCode();
        
        __context__.SourceCodeLine = 400;
        WaitForInitializationComplete ( ) ; 
        __context__.SourceCodeLine = 401;
        DIV_4_NVR_STATE = (ushort) ( 0 ) ; 
        __context__.SourceCodeLine = 402;
        DIV_16_NVR_STATE = (ushort) ( 0 ) ; 
        
        
    }
    catch (Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( ); }
    return __obj__;
    
}

private static CCriticalSection g_criticalSection = new CCriticalSection();


/// <summary>
/// Builds every input and output signal, registers each one under its slot number, and then
/// attaches the push handlers. The arrays are indexed from 1, so element i+1 takes slot base+i. For
/// example, CAMERAS[1] gets slot 12 and CAMERAS[16] gets slot 27.
/// </summary>
public override void LogosSplusInitialize()
{
    _SplusNVRAM = new SplusNVRAM( this );
    
    DIV_4 = new Crestron.Logos.SplusObjects.DigitalInput( DIV_4__DigitalInput__, this );
    m_DigitalInputList.Add( DIV_4__DigitalInput__, DIV_4 );
    
    DIV_8 = new Crestron.Logos.SplusObjects.DigitalInput( DIV_8__DigitalInput__, this );
    m_DigitalInputList.Add( DIV_8__DigitalInput__, DIV_8 );
    
    DIV_16 = new Crestron.Logos.SplusObjects.DigitalInput( DIV_16__DigitalInput__, this );
    m_DigitalInputList.Add( DIV_16__DigitalInput__, DIV_16 );
    
    ENABLE_32 = new Crestron.Logos.SplusObjects.DigitalInput( ENABLE_32__DigitalInput__, this );
    m_DigitalInputList.Add( ENABLE_32__DigitalInput__, ENABLE_32 );
    
    // The second argument names the array's base slot, so all 16 select inputs are grouped under
    // slot 4.
    CAM_SELECT = new InOutArray<DigitalInput>( 16, this );
    for( uint i = 0; i < 16; i++ )
    {
        CAM_SELECT[i+1] = new Crestron.Logos.SplusObjects.DigitalInput( CAM_SELECT__DigitalInput__ + i, CAM_SELECT__DigitalInput__, this );
        m_DigitalInputList.Add( CAM_SELECT__DigitalInput__ + i, CAM_SELECT[i+1] );
    }
    
    PULSE_DIV_4 = new Crestron.Logos.SplusObjects.DigitalOutput( PULSE_DIV_4__DigitalOutput__, this );
    m_DigitalOutputList.Add( PULSE_DIV_4__DigitalOutput__, PULSE_DIV_4 );
    
    PULSE_DIV_16 = new Crestron.Logos.SplusObjects.DigitalOutput( PULSE_DIV_16__DigitalOutput__, this );
    m_DigitalOutputList.Add( PULSE_DIV_16__DigitalOutput__, PULSE_DIV_16 );
    
    PULSE_DIV_32 = new Crestron.Logos.SplusObjects.DigitalOutput( PULSE_DIV_32__DigitalOutput__, this );
    m_DigitalOutputList.Add( PULSE_DIV_32__DigitalOutput__, PULSE_DIV_32 );
    
    // ZONE gets 9 elements, which matches the highest zone index of 9 that UPDATEFEEDBACK writes.
    ZONE = new InOutArray<DigitalOutput>( 9, this );
    for( uint i = 0; i < 9; i++ )
    {
        ZONE[i+1] = new Crestron.Logos.SplusObjects.DigitalOutput( ZONE__DigitalOutput__ + i, this );
        m_DigitalOutputList.Add( ZONE__DigitalOutput__ + i, ZONE[i+1] );
    }
    
    CAMERAS = new InOutArray<DigitalOutput>( 16, this );
    for( uint i = 0; i < 16; i++ )
    {
        CAMERAS[i+1] = new Crestron.Logos.SplusObjects.DigitalOutput( CAMERAS__DigitalOutput__ + i, this );
        m_DigitalOutputList.Add( CAMERAS__DigitalOutput__ + i, CAMERAS[i+1] );
    }
    
    // Only pushes are handled and releases are ignored; the boolean passed to the wrapper differs
    // between the handlers, being true for DIV_4 and DIV_16 and false for DIV_8 and CAM_SELECT.
    DIV_4.OnDigitalPush.Add( new InputChangeHandlerWrapper( DIV_4_OnPush_0, true ) );
    DIV_8.OnDigitalPush.Add( new InputChangeHandlerWrapper( DIV_8_OnPush_1, false ) );
    DIV_16.OnDigitalPush.Add( new InputChangeHandlerWrapper( DIV_16_OnPush_2, true ) );
    for( uint i = 0; i < 16; i++ )
        CAM_SELECT[i+1].OnDigitalPush.Add( new InputChangeHandlerWrapper( CAM_SELECT_OnPush_3, false ) );
    
    // The structure is populated only after all signals exist, and it is then handed to the base
    // class through NVRAM.
    _SplusNVRAM.PopulateCustomAttributeList( true );
    
    NVRAM = _SplusNVRAM;
    
}

public override void LogosSimplSharpInitialize()
{
    
    
}

/// <summary>
/// Passes the instance name, reference ID and string encoding straight to the base class; the
/// signals are not built until LogosSplusInitialize runs.
/// </summary>
public UserModuleClass_CAM_FEEDBACK_V2 ( string InstanceName, string ReferenceID, Crestron.Logos.SplusObjects.CrestronStringEncoding nEncodingType ) : base( InstanceName, ReferenceID, nEncodingType ) {}


/// <summary>
/// Returns 1 for a null reference and 0 otherwise, giving an integer where a bool would not fit.
/// </summary>
public int IsNull( object obj ) { return ( obj == null ) ? 1 : 0; }


/// <summary>
/// Wraps the event's Boolean results as 1 or 0 integers; Wait gives 1 when the event is signalled
/// within the timeout.
/// </summary>
public class __CEvent__ : CEvent
{
    public __CEvent__() : base() {}
    public void Close() { base.Close(); }
    public int Reset() { return base.Reset() ? 1 : 0; }
    public int Set() { return base.Set() ? 1 : 0; }
    public int Wait( int timeOutInMs ) { return base.Wait( timeOutInMs ) ? 1 : 0; }
}
/// <summary>
/// Gives the mutex the same integer form, where WaitForMutex returns 1 on success and 0 otherwise.
/// </summary>
public class __CMutex__ : CMutex
{
    public __CMutex__() : base() {}
    public void Close() { base.Close(); }
    public void ReleaseMutex() { base.ReleaseMutex(); }
    public int WaitForMutex() { return base.WaitForMutex() ? 1 : 0; }
}
}
}
