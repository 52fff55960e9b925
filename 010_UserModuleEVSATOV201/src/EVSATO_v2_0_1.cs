/*
 * Connects one IxtaRel object to the module's inputs and outputs. Pushes, analog changes and
 * serial changes on inputs become single calls on that object. IxtaRel reports state back through
 * delegate fields, and this class points those fields at its feedback methods, each of which
 * writes one output. Startup follows a fixed order. Signals and input handlers are registered
 * first, then the IxtaRel instance is created. FunctionMain then waits for initialisation,
 * attaches every feedback delegate and starts a delay whose callback calls Initialise with the IP
 * address, credentials and all parameter values. The digital output arrays use the same 1-based
 * slot numbers on the command side and the feedback side.
 */
using System;
using Crestron.Logos.SplusLibrary;
using Crestron.Logos.SplusObjects;
using Crestron.SimplSharp;
using PelleTec;

namespace UserModule_EVSATO_V2_0_1
{
    /// <summary>
    /// Bridges control-system signals to a single IxtaRel instance. Inputs become calls on that
    /// instance, and its feedback delegates drive the outputs. Setup runs in three stages:
    /// LogosSplusInitialize builds and registers the signals, LogosSimplSharpInitialize creates the
    /// library instance, and FunctionMain attaches the delegates and schedules Initialise.
    /// </summary>
    public class UserModuleClass_EVSATO_V2_0_1 : SplusObject
    {
        static CCriticalSection g_criticalSection = new CCriticalSection();
        
        
        /// <summary>
        /// Each signal kind counts its indices separately, so the same number can appear under
        /// different kinds. Digital inputs run 0 to 17, analog and serial inputs together 0 to 9,
        /// digital outputs 0 to 25, and analog and serial outputs together 0 to 9. Parameters
        /// continue from 10 to 27. LogosSplusInitialize uses each constant both to build the signal
        /// and to register it.
        /// </summary>
        const uint SET_WALK_TEST__DigitalInput__ = 0;
        const uint RESET_TAMP_SENSOR__DigitalInput__ = 1;
        const uint CONFIGURE_ALARMS__DigitalInput__ = 2;
        /// <summary>
        /// Analog inputs take 0 to 4 in the shared analog/serial input range. The serial inputs
        /// further down continue from 5.
        /// </summary>
        const uint SET_LED_STANDARD_POWER__AnalogSerialInput__ = 0;
        const uint SET_LED_STANDARD_ON__DigitalInput__ = 3;
        const uint SET_LED_STANDARD_OFF__DigitalInput__ = 4;
        const uint SET_LED_BOOST_POWER__AnalogSerialInput__ = 1;
        const uint SET_LED_BOOST_TIMEOUT__AnalogSerialInput__ = 2;
        const uint SET_LED_BOOST_ON__DigitalInput__ = 5;
        const uint SET_LED_BOOST_OFF__DigitalInput__ = 6;
        const uint SET_LED_ENERGY_SAVE_POWER__AnalogSerialInput__ = 3;
        const uint SET_LED_ENERGY_SAVE_ON__DigitalInput__ = 7;
        const uint SET_LED_ENERGY_SAVE_OFF__DigitalInput__ = 8;
        const uint SET_LED_STROBE_TYPE__DigitalInput__ = 9;
        const uint SET_LED_STROBE_TIMEOUT__AnalogSerialInput__ = 4;
        const uint SET_LED_STROBE_ON__DigitalInput__ = 10;
        const uint SET_LED_STROBE_OFF__DigitalInput__ = 11;
        /// <summary>
        /// Base of a three-element block, so the ON inputs get 12, 13 and 14. DIG_OUTPUTS_OFF
        /// starts at 15, right after it. Adding a fourth ON element would land on the first OFF
        /// index.
        /// </summary>
        const uint DIG_OUTPUTS_ON__DigitalInput__ = 12;
        /// <summary>
        /// Base of the OFF block, giving inputs 15, 16 and 17, which are the highest digital input
        /// indices.
        /// </summary>
        const uint DIG_OUTPUTS_OFF__DigitalInput__ = 15;
        /// <summary>
        /// Serial inputs 5 to 9 follow the five analog inputs because analog and serial inputs
        /// share one AnalogSerialInput numbering.
        /// </summary>
        const uint DEBUG__AnalogSerialInput__ = 5;
        const uint HTTP_RX__AnalogSerialInput__ = 6;
        const uint USERNAME__AnalogSerialInput__ = 7;
        const uint PASSWORD__AnalogSerialInput__ = 8;
        const uint IPADDRESS__AnalogSerialInput__ = 9;
        const uint COMMS_INITIALISED__DigitalOutput__ = 0;
        const uint WALK_TEST_FB__DigitalOutput__ = 1;
        const uint TAMP_SENSOR_FB__DigitalOutput__ = 2;
        /// <summary>
        /// Analog and serial outputs also share one numbering. String outputs take 0, 1 and 9, and
        /// analog outputs take 2 through 8.
        /// </summary>
        const uint LIGHT_LEVEL_FB__AnalogSerialOutput__ = 0;
        const uint LOW_LIGHT_LEVEL_FB__DigitalOutput__ = 3;
        const uint PIR_FB__DigitalOutput__ = 4;
        const uint TEMPERATURE_FB__AnalogSerialOutput__ = 1;
        const uint TEMPERATURE_UPPER_FB__DigitalOutput__ = 5;
        const uint TEMPERATURE_LOWER_FB__DigitalOutput__ = 6;
        const uint LED_STANDARD_POWER_FB__AnalogSerialOutput__ = 2;
        const uint LED_STANDARD_FB__DigitalOutput__ = 7;
        const uint LED_BOOST_POWER_FB__AnalogSerialOutput__ = 3;
        const uint LED_BOOST_TIMEOUT_FB__AnalogSerialOutput__ = 4;
        const uint LED_BOOST_FB__DigitalOutput__ = 8;
        const uint LED_ENERGY_SAVE_POWER_FB__AnalogSerialOutput__ = 5;
        const uint LED_ENERGY_SAVE_FB__DigitalOutput__ = 9;
        const uint LED_STROBE_TYPE_FB__DigitalOutput__ = 10;
        const uint LED_STROBE_TIMEOUT_FB__AnalogSerialOutput__ = 6;
        const uint LED_STROBE_FB__DigitalOutput__ = 11;
        const uint LED_POWER_FB__AnalogSerialOutput__ = 7;
        const uint LED_FB__AnalogSerialOutput__ = 8;
        const uint ANALOG_INPUT1_FB__AnalogSerialOutput__ = 9;
        const uint ANALOG_INPUT1_UPPER_FB__DigitalOutput__ = 12;
        const uint ANALOG_INPUT1_LOWER_FB__DigitalOutput__ = 13;
        /// <summary>
        /// BUSY takes 14. The three digital output arrays start directly after it, so their bases
        /// below must leave room for their element counts.
        /// </summary>
        const uint BUSY__DigitalOutput__ = 14;
        /// <summary>
        /// Frequency flags occupy 15 to 18 and input states 19 to 22, four each. Output states
        /// occupy 23 to 25, three of them, matching the three ON and OFF inputs.
        /// </summary>
        const uint DIG_INPUTS_FREQ_FB__DigitalOutput__ = 15;
        const uint DIG_INPUTS_FB__DigitalOutput__ = 19;
        const uint DIG_OUTPUTS_FB__DigitalOutput__ = 23;
        /// <summary>
        /// Parameter indices start at 10, one past the last analog/serial input index 9, and run to
        /// 27 in the order Initialise does not follow. The argument order at the Initialise call is
        /// what counts, not this numbering.
        /// </summary>
        const uint UPPERTEMPERATURE__Parameter__ = 10;
        const uint LOWERTEMPERATURE__Parameter__ = 11;
        const uint LUXLEVEL__Parameter__ = 12;
        const uint DEVICETYPE__Parameter__ = 13;
        const uint USEFAHRENHEIT__Parameter__ = 14;
        const uint HYSTERESIS__Parameter__ = 15;
        const uint PIRALARMACTIVATION__Parameter__ = 16;
        const uint LIGHTLIMIT__Parameter__ = 17;
        const uint UPPERANALOGLIMIT__Parameter__ = 18;
        const uint LOWERANALOGLIMIT__Parameter__ = 19;
        const uint INPUT1UPPERFREQ__Parameter__ = 20;
        const uint INPUT1LOWERFREQ__Parameter__ = 21;
        const uint INPUT2UPPERFREQ__Parameter__ = 22;
        const uint INPUT2LOWERFREQ__Parameter__ = 23;
        const uint INPUT3UPPERFREQ__Parameter__ = 24;
        const uint INPUT3LOWERFREQ__Parameter__ = 25;
        const uint INPUT4UPPERFREQ__Parameter__ = 26;
        const uint INPUT4LOWERFREQ__Parameter__ = 27;
        
        Crestron.Logos.SplusObjects.DigitalInput SET_WALK_TEST;
        Crestron.Logos.SplusObjects.DigitalInput RESET_TAMP_SENSOR;
        Crestron.Logos.SplusObjects.DigitalInput CONFIGURE_ALARMS;
        Crestron.Logos.SplusObjects.AnalogInput SET_LED_STANDARD_POWER;
        Crestron.Logos.SplusObjects.DigitalInput SET_LED_STANDARD_ON;
        Crestron.Logos.SplusObjects.DigitalInput SET_LED_STANDARD_OFF;
        Crestron.Logos.SplusObjects.AnalogInput SET_LED_BOOST_POWER;
        Crestron.Logos.SplusObjects.AnalogInput SET_LED_BOOST_TIMEOUT;
        Crestron.Logos.SplusObjects.DigitalInput SET_LED_BOOST_ON;
        Crestron.Logos.SplusObjects.DigitalInput SET_LED_BOOST_OFF;
        Crestron.Logos.SplusObjects.AnalogInput SET_LED_ENERGY_SAVE_POWER;
        Crestron.Logos.SplusObjects.DigitalInput SET_LED_ENERGY_SAVE_ON;
        Crestron.Logos.SplusObjects.DigitalInput SET_LED_ENERGY_SAVE_OFF;
        Crestron.Logos.SplusObjects.DigitalInput SET_LED_STROBE_TYPE;
        Crestron.Logos.SplusObjects.AnalogInput SET_LED_STROBE_TIMEOUT;
        Crestron.Logos.SplusObjects.DigitalInput SET_LED_STROBE_ON;
        Crestron.Logos.SplusObjects.DigitalInput SET_LED_STROBE_OFF;
        /// <summary>
        /// Both input arrays are filled at slots 1 to 3 only. Any index taken from them is
        /// therefore 1, 2 or 3.
        /// </summary>
        InOutArray<DigitalInput> DIG_OUTPUTS_ON;
        InOutArray<DigitalInput> DIG_OUTPUTS_OFF;
        Crestron.Logos.SplusObjects.StringInput DEBUG;
        Crestron.Logos.SplusObjects.StringInput HTTP_RX;
        Crestron.Logos.SplusObjects.StringInput USERNAME;
        Crestron.Logos.SplusObjects.StringInput PASSWORD;
        Crestron.Logos.SplusObjects.StringInput IPADDRESS;
        Crestron.Logos.SplusObjects.DigitalOutput COMMS_INITIALISED;
        Crestron.Logos.SplusObjects.DigitalOutput WALK_TEST_FB;
        Crestron.Logos.SplusObjects.DigitalOutput TAMP_SENSOR_FB;
        Crestron.Logos.SplusObjects.StringOutput LIGHT_LEVEL_FB;
        Crestron.Logos.SplusObjects.DigitalOutput LOW_LIGHT_LEVEL_FB;
        Crestron.Logos.SplusObjects.DigitalOutput PIR_FB;
        Crestron.Logos.SplusObjects.StringOutput TEMPERATURE_FB;
        Crestron.Logos.SplusObjects.DigitalOutput TEMPERATURE_UPPER_FB;
        Crestron.Logos.SplusObjects.DigitalOutput TEMPERATURE_LOWER_FB;
        Crestron.Logos.SplusObjects.AnalogOutput LED_STANDARD_POWER_FB;
        Crestron.Logos.SplusObjects.DigitalOutput LED_STANDARD_FB;
        Crestron.Logos.SplusObjects.AnalogOutput LED_BOOST_POWER_FB;
        Crestron.Logos.SplusObjects.AnalogOutput LED_BOOST_TIMEOUT_FB;
        Crestron.Logos.SplusObjects.DigitalOutput LED_BOOST_FB;
        Crestron.Logos.SplusObjects.AnalogOutput LED_ENERGY_SAVE_POWER_FB;
        Crestron.Logos.SplusObjects.DigitalOutput LED_ENERGY_SAVE_FB;
        Crestron.Logos.SplusObjects.DigitalOutput LED_STROBE_TYPE_FB;
        Crestron.Logos.SplusObjects.AnalogOutput LED_STROBE_TIMEOUT_FB;
        Crestron.Logos.SplusObjects.DigitalOutput LED_STROBE_FB;
        Crestron.Logos.SplusObjects.AnalogOutput LED_POWER_FB;
        Crestron.Logos.SplusObjects.AnalogOutput LED_FB;
        Crestron.Logos.SplusObjects.StringOutput ANALOG_INPUT1_FB;
        Crestron.Logos.SplusObjects.DigitalOutput ANALOG_INPUT1_UPPER_FB;
        Crestron.Logos.SplusObjects.DigitalOutput ANALOG_INPUT1_LOWER_FB;
        Crestron.Logos.SplusObjects.DigitalOutput BUSY;
        /// <summary>
        /// The two input-feedback arrays hold four outputs each and DIG_OUTPUTS_FB holds three, all
        /// filled from slot 1. The feedback methods index them directly with the number IxtaRel
        /// sends.
        /// </summary>
        InOutArray<DigitalOutput> DIG_INPUTS_FREQ_FB;
        InOutArray<DigitalOutput> DIG_INPUTS_FB;
        InOutArray<DigitalOutput> DIG_OUTPUTS_FB;
        /// <summary>
        /// Parameters are read only once, inside the delayed Initialise call. Each StringParameter
        /// is passed on as its text.
        /// </summary>
        StringParameter UPPERTEMPERATURE;
        StringParameter LOWERTEMPERATURE;
        StringParameter LUXLEVEL;
        UShortParameter DEVICETYPE;
        UShortParameter USEFAHRENHEIT;
        StringParameter HYSTERESIS;
        StringParameter PIRALARMACTIVATION;
        StringParameter LIGHTLIMIT;
        StringParameter UPPERANALOGLIMIT;
        StringParameter LOWERANALOGLIMIT;
        StringParameter INPUT1UPPERFREQ;
        StringParameter INPUT1LOWERFREQ;
        StringParameter INPUT2UPPERFREQ;
        StringParameter INPUT2LOWERFREQ;
        StringParameter INPUT3UPPERFREQ;
        StringParameter INPUT3LOWERFREQ;
        StringParameter INPUT4UPPERFREQ;
        StringParameter INPUT4LOWERFREQ;
        /// <summary>
        /// Created in LogosSimplSharpInitialize. Every input handler, FunctionMain and the wait
        /// callback use it with no null check, so all of them rely on that step having run first.
        /// </summary>
        IxtaRel IXTARELINSTANCE;
        /// <summary>
        /// Holds the delegate for the delayed Initialise call. It is built in LogosSplusInitialize
        /// and handed to CreateWait in FunctionMain.
        /// </summary>
        Crestron.Logos.SplusObjects.SplusObject.WaitFunction __SPLS_TMPVAR__WAITLABEL_7___Callback;
        /// <summary>
        /// The module's NVRAM structure, which declares no fields. It is given to the base NVRAM
        /// property at the end of LogosSplusInitialize.
        /// </summary>
        SplusNVRAM _SplusNVRAM;
        
        
        
        /// <summary>
        /// Feedback functions are called from IxtaRel, not from a signal event. They therefore
        /// start with the delegate-thread context call and must end with ObjectFinallyHandler. They
        /// have no catch, so an exception thrown here returns to the IxtaRel code that raised the
        /// feedback. Appending "" turns the SimplSharpString into a plain string for UpdateValue.
        /// </summary>
        public void ANALOG1FEEDBACKFUNC (SimplSharpString ANALOG1) 
            { 
            try 
            { 
            SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
            
            __context__.SourceCodeLine = 144;
            // The string goes to the serial output exactly as IxtaRel supplied it. No unit,
            // rounding or formatting is added here.
            ANALOG_INPUT1_FB  .UpdateValue ( ANALOG1 + "")  ; 
            
            } 
            
            finally 
            { 
            // Runs even if UpdateValue throws, so the context opened at the start of the method is
            // always closed.
            ObjectFinallyHandler();
            } 
            
        }
        
    /// <summary>
    /// Copies the upper-alarm state of analog input 1 onto a digital output. STATE is already a
    /// ushort, so the cast changes nothing and the value is written unchanged.
    /// </summary>
    public void ANALOG1UPPERALARMFEEDBACKFUNC (ushort STATE) 
        { 
        try 
        { 
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        
        __context__.SourceCodeLine = 149;
        // The method only sets the value and reads nothing else. Repeated calls with the same
        // STATE just write the same value again.
        ANALOG_INPUT1_UPPER_FB  .Value = (ushort) ( STATE ) ; 
        
        } 
        
        finally 
        { 
        ObjectFinallyHandler();
        } 
        
        }
    
/// <summary>
/// Counterpart of the upper-alarm method for the lower limit. It writes to its own output, so both
/// alarm outputs can be set at the same moment.
/// </summary>
public void ANALOG1LOWERALARMFEEDBACKFUNC (ushort STATE) 
        { 
        try 
        { 
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        
        __context__.SourceCodeLine = 154;
        ANALOG_INPUT1_LOWER_FB  .Value = (ushort) ( STATE ) ; 
        
        } 
        
        finally 
        { 
        ObjectFinallyHandler();
        } 
        
        }

/// <summary>
/// Temperature arrives as text and is shown as received. No unit conversion happens here;
/// USEFAHRENHEIT reaches IxtaRel only as an argument to Initialise.
/// </summary>
public void TEMPFEEDBACKFUNC (SimplSharpString TEMP) 
        { 
        try 
        { 
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        
        __context__.SourceCodeLine = 160;
        TEMPERATURE_FB  .UpdateValue ( TEMP + "")  ; 
        
        } 
        
        finally 
        { 
        ObjectFinallyHandler();
        } 
        
        }
        
/// <summary>
/// Drives TEMPERATURE_UPPER_FB from IxtaRel's upper temperature alarm. The threshold it compares
/// against is the UPPERTEMPERATURE text passed to Initialise.
/// </summary>
public void TEMPUPPERALARMFEEDBACKFUNC (ushort STATE) 
        { 
        try 
        { 
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        
        __context__.SourceCodeLine = 165;
        TEMPERATURE_UPPER_FB  .Value = (ushort) ( STATE ) ; 
        
        } 
        
        finally 
        { 
        ObjectFinallyHandler();
        } 
        
        }
    
/// <summary>
/// Drives TEMPERATURE_LOWER_FB from the lower temperature alarm, whose threshold is the
/// LOWERTEMPERATURE text passed to Initialise. The value is written without any check against the
/// upper alarm.
/// </summary>
public void TEMPLOWERALARMFEEDBACKFUNC (ushort STATE) 
        { 
        try 
        { 
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        
        __context__.SourceCodeLine = 170;
        TEMPERATURE_LOWER_FB  .Value = (ushort) ( STATE ) ; 
        
        } 
        
        finally 
        { 
        ObjectFinallyHandler();
        } 
        
        }
        
/// <summary>
/// Copies the PIR state to PIR_FB unchanged. The alarm setting PIRALARMACTIVATION is only ever sent
/// through Initialise.
/// </summary>
public void PIRSTATFEEDBACKFUNC (ushort PIRSTAT) 
        { 
        try 
        { 
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        
        __context__.SourceCodeLine = 175;
        PIR_FB  .Value = (ushort) ( PIRSTAT ) ; 
        
        } 
        
        finally 
        { 
        ObjectFinallyHandler();
        } 
        
        }
        
/// <summary>
/// Light level arrives as text, like temperature and analog input 1, so it goes to a serial output
/// rather than an analog one.
/// </summary>
public void LIGHTFEEDBACKFUNC (SimplSharpString LUX) 
        { 
        try 
        { 
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        
        __context__.SourceCodeLine = 180;
        LIGHT_LEVEL_FB  .UpdateValue ( LUX + "")  ; 
        
        } 
        
        finally 
        { 
        ObjectFinallyHandler();
        } 
        
        }
        
/// <summary>
/// Sets LOW_LIGHT_LEVEL_FB from IxtaRel's flag. The comparison against LUXLEVEL or LIGHTLIMIT is
/// done by IxtaRel, not here.
/// </summary>
public void LOWLIGHTLEVELFEEDBACKFUNC (ushort STATE) 
        { 
        try 
        { 
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        
        __context__.SourceCodeLine = 186;
        LOW_LIGHT_LEVEL_FB  .Value = (ushort) ( STATE ) ; 
        
        } 
        
        finally 
        { 
        ObjectFinallyHandler();
        } 
        
        }
        
/// <summary>
/// OUTPUT indexes DIG_OUTPUTS_FB directly, so it has to be 1, 2 or 3, the only slots created.
/// IxtaRel must therefore report outputs with the same 1-based numbers the ON and OFF handlers send
/// it. For example, a push on the second ON input sends 2, and a later feedback of (2, 1) writes 1
/// to the second feedback output.
/// </summary>
public void DIGIOUTPUTFEEDBACKFUNC (ushort OUTPUT, ushort STATE) 
        { 
        try 
        { 
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        
        __context__.SourceCodeLine = 192;
        // Unlike the single-output methods, this one targets a different signal on each call,
        // chosen by OUTPUT.
        DIG_OUTPUTS_FB [ OUTPUT]  .Value = (ushort) ( STATE ) ; 
        
        } 
        
        finally 
        { 
        ObjectFinallyHandler();
        } 
        
        }
        
/// <summary>
/// INP selects one of the four DIG_INPUTS_FB slots, so it has to be 1 to 4. Feedback of (4, 1)
/// writes 1 to the fourth input-state output.
/// </summary>
public void DIGIINPUTFEEDBACKFUNC (ushort INP, ushort STATE) 
        { 
        try 
        { 
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        
        __context__.SourceCodeLine = 197;
        DIG_INPUTS_FB [ INP]  .Value = (ushort) ( STATE ) ; 
        
        } 
        
        finally 
        { 
        ObjectFinallyHandler();
        } 
        
        }
        
/// <summary>
/// Same indexing as the input-state method, but on the separate four-slot frequency array. The same
/// INP therefore addresses two different outputs depending on which delegate IxtaRel calls.
/// </summary>
public void DIGIINPUTFREQFEEDBACKFUNC (ushort INP, ushort STATE) 
        { 
        try 
        { 
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        
        __context__.SourceCodeLine = 202;
        DIG_INPUTS_FREQ_FB [ INP]  .Value = (ushort) ( STATE ) ; 
        
        } 
        
        finally 
        { 
        ObjectFinallyHandler();
        } 
        
        }
        
/// <summary>
/// Writes the tamper state to TAMP_SENSOR_FB. Clearing it on the device is started separately by
/// the RESET_TAMP_SENSOR push, and this output follows whatever IxtaRel then reports.
/// </summary>
public void TAMPSENSORFEEDBACKFUNC (ushort STATE) 
        { 
        try 
        { 
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        
        __context__.SourceCodeLine = 208;
        TAMP_SENSOR_FB  .Value = (ushort) ( STATE ) ; 
        
        } 
        
        finally 
        { 
        ObjectFinallyHandler();
        } 
        
        }
        
/// <summary>
/// WALK_TEST_FB follows IxtaRel's report, not the SET_WALK_TEST push itself. The output changes
/// only when IxtaRel calls back.
/// </summary>
public void WALKTESTFEEDBACKFUNC (ushort STATE) 
        { 
        try 
        { 
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        
        __context__.SourceCodeLine = 213;
        WALK_TEST_FB  .Value = (ushort) ( STATE ) ; 
        
        } 
        
        finally 
        { 
        ObjectFinallyHandler();
        } 
        
        }
        
/// <summary>
/// LED_STANDARD_FB reflects the state IxtaRel reports after a SET_LED_STANDARD_ON or _OFF command.
/// It is not set directly by those pushes.
/// </summary>
public void LEDSTANDARDFEEDBACKFUNC (ushort STATE) 
        { 
        try 
        { 
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        
        __context__.SourceCodeLine = 219;
        LED_STANDARD_FB  .Value = (ushort) ( STATE ) ; 
        
        } 
        
        finally 
        { 
        ObjectFinallyHandler();
        } 
        
        }
        
/// <summary>
/// Boost state feedback, written unchanged. It is kept apart from the boost power and boost timeout
/// feedback, which have their own analog outputs.
/// </summary>
public void LEDBOOSTFEEDBACKFUNC (ushort STATE) 
        { 
        try 
        { 
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        
        __context__.SourceCodeLine = 224;
        LED_BOOST_FB  .Value = (ushort) ( STATE ) ; 
        
        } 
        
        finally 
        { 
        ObjectFinallyHandler();
        } 
        
        }
        
/// <summary>
/// Energy-save state feedback. The on and off commands reach IxtaRel as the texts "on" and "off",
/// and the state comes back as a ushort.
/// </summary>
public void LEDENERGYSAVEFEEDBACKFUNC (ushort STATE) 
        { 
        try 
        { 
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        
        __context__.SourceCodeLine = 229;
        LED_ENERGY_SAVE_FB  .Value = (ushort) ( STATE ) ; 
        
        } 
        
        finally 
        { 
        ObjectFinallyHandler();
        } 
        
        }
        
/// <summary>
/// Strobe state feedback, written unchanged to LED_STROBE_FB.
/// </summary>
public void LEDSTROBEFEEDBACKFUNC (ushort STATE) 
        { 
        try 
        { 
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        
        __context__.SourceCodeLine = 234;
        LED_STROBE_FB  .Value = (ushort) ( STATE ) ; 
        
        } 
        
        finally 
        { 
        ObjectFinallyHandler();
        } 
        
        }

/// <summary>
/// POWER is written to an analog output as is. The feedback range is therefore whatever IxtaRel
/// reports, up to 65535, with no scaling to or from the value sent by SET_LED_STANDARD_POWER.
/// </summary>
public void LEDSTANDARDPOWERFEEDBACKFUNC (ushort POWER) 
        { 
        try 
        { 
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        
        __context__.SourceCodeLine = 239;
        LED_STANDARD_POWER_FB  .Value = (ushort) ( POWER ) ; 
        
        } 
        
        finally 
        { 
        ObjectFinallyHandler();
        } 
        
        }
        
/// <summary>
/// Boost power feedback, unscaled like the standard power feedback.
/// </summary>
public void LEDBOOSTPOWERFEEDBACKFUNC (ushort POWER) 
        { 
        try 
        { 
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        
        __context__.SourceCodeLine = 244;
        LED_BOOST_POWER_FB  .Value = (ushort) ( POWER ) ; 
        
        } 
        
        finally 
        { 
        ObjectFinallyHandler();
        } 
        
        }
        
/// <summary>
/// Boost timeout feedback goes to an analog output unchanged. No unit conversion takes place
/// between the value sent and the value reported.
/// </summary>
public void LEDBOOSTTIMEOUTFEEDBACKFUNC (ushort TIMEOUT) 
        { 
        try 
        { 
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        
        __context__.SourceCodeLine = 249;
        LED_BOOST_TIMEOUT_FB  .Value = (ushort) ( TIMEOUT ) ; 
        
        } 
        
        finally 
        { 
        ObjectFinallyHandler();
        } 
        
        }
        
/// <summary>
/// Energy-save power feedback, written unchanged to its analog output.
/// </summary>
public void LEDENERGYSAVEPOWERFEEDBACKFUNC (ushort POWER) 
        { 
        try 
        { 
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        
        __context__.SourceCodeLine = 254;
        LED_ENERGY_SAVE_POWER_FB  .Value = (ushort) ( POWER ) ; 
        
        } 
        
        finally 
        { 
        ObjectFinallyHandler();
        } 
        
        }
        
/// <summary>
/// Strobe timeout feedback, unscaled, like the boost timeout.
/// </summary>
public void LEDSTROBETIMEOUTFEEDBACKFUNC (ushort TIMEOUT) 
        { 
        try 
        { 
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        
        __context__.SourceCodeLine = 259;
        LED_STROBE_TIMEOUT_FB  .Value = (ushort) ( TIMEOUT ) ; 
        
        } 
        
        finally 
        { 
        ObjectFinallyHandler();
        } 
        
        }
        
/// <summary>
/// Mirrors IxtaRel's busy flag onto BUSY. The input handlers do not check it, so commands are
/// forwarded whether BUSY is high or low.
/// </summary>
public void BUSYFEEDBACKFUNC (ushort STATE) 
        { 
        try 
        { 
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        
        __context__.SourceCodeLine = 264;
        BUSY  .Value = (ushort) ( STATE ) ; 
        
        } 
        
        finally 
        { 
        ObjectFinallyHandler();
        } 
        
        }
        
/// <summary>
/// COMMS_INITIALISED goes high only when IxtaRel reports it, which can only happen once this
/// delegate is attached in FunctionMain. Inputs are not blocked while it is low.
/// </summary>
public void COMMSINITIALISEDFEEDBACKFUNC (ushort STATE) 
        { 
        try 
        { 
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        
        __context__.SourceCodeLine = 269;
        COMMS_INITIALISED  .Value = (ushort) ( STATE ) ; 
        
        } 
        
        finally 
        { 
        ObjectFinallyHandler();
        } 
        
        }
        
/// <summary>
/// Input handlers take the event as an object and return an object, as the handler wrapper
/// requires. The catch sends any exception from the IxtaRel call to ObjectCatchHandler, so it does
/// not escape the input event.
/// </summary>
object SET_WALK_TEST_OnPush_0 ( Object __EventInfo__ )

    { 
    // The wrapper passes SignalEventArgs typed as object. The cast recovers it so that both the
    // execution context and the finally handler are tied to this event.
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        #region Start the walk test on the hub
        
        
        __context__.SourceCodeLine = 279;
        // The command carries no value from the input, so every push makes a new call, even if a
        // walk test is already running.
        IXTARELINSTANCE . SetWalkTest ( ) ; 
        
        #endregion
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    // Returning the instance satisfies the object-returning handler signature. Every input handler
    // below ends the same way.
    return this;
    
}

/// <summary>
/// Asks IxtaRel to configure alarms with no arguments. The alarm limits it can use are the ones
/// sent earlier through Initialise.
/// </summary>
object CONFIGURE_ALARMS_OnPush_1 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        #region Send config alarms command
        
        
        __context__.SourceCodeLine = 283;
        // Pushing this before the delayed Initialise has run still makes the call, because nothing
        // here waits for COMMS_INITIALISED.
        IXTARELINSTANCE . ConfigureAlarms ( ) ; 
        
        #endregion
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Each push sends the tamper reset. The TAMP_SENSOR_FB output changes only when IxtaRel later
/// reports the new state.
/// </summary>
object RESET_TAMP_SENSOR_OnPush_2 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        #region Send reset tamper sensor command
        
        
        __context__.SourceCodeLine = 288;
        IXTARELINSTANCE . ResetTamperingSensor ( ) ; 
        
        #endregion
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// One handler serves all three ON inputs, because the registration loop adds the same method to
/// every slot.
/// </summary>
object DIG_OUTPUTS_ON_OnPush_3 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        // Starts at 0 each time and is then overwritten with the 1-based position of the pushed
        // input.
        ushort INDEX = 0;
        
        
        __context__.SourceCodeLine = 295;
        // GetLastModifiedArrayIndex reads which element raised this event, and it is the only way
        // to tell the three shared inputs apart. The slots are filled at 1 to 3, so pushing the
        // third ON input yields 3.
        INDEX = (ushort) ( Functions.GetLastModifiedArrayIndex( __SignalEventArg__ ) ) ; 
        __context__.SourceCodeLine = 297;
        // Widening the ushort to int loses nothing. IxtaRel receives the same 1-based number that
        // DIGIOUTPUTFEEDBACKFUNC later expects back.
        IXTARELINSTANCE . SetDigitalOutputOn ( ((int)INDEX) ) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Shared by all three OFF inputs, just as the ON handler is shared by the ON inputs.
/// </summary>
object DIG_OUTPUTS_OFF_OnPush_4 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        ushort INDEX = 0;
        
        
        __context__.SourceCodeLine = 305;
        // The index is relative to DIG_OUTPUTS_OFF. The first OFF input, signal index 15, still
        // yields 1, so ON and OFF for the same output send the same number.
        INDEX = (ushort) ( Functions.GetLastModifiedArrayIndex( __SignalEventArg__ ) ) ; 
        __context__.SourceCodeLine = 307;
        IXTARELINSTANCE . SetDigitalOutputOff ( ((int)INDEX) ) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Every change of DEBUG is passed whole to ConsoleCommand. The input is declared with a
/// 255-character limit.
/// </summary>
object DEBUG_OnChange_5 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        #region Execute console command
        
        
        __context__.SourceCodeLine = 313;
        // ToSimplSharpString hands over the serial value in the type the IxtaRel method takes.
        // Elsewhere in the class, strings go to Initialise as ordinary strings through ToString.
        IXTARELINSTANCE . ConsoleCommand ( DEBUG .ToSimplSharpString( )) ; 
        
        #endregion
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// HTTP_RX is declared with a 200-character limit. Each change is forwarded on its own; no
/// buffering or joining of pieces happens here, so IxtaRel sees every piece as a separate call.
/// </summary>
object HTTP_RX_OnChange_6 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        #region Receive HTTP Server downloaded data
        
        
        __context__.SourceCodeLine = 318;
        IXTARELINSTANCE . HTTPRequestReceived ( HTTP_RX .ToSimplSharpString( )) ; 
        
        #endregion
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// UshortValue forwards the raw analog value, anywhere from 0 to 65535, with no scaling or clamping
/// here. Sending 100 passes 100, and sending 65535 passes 65535.
/// </summary>
object SET_LED_STANDARD_POWER_OnChange_7 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        #region Set LED power percentage
        
        
        __context__.SourceCodeLine = 323;
        IXTARELINSTANCE . SetLedStandardPower ( SET_LED_STANDARD_POWER  .UshortValue ) ; 
        
        #endregion
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

object SET_LED_STANDARD_ON_OnPush_8 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        #region Set LED standard on
        
        
        __context__.SourceCodeLine = 329;
        // The mode is chosen by the literal text "on". SetLedStandard takes a string, so the exact
        // spelling matters.
        IXTARELINSTANCE . SetLedStandard ( "on") ; 
        
        #endregion
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

object SET_LED_STANDARD_OFF_OnPush_9 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        #region Set LED standard off
        
        
        __context__.SourceCodeLine = 334;
        // Same method as the ON handler with "off". The two pushes differ only in this text.
        IXTARELINSTANCE . SetLedStandard ( "off") ; 
        
        #endregion
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Raw analog value, unscaled, just like standard power.
/// </summary>
object SET_LED_BOOST_POWER_OnChange_10 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        #region Set LED power percentage
        
        
        __context__.SourceCodeLine = 340;
        // The handler fires on every analog change, so ramping the input sends one call for each
        // intermediate value.
        IXTARELINSTANCE . SetLedBoostPower ( SET_LED_BOOST_POWER  .UshortValue ) ; 
        
        #endregion
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Forwards the boost timeout value unchanged. Any unit is defined by IxtaRel, not here.
/// </summary>
object SET_LED_BOOST_TIMEOUT_OnChange_11 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        #region Set LED boost timeout
        
        
        __context__.SourceCodeLine = 345;
        IXTARELINSTANCE . SetLedBoostTimeout ( SET_LED_BOOST_TIMEOUT  .UshortValue ) ; 
        
        #endregion
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Turns boost on by sending the text "on".
/// </summary>
object SET_LED_BOOST_ON_OnPush_12 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        #region Set LED boost on
        
        
        __context__.SourceCodeLine = 350;
        // Sends only the mode text. Boost power and timeout are set by their own analog inputs and
        // are not resent here.
        IXTARELINSTANCE . SetLedBoost ( "on") ; 
        
        #endregion
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Turns boost off by sending the text "off".
/// </summary>
object SET_LED_BOOST_OFF_OnPush_13 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        #region Set LED boost off
        
        
        __context__.SourceCodeLine = 355;
        IXTARELINSTANCE . SetLedBoost ( "off") ; 
        
        #endregion
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Raw energy-save power value, forwarded on every change with no scaling.
/// </summary>
object SET_LED_ENERGY_SAVE_POWER_OnChange_14 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        #region Set LED power percentage
        
        
        __context__.SourceCodeLine = 360;
        IXTARELINSTANCE . SetLedEnergySavePower ( SET_LED_ENERGY_SAVE_POWER  .UshortValue ) ; 
        
        #endregion
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Energy save on, sent as "on".
/// </summary>
object SET_LED_ENERGY_SAVE_ON_OnPush_15 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        #region Set LED energy save on
        
        
        __context__.SourceCodeLine = 365;
        IXTARELINSTANCE . SetLedEnergySave ( "on") ; 
        
        #endregion
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Energy save off, sent as "off".
/// </summary>
object SET_LED_ENERGY_SAVE_OFF_OnPush_16 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        #region Set LED energy save off
        
        
        __context__.SourceCodeLine = 370;
        IXTARELINSTANCE . SetLedEnergySave ( "off") ; 
        
        #endregion
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

object SET_LED_STROBE_TYPE_OnPush_17 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Forwards the strobe timeout unchanged on every analog change.
/// </summary>
object SET_LED_STROBE_TIMEOUT_OnChange_18 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        #region Set LED strobe timeout
        
        
        __context__.SourceCodeLine = 379;
        IXTARELINSTANCE . SetLedStrobeTimeout ( SET_LED_STROBE_TIMEOUT  .UshortValue ) ; 
        
        #endregion
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Strobe on, sent as "on".
/// </summary>
object SET_LED_STROBE_ON_OnPush_19 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        #region Set LED strobe on
        
        
        __context__.SourceCodeLine = 384;
        // Uses the same on/off string convention as the standard, boost and energy-save handlers.
        IXTARELINSTANCE . SetLedStrobe ( "on") ; 
        
        #endregion
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Strobe off, sent as "off".
/// </summary>
object SET_LED_STROBE_OFF_OnPush_20 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        #region Set LED strobe off
        
        
        __context__.SourceCodeLine = 389;
        IXTARELINSTANCE . SetLedStrobe ( "off") ; 
        
        #endregion
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Run by the framework once the module starts, after both initialise overrides have built the
/// signals and the IxtaRel object.
/// </summary>
public override object FunctionMain (  object __obj__ ) 
    { 
    try
    {
        SplusExecutionContext __context__ = SplusFunctionMainStartCode();
        __context__.SourceCodeLine = 400;
        // Blocks until the framework reports that initialisation has finished, so none of the
        // delegates below are attached any earlier.
        WaitForInitializationComplete ( ) ; 
        __context__.SourceCodeLine = 402;
        // Each line binds one IxtaRel delegate field to a feedback method. The cast names the
        // delegate type: StringParamDelegate takes a SimplSharpString, IntParamDelegate one ushort
        // and TwoIntParamDelegate two. A method with different parameters fails to compile.
        IXTARELINSTANCE . TemperatureFeedback = (IxtaRel.StringParamDelegate)TEMPFEEDBACKFUNC; 
        __context__.SourceCodeLine = 403;
        IXTARELINSTANCE . TempUpperAlarmFeedback = (IxtaRel.IntParamDelegate)TEMPUPPERALARMFEEDBACKFUNC; 
        __context__.SourceCodeLine = 404;
        IXTARELINSTANCE . TempLowerAlarmFeedback = (IxtaRel.IntParamDelegate)TEMPLOWERALARMFEEDBACKFUNC; 
        __context__.SourceCodeLine = 405;
        IXTARELINSTANCE . PIRStatFeedback = (IxtaRel.IntParamDelegate)PIRSTATFEEDBACKFUNC; 
        __context__.SourceCodeLine = 406;
        IXTARELINSTANCE . TampSensorFeedback = (IxtaRel.IntParamDelegate)TAMPSENSORFEEDBACKFUNC; 
        __context__.SourceCodeLine = 407;
        IXTARELINSTANCE . WalkTestFeedback = (IxtaRel.IntParamDelegate)WALKTESTFEEDBACKFUNC; 
        __context__.SourceCodeLine = 408;
        IXTARELINSTANCE . LightLevelFeedback = (IxtaRel.StringParamDelegate)LIGHTFEEDBACKFUNC; 
        __context__.SourceCodeLine = 409;
        IXTARELINSTANCE . LowLightLevelFeedback = (IxtaRel.IntParamDelegate)LOWLIGHTLEVELFEEDBACKFUNC; 
        __context__.SourceCodeLine = 410;
        // The three two-argument delegates carry an index and a state. The receiving methods use
        // the index directly as an array slot.
        IXTARELINSTANCE . DigitalOutputFeedback = (IxtaRel.TwoIntParamDelegate)DIGIOUTPUTFEEDBACKFUNC; 
        __context__.SourceCodeLine = 411;
        IXTARELINSTANCE . DigitalInputFeedback = (IxtaRel.TwoIntParamDelegate)DIGIINPUTFEEDBACKFUNC; 
        __context__.SourceCodeLine = 412;
        IXTARELINSTANCE . DigitalInputFreqFeedback = (IxtaRel.TwoIntParamDelegate)DIGIINPUTFREQFEEDBACKFUNC; 
        __context__.SourceCodeLine = 413;
        IXTARELINSTANCE . Analog1Feedback = (IxtaRel.StringParamDelegate)ANALOG1FEEDBACKFUNC; 
        __context__.SourceCodeLine = 414;
        IXTARELINSTANCE . Analog1UpperAlarmFeedback = (IxtaRel.IntParamDelegate)ANALOG1UPPERALARMFEEDBACKFUNC; 
        __context__.SourceCodeLine = 415;
        IXTARELINSTANCE . Analog1LowerAlarmFeedback = (IxtaRel.IntParamDelegate)ANALOG1LOWERALARMFEEDBACKFUNC; 
        __context__.SourceCodeLine = 417;
        // LED power and timeout feedback go to analog outputs. The state feedback below goes to
        // digital outputs.
        IXTARELINSTANCE . LedStandardPowerFeedback = (IxtaRel.IntParamDelegate)LEDSTANDARDPOWERFEEDBACKFUNC; 
        __context__.SourceCodeLine = 418;
        IXTARELINSTANCE . LedBoostPowerFeedback = (IxtaRel.IntParamDelegate)LEDBOOSTPOWERFEEDBACKFUNC; 
        __context__.SourceCodeLine = 419;
        IXTARELINSTANCE . LedBoostTimeoutFeedback = (IxtaRel.IntParamDelegate)LEDBOOSTTIMEOUTFEEDBACKFUNC; 
        __context__.SourceCodeLine = 420;
        IXTARELINSTANCE . LedEnergySavePowerFeedback = (IxtaRel.IntParamDelegate)LEDENERGYSAVEPOWERFEEDBACKFUNC; 
        __context__.SourceCodeLine = 421;
        IXTARELINSTANCE . LedStrobeTimeoutFeedback = (IxtaRel.IntParamDelegate)LEDSTROBETIMEOUTFEEDBACKFUNC; 
        __context__.SourceCodeLine = 423;
        IXTARELINSTANCE . LedStandardFeedback = (IxtaRel.IntParamDelegate)LEDSTANDARDFEEDBACKFUNC; 
        __context__.SourceCodeLine = 424;
        IXTARELINSTANCE . LedBoostFeedback = (IxtaRel.IntParamDelegate)LEDBOOSTFEEDBACKFUNC; 
        __context__.SourceCodeLine = 425;
        IXTARELINSTANCE . LedEnergySaveFeedback = (IxtaRel.IntParamDelegate)LEDENERGYSAVEFEEDBACKFUNC; 
        __context__.SourceCodeLine = 426;
        IXTARELINSTANCE . LedStrobeFeedback = (IxtaRel.IntParamDelegate)LEDSTROBEFEEDBACKFUNC; 
        __context__.SourceCodeLine = 428;
        // BUSY and COMMS_INITIALISED are attached last, but still before the wait is created.
        // Every delegate is therefore in place before Initialise can run.
        IXTARELINSTANCE . BusyFeedback = (IxtaRel.IntParamDelegate)BUSYFEEDBACKFUNC; 
        __context__.SourceCodeLine = 429;
        IXTARELINSTANCE . CommsInitialisedFeedback = (IxtaRel.IntParamDelegate)COMMSINITIALISEDFEEDBACKFUNC; 
        __context__.SourceCodeLine = 431;
        // Schedules the Initialise callback after 200 hundredths of a second, that is two seconds.
        // FunctionMain returns without waiting, so the delay gives the string inputs time to
        // receive the IP address and credentials.
        CreateWait ( "__SPLS_TMPVAR__WAITLABEL_7__" , 200 , __SPLS_TMPVAR__WAITLABEL_7___Callback ) ;
        
        
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(); }
    // The argument passed in is returned unchanged.
    return __obj__;
    }
    
/// <summary>
/// Runs once, on its own thread, when the wait created in FunctionMain expires.
/// </summary>
public void __SPLS_TMPVAR__WAITLABEL_7___CallbackFn( object stateInfo )
{
    try
    {
        // The framework passes the expired Wait as object state. The cast is needed both to open
        // the context and to remove the wait.
        Wait __LocalWait__ = (Wait)stateInfo;
        SplusExecutionContext __context__ = SplusThreadStartCode(__LocalWait__);
        // Takes this wait off the object's list of pending waits before any work is done. The
        // removal happens even if Initialise later throws.
        __LocalWait__.RemoveFromList();
        
        // IPADDRESS, USERNAME and PASSWORD are serial inputs that are read only here. Their values
        // must have arrived within the two-second delay; later changes are never forwarded,
        // because these inputs have no change handlers.
        __context__.SourceCodeLine = 433;
        // Argument order must match IxtaRel.Initialise exactly. Nearly all of these are strings,
        // so swapping two of them still compiles and silently sends the wrong limit. DEVICETYPE
        // and USEFAHRENHEIT are the only numeric parameters. Every threshold, hysteresis and
        // frequency limit goes across as the text typed into the parameter, with no parsing or
        // range check here.
        IXTARELINSTANCE . Initialise ( IPADDRESS .ToString( ), DEVICETYPE  .Value , USEFAHRENHEIT  .Value , UPPERTEMPERATURE .ToString( ), LOWERTEMPERATURE .ToString( ), LUXLEVEL .ToString( ), HYSTERESIS .ToString( ), PIRALARMACTIVATION .ToString( ), LIGHTLIMIT .ToString( ), UPPERANALOGLIMIT .ToString( ), LOWERANALOGLIMIT .ToString( ), INPUT1UPPERFREQ .ToString( ), INPUT1LOWERFREQ .ToString( ), INPUT2UPPERFREQ .ToString( ), INPUT2LOWERFREQ .ToString( ), INPUT3UPPERFREQ .ToString( ), INPUT3LOWERFREQ .ToString( ), INPUT4UPPERFREQ .ToString( ), INPUT4LOWERFREQ .ToString( ), USERNAME .ToString( ), PASSWORD .ToString( )) ; 
        
        
    }
        
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(); }
}

/// <summary>
/// Builds each signal object and registers it in the matching base-class list under the same index
/// constant. Handlers are attached only after every signal exists.
/// </summary>
public override void LogosSplusInitialize()
{
    // Created first and taking this object as its caller. It is assigned to NVRAM only after its
    // attribute list has been filled at the end.
    _SplusNVRAM = new SplusNVRAM( this );
    
    SET_WALK_TEST = new Crestron.Logos.SplusObjects.DigitalInput( SET_WALK_TEST__DigitalInput__, this );
    m_DigitalInputList.Add( SET_WALK_TEST__DigitalInput__, SET_WALK_TEST );
    
    RESET_TAMP_SENSOR = new Crestron.Logos.SplusObjects.DigitalInput( RESET_TAMP_SENSOR__DigitalInput__, this );
    m_DigitalInputList.Add( RESET_TAMP_SENSOR__DigitalInput__, RESET_TAMP_SENSOR );
    
    CONFIGURE_ALARMS = new Crestron.Logos.SplusObjects.DigitalInput( CONFIGURE_ALARMS__DigitalInput__, this );
    m_DigitalInputList.Add( CONFIGURE_ALARMS__DigitalInput__, CONFIGURE_ALARMS );
    
    SET_LED_STANDARD_ON = new Crestron.Logos.SplusObjects.DigitalInput( SET_LED_STANDARD_ON__DigitalInput__, this );
    m_DigitalInputList.Add( SET_LED_STANDARD_ON__DigitalInput__, SET_LED_STANDARD_ON );
    
    SET_LED_STANDARD_OFF = new Crestron.Logos.SplusObjects.DigitalInput( SET_LED_STANDARD_OFF__DigitalInput__, this );
    m_DigitalInputList.Add( SET_LED_STANDARD_OFF__DigitalInput__, SET_LED_STANDARD_OFF );
    
    SET_LED_BOOST_ON = new Crestron.Logos.SplusObjects.DigitalInput( SET_LED_BOOST_ON__DigitalInput__, this );
    m_DigitalInputList.Add( SET_LED_BOOST_ON__DigitalInput__, SET_LED_BOOST_ON );
    
    SET_LED_BOOST_OFF = new Crestron.Logos.SplusObjects.DigitalInput( SET_LED_BOOST_OFF__DigitalInput__, this );
    m_DigitalInputList.Add( SET_LED_BOOST_OFF__DigitalInput__, SET_LED_BOOST_OFF );
    
    SET_LED_ENERGY_SAVE_ON = new Crestron.Logos.SplusObjects.DigitalInput( SET_LED_ENERGY_SAVE_ON__DigitalInput__, this );
    m_DigitalInputList.Add( SET_LED_ENERGY_SAVE_ON__DigitalInput__, SET_LED_ENERGY_SAVE_ON );
    
    SET_LED_ENERGY_SAVE_OFF = new Crestron.Logos.SplusObjects.DigitalInput( SET_LED_ENERGY_SAVE_OFF__DigitalInput__, this );
    m_DigitalInputList.Add( SET_LED_ENERGY_SAVE_OFF__DigitalInput__, SET_LED_ENERGY_SAVE_OFF );
    
    SET_LED_STROBE_TYPE = new Crestron.Logos.SplusObjects.DigitalInput( SET_LED_STROBE_TYPE__DigitalInput__, this );
    m_DigitalInputList.Add( SET_LED_STROBE_TYPE__DigitalInput__, SET_LED_STROBE_TYPE );
    
    SET_LED_STROBE_ON = new Crestron.Logos.SplusObjects.DigitalInput( SET_LED_STROBE_ON__DigitalInput__, this );
    m_DigitalInputList.Add( SET_LED_STROBE_ON__DigitalInput__, SET_LED_STROBE_ON );
    
    SET_LED_STROBE_OFF = new Crestron.Logos.SplusObjects.DigitalInput( SET_LED_STROBE_OFF__DigitalInput__, this );
    m_DigitalInputList.Add( SET_LED_STROBE_OFF__DigitalInput__, SET_LED_STROBE_OFF );
    
    // Three inputs, 12, 13 and 14, are stored in slots 1, 2 and 3. The extra constructor argument
    // passes the array's base index, which single inputs do not take.
    DIG_OUTPUTS_ON = new InOutArray<DigitalInput>( 3, this );
    for( uint i = 0; i < 3; i++ )
    {
        DIG_OUTPUTS_ON[i+1] = new Crestron.Logos.SplusObjects.DigitalInput( DIG_OUTPUTS_ON__DigitalInput__ + i, DIG_OUTPUTS_ON__DigitalInput__, this );
        // Each element is registered under its own signal index, so the framework sees three
        // separate digital inputs.
        m_DigitalInputList.Add( DIG_OUTPUTS_ON__DigitalInput__ + i, DIG_OUTPUTS_ON[i+1] );
    }
    
    // Same pattern for OFF, giving indices 15 to 17 in slots 1 to 3.
    DIG_OUTPUTS_OFF = new InOutArray<DigitalInput>( 3, this );
    for( uint i = 0; i < 3; i++ )
    {
        DIG_OUTPUTS_OFF[i+1] = new Crestron.Logos.SplusObjects.DigitalInput( DIG_OUTPUTS_OFF__DigitalInput__ + i, DIG_OUTPUTS_OFF__DigitalInput__, this );
        m_DigitalInputList.Add( DIG_OUTPUTS_OFF__DigitalInput__ + i, DIG_OUTPUTS_OFF[i+1] );
    }
    
    COMMS_INITIALISED = new Crestron.Logos.SplusObjects.DigitalOutput( COMMS_INITIALISED__DigitalOutput__, this );
    m_DigitalOutputList.Add( COMMS_INITIALISED__DigitalOutput__, COMMS_INITIALISED );
    
    WALK_TEST_FB = new Crestron.Logos.SplusObjects.DigitalOutput( WALK_TEST_FB__DigitalOutput__, this );
    m_DigitalOutputList.Add( WALK_TEST_FB__DigitalOutput__, WALK_TEST_FB );
    
    TAMP_SENSOR_FB = new Crestron.Logos.SplusObjects.DigitalOutput( TAMP_SENSOR_FB__DigitalOutput__, this );
    m_DigitalOutputList.Add( TAMP_SENSOR_FB__DigitalOutput__, TAMP_SENSOR_FB );
    
    LOW_LIGHT_LEVEL_FB = new Crestron.Logos.SplusObjects.DigitalOutput( LOW_LIGHT_LEVEL_FB__DigitalOutput__, this );
    m_DigitalOutputList.Add( LOW_LIGHT_LEVEL_FB__DigitalOutput__, LOW_LIGHT_LEVEL_FB );
    
    PIR_FB = new Crestron.Logos.SplusObjects.DigitalOutput( PIR_FB__DigitalOutput__, this );
    m_DigitalOutputList.Add( PIR_FB__DigitalOutput__, PIR_FB );
    
    TEMPERATURE_UPPER_FB = new Crestron.Logos.SplusObjects.DigitalOutput( TEMPERATURE_UPPER_FB__DigitalOutput__, this );
    m_DigitalOutputList.Add( TEMPERATURE_UPPER_FB__DigitalOutput__, TEMPERATURE_UPPER_FB );
    
    TEMPERATURE_LOWER_FB = new Crestron.Logos.SplusObjects.DigitalOutput( TEMPERATURE_LOWER_FB__DigitalOutput__, this );
    m_DigitalOutputList.Add( TEMPERATURE_LOWER_FB__DigitalOutput__, TEMPERATURE_LOWER_FB );
    
    LED_STANDARD_FB = new Crestron.Logos.SplusObjects.DigitalOutput( LED_STANDARD_FB__DigitalOutput__, this );
    m_DigitalOutputList.Add( LED_STANDARD_FB__DigitalOutput__, LED_STANDARD_FB );
    
    LED_BOOST_FB = new Crestron.Logos.SplusObjects.DigitalOutput( LED_BOOST_FB__DigitalOutput__, this );
    m_DigitalOutputList.Add( LED_BOOST_FB__DigitalOutput__, LED_BOOST_FB );
    
    LED_ENERGY_SAVE_FB = new Crestron.Logos.SplusObjects.DigitalOutput( LED_ENERGY_SAVE_FB__DigitalOutput__, this );
    m_DigitalOutputList.Add( LED_ENERGY_SAVE_FB__DigitalOutput__, LED_ENERGY_SAVE_FB );
    
    LED_STROBE_TYPE_FB = new Crestron.Logos.SplusObjects.DigitalOutput( LED_STROBE_TYPE_FB__DigitalOutput__, this );
    m_DigitalOutputList.Add( LED_STROBE_TYPE_FB__DigitalOutput__, LED_STROBE_TYPE_FB );
    
    LED_STROBE_FB = new Crestron.Logos.SplusObjects.DigitalOutput( LED_STROBE_FB__DigitalOutput__, this );
    m_DigitalOutputList.Add( LED_STROBE_FB__DigitalOutput__, LED_STROBE_FB );
    
    ANALOG_INPUT1_UPPER_FB = new Crestron.Logos.SplusObjects.DigitalOutput( ANALOG_INPUT1_UPPER_FB__DigitalOutput__, this );
    m_DigitalOutputList.Add( ANALOG_INPUT1_UPPER_FB__DigitalOutput__, ANALOG_INPUT1_UPPER_FB );
    
    ANALOG_INPUT1_LOWER_FB = new Crestron.Logos.SplusObjects.DigitalOutput( ANALOG_INPUT1_LOWER_FB__DigitalOutput__, this );
    m_DigitalOutputList.Add( ANALOG_INPUT1_LOWER_FB__DigitalOutput__, ANALOG_INPUT1_LOWER_FB );
    
    BUSY = new Crestron.Logos.SplusObjects.DigitalOutput( BUSY__DigitalOutput__, this );
    m_DigitalOutputList.Add( BUSY__DigitalOutput__, BUSY );
    
    DIG_INPUTS_FREQ_FB = new InOutArray<DigitalOutput>( 4, this );
    for( uint i = 0; i < 4; i++ )
    {
        // Output array elements take only their own index, unlike the input arrays. Index 15 plus
        // i gives 15 to 18 for slots 1 to 4.
        DIG_INPUTS_FREQ_FB[i+1] = new Crestron.Logos.SplusObjects.DigitalOutput( DIG_INPUTS_FREQ_FB__DigitalOutput__ + i, this );
        m_DigitalOutputList.Add( DIG_INPUTS_FREQ_FB__DigitalOutput__ + i, DIG_INPUTS_FREQ_FB[i+1] );
    }
    
    DIG_INPUTS_FB = new InOutArray<DigitalOutput>( 4, this );
    for( uint i = 0; i < 4; i++ )
    {
        // Input-state outputs 19 to 22 go in slots 1 to 4.
        DIG_INPUTS_FB[i+1] = new Crestron.Logos.SplusObjects.DigitalOutput( DIG_INPUTS_FB__DigitalOutput__ + i, this );
        m_DigitalOutputList.Add( DIG_INPUTS_FB__DigitalOutput__ + i, DIG_INPUTS_FB[i+1] );
    }
    
    DIG_OUTPUTS_FB = new InOutArray<DigitalOutput>( 3, this );
    for( uint i = 0; i < 3; i++ )
    {
        // Output-state outputs 23 to 25 go in slots 1 to 3. This matches the three ON and OFF
        // inputs, so the same number addresses the same output in both directions.
        DIG_OUTPUTS_FB[i+1] = new Crestron.Logos.SplusObjects.DigitalOutput( DIG_OUTPUTS_FB__DigitalOutput__ + i, this );
        m_DigitalOutputList.Add( DIG_OUTPUTS_FB__DigitalOutput__ + i, DIG_OUTPUTS_FB[i+1] );
    }
    
    // The analog inputs take indices 0 to 4 of the shared analog/serial input range.
    SET_LED_STANDARD_POWER = new Crestron.Logos.SplusObjects.AnalogInput( SET_LED_STANDARD_POWER__AnalogSerialInput__, this );
    m_AnalogInputList.Add( SET_LED_STANDARD_POWER__AnalogSerialInput__, SET_LED_STANDARD_POWER );
    
    SET_LED_BOOST_POWER = new Crestron.Logos.SplusObjects.AnalogInput( SET_LED_BOOST_POWER__AnalogSerialInput__, this );
    m_AnalogInputList.Add( SET_LED_BOOST_POWER__AnalogSerialInput__, SET_LED_BOOST_POWER );
    
    SET_LED_BOOST_TIMEOUT = new Crestron.Logos.SplusObjects.AnalogInput( SET_LED_BOOST_TIMEOUT__AnalogSerialInput__, this );
    m_AnalogInputList.Add( SET_LED_BOOST_TIMEOUT__AnalogSerialInput__, SET_LED_BOOST_TIMEOUT );
    
    SET_LED_ENERGY_SAVE_POWER = new Crestron.Logos.SplusObjects.AnalogInput( SET_LED_ENERGY_SAVE_POWER__AnalogSerialInput__, this );
    m_AnalogInputList.Add( SET_LED_ENERGY_SAVE_POWER__AnalogSerialInput__, SET_LED_ENERGY_SAVE_POWER );
    
    SET_LED_STROBE_TIMEOUT = new Crestron.Logos.SplusObjects.AnalogInput( SET_LED_STROBE_TIMEOUT__AnalogSerialInput__, this );
    m_AnalogInputList.Add( SET_LED_STROBE_TIMEOUT__AnalogSerialInput__, SET_LED_STROBE_TIMEOUT );
    
    // Analog outputs take indices 2 to 8 of the shared analog/serial output range.
    LED_STANDARD_POWER_FB = new Crestron.Logos.SplusObjects.AnalogOutput( LED_STANDARD_POWER_FB__AnalogSerialOutput__, this );
    m_AnalogOutputList.Add( LED_STANDARD_POWER_FB__AnalogSerialOutput__, LED_STANDARD_POWER_FB );
    
    LED_BOOST_POWER_FB = new Crestron.Logos.SplusObjects.AnalogOutput( LED_BOOST_POWER_FB__AnalogSerialOutput__, this );
    m_AnalogOutputList.Add( LED_BOOST_POWER_FB__AnalogSerialOutput__, LED_BOOST_POWER_FB );
    
    LED_BOOST_TIMEOUT_FB = new Crestron.Logos.SplusObjects.AnalogOutput( LED_BOOST_TIMEOUT_FB__AnalogSerialOutput__, this );
    m_AnalogOutputList.Add( LED_BOOST_TIMEOUT_FB__AnalogSerialOutput__, LED_BOOST_TIMEOUT_FB );
    
    LED_ENERGY_SAVE_POWER_FB = new Crestron.Logos.SplusObjects.AnalogOutput( LED_ENERGY_SAVE_POWER_FB__AnalogSerialOutput__, this );
    m_AnalogOutputList.Add( LED_ENERGY_SAVE_POWER_FB__AnalogSerialOutput__, LED_ENERGY_SAVE_POWER_FB );
    
    LED_STROBE_TIMEOUT_FB = new Crestron.Logos.SplusObjects.AnalogOutput( LED_STROBE_TIMEOUT_FB__AnalogSerialOutput__, this );
    m_AnalogOutputList.Add( LED_STROBE_TIMEOUT_FB__AnalogSerialOutput__, LED_STROBE_TIMEOUT_FB );
    
    LED_POWER_FB = new Crestron.Logos.SplusObjects.AnalogOutput( LED_POWER_FB__AnalogSerialOutput__, this );
    m_AnalogOutputList.Add( LED_POWER_FB__AnalogSerialOutput__, LED_POWER_FB );
    
    LED_FB = new Crestron.Logos.SplusObjects.AnalogOutput( LED_FB__AnalogSerialOutput__, this );
    m_AnalogOutputList.Add( LED_FB__AnalogSerialOutput__, LED_FB );
    
    // The second argument caps each input's length: 255 characters for DEBUG, 200 for HTTP_RX, 50
    // for USERNAME and PASSWORD, and 20 for IPADDRESS.
    DEBUG = new Crestron.Logos.SplusObjects.StringInput( DEBUG__AnalogSerialInput__, 255, this );
    m_StringInputList.Add( DEBUG__AnalogSerialInput__, DEBUG );
    
    HTTP_RX = new Crestron.Logos.SplusObjects.StringInput( HTTP_RX__AnalogSerialInput__, 200, this );
    m_StringInputList.Add( HTTP_RX__AnalogSerialInput__, HTTP_RX );
    
    USERNAME = new Crestron.Logos.SplusObjects.StringInput( USERNAME__AnalogSerialInput__, 50, this );
    m_StringInputList.Add( USERNAME__AnalogSerialInput__, USERNAME );
    
    PASSWORD = new Crestron.Logos.SplusObjects.StringInput( PASSWORD__AnalogSerialInput__, 50, this );
    m_StringInputList.Add( PASSWORD__AnalogSerialInput__, PASSWORD );
    
    IPADDRESS = new Crestron.Logos.SplusObjects.StringInput( IPADDRESS__AnalogSerialInput__, 20, this );
    m_StringInputList.Add( IPADDRESS__AnalogSerialInput__, IPADDRESS );
    
    // String outputs are built without a length argument. They take indices 0, 1 and 9.
    LIGHT_LEVEL_FB = new Crestron.Logos.SplusObjects.StringOutput( LIGHT_LEVEL_FB__AnalogSerialOutput__, this );
    m_StringOutputList.Add( LIGHT_LEVEL_FB__AnalogSerialOutput__, LIGHT_LEVEL_FB );
    
    TEMPERATURE_FB = new Crestron.Logos.SplusObjects.StringOutput( TEMPERATURE_FB__AnalogSerialOutput__, this );
    m_StringOutputList.Add( TEMPERATURE_FB__AnalogSerialOutput__, TEMPERATURE_FB );
    
    ANALOG_INPUT1_FB = new Crestron.Logos.SplusObjects.StringOutput( ANALOG_INPUT1_FB__AnalogSerialOutput__, this );
    m_StringOutputList.Add( ANALOG_INPUT1_FB__AnalogSerialOutput__, ANALOG_INPUT1_FB );
    
    // Parameters are registered like signals but get no change handlers. They are only read when
    // Initialise runs.
    DEVICETYPE = new Crestron.Logos.SplusObjects.UShortParameter( DEVICETYPE__Parameter__, this );
    m_ParameterList.Add( DEVICETYPE__Parameter__, DEVICETYPE );
    
    USEFAHRENHEIT = new Crestron.Logos.SplusObjects.UShortParameter( USEFAHRENHEIT__Parameter__, this );
    m_ParameterList.Add( USEFAHRENHEIT__Parameter__, USEFAHRENHEIT );
    
    UPPERTEMPERATURE = new Crestron.Logos.SplusObjects.StringParameter( UPPERTEMPERATURE__Parameter__, this );
    m_ParameterList.Add( UPPERTEMPERATURE__Parameter__, UPPERTEMPERATURE );
    
    LOWERTEMPERATURE = new Crestron.Logos.SplusObjects.StringParameter( LOWERTEMPERATURE__Parameter__, this );
    m_ParameterList.Add( LOWERTEMPERATURE__Parameter__, LOWERTEMPERATURE );
    
    LUXLEVEL = new Crestron.Logos.SplusObjects.StringParameter( LUXLEVEL__Parameter__, this );
    m_ParameterList.Add( LUXLEVEL__Parameter__, LUXLEVEL );
    
    HYSTERESIS = new Crestron.Logos.SplusObjects.StringParameter( HYSTERESIS__Parameter__, this );
    m_ParameterList.Add( HYSTERESIS__Parameter__, HYSTERESIS );
    
    PIRALARMACTIVATION = new Crestron.Logos.SplusObjects.StringParameter( PIRALARMACTIVATION__Parameter__, this );
    m_ParameterList.Add( PIRALARMACTIVATION__Parameter__, PIRALARMACTIVATION );
    
    LIGHTLIMIT = new Crestron.Logos.SplusObjects.StringParameter( LIGHTLIMIT__Parameter__, this );
    m_ParameterList.Add( LIGHTLIMIT__Parameter__, LIGHTLIMIT );
    
    UPPERANALOGLIMIT = new Crestron.Logos.SplusObjects.StringParameter( UPPERANALOGLIMIT__Parameter__, this );
    m_ParameterList.Add( UPPERANALOGLIMIT__Parameter__, UPPERANALOGLIMIT );
    
    LOWERANALOGLIMIT = new Crestron.Logos.SplusObjects.StringParameter( LOWERANALOGLIMIT__Parameter__, this );
    m_ParameterList.Add( LOWERANALOGLIMIT__Parameter__, LOWERANALOGLIMIT );
    
    INPUT1UPPERFREQ = new Crestron.Logos.SplusObjects.StringParameter( INPUT1UPPERFREQ__Parameter__, this );
    m_ParameterList.Add( INPUT1UPPERFREQ__Parameter__, INPUT1UPPERFREQ );
    
    INPUT1LOWERFREQ = new Crestron.Logos.SplusObjects.StringParameter( INPUT1LOWERFREQ__Parameter__, this );
    m_ParameterList.Add( INPUT1LOWERFREQ__Parameter__, INPUT1LOWERFREQ );
    
    INPUT2UPPERFREQ = new Crestron.Logos.SplusObjects.StringParameter( INPUT2UPPERFREQ__Parameter__, this );
    m_ParameterList.Add( INPUT2UPPERFREQ__Parameter__, INPUT2UPPERFREQ );
    
    INPUT2LOWERFREQ = new Crestron.Logos.SplusObjects.StringParameter( INPUT2LOWERFREQ__Parameter__, this );
    m_ParameterList.Add( INPUT2LOWERFREQ__Parameter__, INPUT2LOWERFREQ );
    
    INPUT3UPPERFREQ = new Crestron.Logos.SplusObjects.StringParameter( INPUT3UPPERFREQ__Parameter__, this );
    m_ParameterList.Add( INPUT3UPPERFREQ__Parameter__, INPUT3UPPERFREQ );
    
    INPUT3LOWERFREQ = new Crestron.Logos.SplusObjects.StringParameter( INPUT3LOWERFREQ__Parameter__, this );
    m_ParameterList.Add( INPUT3LOWERFREQ__Parameter__, INPUT3LOWERFREQ );
    
    INPUT4UPPERFREQ = new Crestron.Logos.SplusObjects.StringParameter( INPUT4UPPERFREQ__Parameter__, this );
    m_ParameterList.Add( INPUT4UPPERFREQ__Parameter__, INPUT4UPPERFREQ );
    
    INPUT4LOWERFREQ = new Crestron.Logos.SplusObjects.StringParameter( INPUT4LOWERFREQ__Parameter__, this );
    m_ParameterList.Add( INPUT4LOWERFREQ__Parameter__, INPUT4LOWERFREQ );
    
    
    // Wraps the callback method once so that FunctionMain can hand the same delegate to
    // CreateWait.
    __SPLS_TMPVAR__WAITLABEL_7___Callback = new Crestron.Logos.SplusObjects.SplusObject.WaitFunction( __SPLS_TMPVAR__WAITLABEL_7___CallbackFn );
    
    
    // Each wrapper links one input event to one handler. Pushes trigger the digital handlers, so
    // releasing an input sends nothing.
    SET_WALK_TEST.OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( SET_WALK_TEST_OnPush_0, false ) );
    CONFIGURE_ALARMS.OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( CONFIGURE_ALARMS_OnPush_1, false ) );
    RESET_TAMP_SENSOR.OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( RESET_TAMP_SENSOR_OnPush_2, false ) );
    // The same handler is added to all three ON slots. At run time it tells them apart by the
    // modified array index.
    for( uint i = 0; i < 3; i++ )
        DIG_OUTPUTS_ON[i+1].OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( DIG_OUTPUTS_ON_OnPush_3, false ) );
        
    for( uint i = 0; i < 3; i++ )
        DIG_OUTPUTS_OFF[i+1].OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( DIG_OUTPUTS_OFF_OnPush_4, false ) );
        
    // Serial and analog inputs use change events, so each new value triggers a call, even when it
    // arrives before Initialise has run.
    DEBUG.OnSerialChange.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( DEBUG_OnChange_5, false ) );
    HTTP_RX.OnSerialChange.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( HTTP_RX_OnChange_6, false ) );
    SET_LED_STANDARD_POWER.OnAnalogChange.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( SET_LED_STANDARD_POWER_OnChange_7, false ) );
    SET_LED_STANDARD_ON.OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( SET_LED_STANDARD_ON_OnPush_8, false ) );
    SET_LED_STANDARD_OFF.OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( SET_LED_STANDARD_OFF_OnPush_9, false ) );
    SET_LED_BOOST_POWER.OnAnalogChange.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( SET_LED_BOOST_POWER_OnChange_10, false ) );
    SET_LED_BOOST_TIMEOUT.OnAnalogChange.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( SET_LED_BOOST_TIMEOUT_OnChange_11, false ) );
    SET_LED_BOOST_ON.OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( SET_LED_BOOST_ON_OnPush_12, false ) );
    SET_LED_BOOST_OFF.OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( SET_LED_BOOST_OFF_OnPush_13, false ) );
    SET_LED_ENERGY_SAVE_POWER.OnAnalogChange.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( SET_LED_ENERGY_SAVE_POWER_OnChange_14, false ) );
    SET_LED_ENERGY_SAVE_ON.OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( SET_LED_ENERGY_SAVE_ON_OnPush_15, false ) );
    SET_LED_ENERGY_SAVE_OFF.OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( SET_LED_ENERGY_SAVE_OFF_OnPush_16, false ) );
    SET_LED_STROBE_TYPE.OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( SET_LED_STROBE_TYPE_OnPush_17, false ) );
    SET_LED_STROBE_TIMEOUT.OnAnalogChange.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( SET_LED_STROBE_TIMEOUT_OnChange_18, false ) );
    SET_LED_STROBE_ON.OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( SET_LED_STROBE_ON_OnPush_19, false ) );
    SET_LED_STROBE_OFF.OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( SET_LED_STROBE_OFF_OnPush_20, false ) );
    // Fills the NVRAM structure's attribute list before the structure is handed to the base class.
    _SplusNVRAM.PopulateCustomAttributeList( true );
    
    NVRAM = _SplusNVRAM;
    
}

/// <summary>
/// Creates the only IxtaRel instance. FunctionMain attaches its delegates later, and no IxtaRel
/// method is called here.
/// </summary>
public override void LogosSimplSharpInitialize()
{
    IXTARELINSTANCE  = new IxtaRel();
    
    
}

/// <summary>
/// Passes the instance name, reference ID and string encoding to SplusObject. All signal and
/// library setup happens in the initialise overrides.
/// </summary>
public UserModuleClass_EVSATO_V2_0_1 ( string InstanceName, string ReferenceID, Crestron.Logos.SplusObjects.CrestronStringEncoding nEncodingType ) : base( InstanceName, ReferenceID, nEncodingType ) {}




/// <summary>
/// Returns 1 for null and 0 otherwise, so callers get an integer flag rather than a bool.
/// </summary>
public int IsNull( object obj )
    {
    if (obj == null) 
		{ 
		return (1);
		}
	else
		{
		return (0);
		}	
    }
    
/// <summary>
/// Empty NVRAM structure. Its only member is the constructor that hands the caller to the base
/// structure.
/// </summary>
[Crestron.Logos.SplusObjects.SplusStructAttribute(-1, true, false)]
public class SplusNVRAM : SplusStructureBase
{

    public SplusNVRAM( SplusObject __caller__ ) : base( __caller__ ) {}
    
}

/// <summary>
/// Wraps CEvent so that every bool result becomes an int, 1 for true and 0 for false. Close is
/// passed straight through.
/// </summary>
public class __CEvent__ : CEvent
{
    public __CEvent__() {}
    public void Close() { base.Close(); }
    public int Reset() { return base.Reset() ? 1 : 0; }
    public int Set() { return base.Set() ? 1 : 0; }
    /// <summary>
    /// Returns 1 if the event was set within timeOutInMs milliseconds and 0 if the wait timed out.
    /// </summary>
    public int Wait( int timeOutInMs ) { return base.Wait( timeOutInMs ) ? 1 : 0; }
}
/// <summary>
/// Same pattern for CMutex. WaitForMutex returns 1 when the mutex was obtained and 0 otherwise, and
/// ReleaseMutex and Close are passed through.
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
