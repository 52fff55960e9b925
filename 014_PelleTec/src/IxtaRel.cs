/*
 * Drives a networked sensor or I/O unit of one of three kinds (dtect, clarius or ipa) over HTTP
 * and turns its replies and pushed callbacks into ushort and string feedback delegates. Outgoing
 * requests are built as URLs and queued on an EVSATOMessageHandler. ProcessResponse takes each
 * reply with its MessageItem and routes it by the item's Tag. Initialise must run first to store
 * the device kind, address and limits; an HTTPInitialise request to HTTPRequestReceived then
 * records the local listening port, opens the HTTP client and asks for status. ConfigureAlarms,
 * allowed only once that port is known, turns events off, deletes old Crestron alarms, adds fresh
 * ones, attaches callback actions aimed back at this control system, writes I/O settings and turns
 * events on again. The device's callbacks arrive as &-separated key=value text at
 * HTTPRequestReceived and are parsed by HandleFeedback.
 */
using System;
using System.Collections.Generic;
using Crestron.SimplSharp;
using Crestron.SimplSharp.CrestronSockets;                          // For TCP/UDP Socket Class & Enums
using Janus.Comms;
using Janus.Debug;
using Janus.MessageHandler;
using Crestron.SimplSharp.Cryptography;                             // For the MD5 hash algorithm
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;
using System.Text;
using Janus.Timer;

namespace PelleTec
{
    /// <summary>
    /// One instance per device. The host calls the public methods, and results go back through the
    /// feedback delegate properties as 0/1 flags, numbers and strings.
    /// </summary>
    public class IxtaRel
    {
        private const bool USE_LONG_NAMES = false;                      // Sets whether to use a long name when creating the alarms

        private const bool REPEATEDLY_CONFIGURE_ALARMS = false;                      // Sets whether the alarms are configured repeatedly

        /// <summary>
        /// Passed to _delayAfterMessage.CreateTimer on every ProcessResponse call; BusyFeedback(0)
        /// is raised when that timer expires.
        /// </summary>
        private const int DELAY_AFTER_MESSAGE_TIME = 500;                  // Provide a minimum amount of delay after each message is received before starting the processing of the next message

        /// <summary>
        /// Started by each ProcessResponse call. Its callback, OnDelayedMessageProcessed, clears
        /// the busy feedback after the gap that follows a reply.
        /// </summary>
        private AsyncTimer _delayAfterMessage;

        /// <summary>
        /// Set by Initialise to dtect, clarius or ipa from deviceType 1, 2 or 3; any other
        /// deviceType leaves it as it was. It selects the JSON paths, the alarm set and the URL
        /// paths, and it forms the status path /&lt;name&gt;.
        /// </summary>
        private string _deviceName;
        private string _user;
        private string _password;
        /// <summary>
        /// Null until a dtect status reply or SetWalkTest sets it to 0 or 1. SetWalkTest treats
        /// null like 0 and turns the walk test on.
        /// </summary>
        private int? _walkTestState;
        /// <summary>
        /// Current HTTP mode. ProcessResponse only switches between HTTP_DIGEST and HTTP, and any
        /// current value other than HTTP_DIGEST is replaced by HTTP_DIGEST.
        /// </summary>
        private enum ConnectionMethod
        {
            HTTP_DIGEST = 0,                                                   // Do a http connection and login
            HTTPS_DIGEST,                                                      // Do a https connection and login
            HTTP,                                                              // Do a http connection and poll
            HTTPS,                                                             // Do a https connection and poll
            ENDOFLIST,
        }
        private ushort _deviceType;
        /// <summary>
        /// A value of 1 selects f and any other value selects c when SetClariusIOSettings or
        /// SetDTectIOSettings write temperature_unit.
        /// </summary>
        private ushort _useFahrenheit;
        /// <summary>
        /// The limits are kept as strings. They go verbatim into add_alarm query strings, and
        /// HandleFeedback parses them with Convert.ToDecimal, so they must be decimal text the
        /// current culture accepts.
        /// </summary>
        private string _upperTemperature;
        private string _lowerTemperature;
        private string _luxLevel;
        private string _hysteresis;
        private string _pirAlarmActivation;
        private string _lightLimit;
        private string _upperAnalogLimit;
        private string _lowerAnalogLimit;
        private string _input1UpperFreq;
        private string _input1LowerFreq;
        private string _input2UpperFreq;
        private string _input2LowerFreq;
        private string _input3UpperFreq;
        private string _input3LowerFreq;
        private string _input4UpperFreq;
        private string _input4LowerFreq;
        /// <summary>
        /// These I/O settings are filled from get_io_settings replies. For clarius the LED values
        /// are also filled from status replies. SetClariusIOSettings and SetDTectIOSettings send
        /// them back to the device.
        /// </summary>
        private string _temperatureUnit;
        private string _distanceUnit;
        private string _pirType;
        private string _range;
        private string _pulseCount;
        private string _detectionLED;
        /// <summary>
        /// The LED power and timeout values start at 20 and 5 in the constructor. This gives the
        /// ushort conversions in the settings and status code numbers to work with before any
        /// device reply.
        /// </summary>
        private string _energySavePower;
        private string _boostPower;
        private string _boostTimeout;
        private string _strobeTimeout;
        private string _standardPower;
        private string _strobeType;
        /// <summary>
        /// Refreshed by GetCrestronIPAddress at the start of ProcessAddedAlarms and written into
        /// every alarm action's callback URL.
        /// </summary>
        private string _crestronIP;
        /// <summary>
        /// Local port that the device's callbacks target. A value of 0 means no HTTPInitialise
        /// request has arrived yet, and ConfigureAlarms refuses to run in that state.
        /// </summary>
        private int _portNum;

        private Printer _debug;
        /// <summary>
        /// Replaced with a new instance by StartNewPollTimer on every poll cycle. It stays null
        /// until plain-mode InitialiseHTTP first runs.
        /// </summary>
        private AsyncTimer _PollingTimer = null;
        /// <summary>
        /// Runs OnConfigureAlarmsCallback shortly after ConfigureAlarms returns.
        /// </summary>
        private AsyncTimer _configureAlarmsTimer = new AsyncTimer();
        public string DebugSystem { get { return _debug.Name; } }

        private string _IPAddress;                  // The device's IP address, with its port if given
        /// <summary>
        /// Created by CreateTCPServer and used by its connect and receive callbacks.
        /// </summary>
        private TCPServer _tcpServer; 
        /// <summary>
        /// Replaced on every InitialiseHTTP call with an HTTPSClient or HTTPClient, chosen by
        /// _connMethod, and then handed to _msgHandler.
        /// </summary>
        private HTTPClientBase _httpClient;
        private ConnectionMethod _connMethod;

        /// <summary>
        /// Queues MessageItem requests built from the device address. Each item's Tag decides which
        /// Process method in ProcessResponse handles the reply.
        /// </summary>
        private EVSATOMessageHandler _msgHandler;
        /// <summary>
        /// Held as properties so the same delegate instances are passed to every
        /// WaitForConnectionAsync and ReceiveDataAsync call.
        /// </summary>
        public TCPServerClientConnectCallback ClientConnectCallback { get; set; }
        public TCPServerReceiveCallback ClientReceiveCallback { get; set; }

        /// <summary>
        /// Only BusyFeedback is null-checked before it is invoked. Every other delegate here is
        /// called directly, so the host assigns them before the code that raises them runs.
        /// </summary>
        public StringParamDelegate LightLevelFeedback { get; set; }
        public IntParamDelegate LowLightLevelFeedback { get; set; }
        public TwoIntParamDelegate DigitalOutputFeedback { get; set; }
        public TwoIntParamDelegate DigitalInputFeedback { get; set; }
        public TwoIntParamDelegate DigitalInputFreqFeedback { get; set; }
        public StringParamDelegate TemperatureFeedback { get; set; }
        public IntParamDelegate TempLowerAlarmFeedback { get; set; }
        public IntParamDelegate TempUpperAlarmFeedback { get; set; }
        public StringParamDelegate Analog1Feedback { get; set; }
        public IntParamDelegate Analog1UpperAlarmFeedback { get; set; }
        public IntParamDelegate Analog1LowerAlarmFeedback { get; set; }
        public IntParamDelegate PIRStatFeedback { get; set; }
        public IntParamDelegate TampSensorFeedback { get; set; }
        public IntParamDelegate WalkTestFeedback { get; set; }
        public IntParamDelegate LedStandardPowerFeedback { get; set; }
        public IntParamDelegate LedBoostPowerFeedback { get; set; }
        public IntParamDelegate LedBoostTimeoutFeedback { get; set; }
        public IntParamDelegate LedEnergySavePowerFeedback { get; set; }
        public IntParamDelegate LedStrobeTimeoutFeedback { get; set; }
        public IntParamDelegate LedStandardFeedback { get; set; }
        public IntParamDelegate LedBoostFeedback { get; set; }
        public IntParamDelegate LedEnergySaveFeedback { get; set; }
        public IntParamDelegate LedStrobeFeedback { get; set; }
        /// <summary>
        /// Initialise sends 0 here, and HTTPRequestReceived sends 1 once it handles the
        /// HTTPInitialise request.
        /// </summary>
        public IntParamDelegate CommsInitialisedFeedback { get; set; }
        public IntParamDelegate BusyFeedback { get; set; }

        /// <summary>
        /// Wraps the TCP callbacks, builds the message handler around this instance, and sets the
        /// LED defaults with HTTP_DIGEST as the first connection mode. No network activity starts
        /// here.
        /// </summary>
        public IxtaRel()
        {
            Manager.DebugSubMessages = Manager.DebugSubsystemMessages.None;
            _debug = Manager.CreatePrinter(this);

            _msgHandler = new EVSATOMessageHandler(this);
            ClientConnectCallback = new TCPServerClientConnectCallback(ServerConnectCallback);
            ClientReceiveCallback = new TCPServerReceiveCallback(ServerReceiveCallback);

            _energySavePower = "20";
            _standardPower = "20";
            _boostPower = "20";
            _boostTimeout = "5";
            _strobeTimeout = "5";
            _portNum = 0;
            _connMethod = ConnectionMethod.HTTP_DIGEST;

            _delayAfterMessage = new AsyncTimer();
            _delayAfterMessage.Callback = OnDelayedMessageProcessed;
        }

        // This function gets called after we have delayed finishing the message processing
        // This may give the device time to register the ethernet switch requested change and it
        // should help avoid CPU spikes on the crestron
        private void OnDelayedMessageProcessed(AsyncTimer firedBy)
        {
            if(null != BusyFeedback)
                BusyFeedback(0);
        }


        /// <summary>
        /// Lets the host raise the busy state directly. OnDelayedMessageProcessed clears it again
        /// after the delay that follows the next ProcessResponse call.
        /// </summary>
        public void SetBusyFeedback(ushort busy)
        {
            if(null != BusyFeedback)
                BusyFeedback(busy);
        }

        /// <summary>
        /// Stores the settings and sends no request. The thresholds stay as strings and are used
        /// later, both in add_alarm URLs and in HandleFeedback comparisons.
        /// </summary>
        public void Initialise(string ip,
                               ushort deviceType,
                               ushort useFahrenheit,
                               string upperTemperature,
                               string lowerTemperature,
                               string luxLevel,
                               string hysteresis,
                               string pirAlarmActivation,
                               string lightLimit,
                               string upperAnalogLimit,
                               string lowerAnalogLimit,
                               string input1UpperFreq,
                               string input1LowerFreq,
                               string input2UpperFreq,
                               string input2LowerFreq,
                               string input3UpperFreq,
                               string input3LowerFreq,
                               string input4UpperFreq,
                               string input4LowerFreq,
                               string username,
                               string password)
        {
            if (deviceType == 1)
            {
                _deviceName = "dtect";
            }
            else if (deviceType == 2)
            {
                _deviceName = "clarius";
            }
            else if (deviceType == 3)
            {
                _deviceName = "ipa";
            }

            _IPAddress = ip;
            _deviceType = deviceType;
            _useFahrenheit = useFahrenheit;
            _upperTemperature = upperTemperature;
            _lowerTemperature = lowerTemperature;
            _luxLevel = luxLevel;
            _hysteresis = hysteresis;
            _pirAlarmActivation = pirAlarmActivation;
            _lightLimit = lightLimit;
            _upperAnalogLimit = upperAnalogLimit;
            _lowerAnalogLimit = lowerAnalogLimit;
            _input1UpperFreq = input1UpperFreq;
            _input1LowerFreq = input1LowerFreq;
            _input2UpperFreq = input2UpperFreq;
            _input2LowerFreq = input2LowerFreq;
            _input3UpperFreq = input3UpperFreq;
            _input3LowerFreq = input3LowerFreq;
            _input4UpperFreq = input4UpperFreq;
            _input4LowerFreq = input4LowerFreq;
            _user = username;
            _password = password;

            // Reports comms as not yet initialised. HTTPRequestReceived raises this to 1 when the
            // HTTPInitialise request supplies the port.
            CommsInitialisedFeedback(0);
        }

        /// <summary>
        /// Builds a fresh timer each time instead of reusing one. TimerCalledBack stops the old
        /// instance and calls this again, so polls chain one 30000 period after another.
        /// </summary>
        private void StartNewPollTimer()
        {
            _debug.PrintLine("Start new timer");
            _PollingTimer = new AsyncTimer();
            _PollingTimer.Callback = new TimerCallback(TimerCalledBack);
            _PollingTimer.CreateTimer(30000);
        }

        /// <summary>
        /// When the first word contains debug in any case, the whole split command is passed to
        /// Manager.ConsoleCommand; for example, debug on is passed as [debug, on]. Other commands
        /// are ignored.
        /// </summary>
        public void ConsoleCommand(SimplSharpString cmd)
        {
            string[] splitarr;

            splitarr = cmd.ToString().Split(' ');

            if (splitarr[0].ToLower().Contains("debug"))
            {
                Manager.ConsoleCommand(splitarr);
                _debug.PrintLine("Debugging has been enabled");
            }
        }

        // This method handles the response from the device
        public void ProcessResponse(string response, MessageItem msgReady)
        {
            // Started for every reply, failures included, so BusyFeedback returns to 0 after
            // DELAY_AFTER_MESSAGE_TIME whatever the outcome.
            _delayAfterMessage.CreateTimer(DELAY_AFTER_MESSAGE_TIME);

            // If we don't get any response then switch the connection method and try again
            if (null == response || "HTTP Disabled" == response)
            {
                // Toggle between digest login and plain HTTP
                if(ConnectionMethod.HTTP_DIGEST == _connMethod)
                    _connMethod = ConnectionMethod.HTTP;
                else
                    _connMethod = ConnectionMethod.HTTP_DIGEST;

                // Rebuilds the HTTP client in the toggled mode: digest mode queues a Login
                // request, and plain mode starts polling. Two failures in a row bring it back to
                // HTTP_DIGEST.
                InitialiseHTTP();
            }
            else if ("OK" == response)
            {
                _debug.PrintLine("Received OK");
            }
            else if ("FAIL" == response)
            {
                _debug.PrintLine("Received FAIL");
            }
            else
            {
                // Any other text is treated as the body of a tagged request. Tags such as Login,
                // EnableEvents, InitialStatus or DigiOutput1 fall to the default branch and are
                // only logged.
                _debug.PrintLine("Recv: " + response);

                switch (msgReady.Tag)
                {
                    case "GetOldAlarms":
                        ProcessOldAlarms(response);
                        break;

                    case "GetAddedAlarms":
                        ProcessAddedAlarms(response);
                        break;

                    case "GetIOSettingsDTect":
                        ProcessIOSettingsDTect(response);
                        break;

                    case "GetIOSettingsClarius":
                        ProcessIOSettingsClarius(response);
                        break;

                    case "Status":
                        ProcessStatus(response);
                        break;

                    default:
                        _debug.PrintLine("Unknown response type");
                        break;
                }
            }
        }

        

        /// <summary>
        /// Wraps the reply under key json so JObject.Parse accepts it even when the body is an
        /// array or bare value. It then copies seven LED and unit settings into fields and writes
        /// them straight back with SetClariusIOSettings, which sends the unit chosen by
        /// _useFahrenheit rather than the temperature_unit just read.
        /// </summary>
        private void ProcessIOSettingsClarius(string response)
        {
            response = "{\"json\": " + response + "}";

            JObject jsonResp = JObject.Parse(response);

            _debug.PrintLine("ProcessIOSettingsClarius response: " + jsonResp);
            _debug.PrintLine("ProcessIOSettingsClarius json: " + jsonResp["json"]);
 
            _temperatureUnit = jsonResp["json"]["temperature_unit"].ToString();
            _energySavePower = jsonResp["json"]["energy_save_power"].ToString();
            _boostPower = jsonResp["json"]["boost_power"].ToString();
            _boostTimeout = jsonResp["json"]["boost_timeout"].ToString();
            _strobeTimeout = jsonResp["json"]["strobe_timeout"].ToString();
            _standardPower = jsonResp["json"]["standard_power"].ToString();
            _strobeType = jsonResp["json"]["strobe_type"].ToString();
            
            SetClariusIOSettings();
        }

        /// <summary>
        /// Uses the same json wrapping as the clarius version. It keeps range, pulse count,
        /// detection LED, PIR type and both units, then writes them back with SetDTectIOSettings;
        /// the temperature unit sent there comes from _useFahrenheit.
        /// </summary>
        private void ProcessIOSettingsDTect(string response)
        {
            response = "{\"json\": " + response + "}";

            JObject jsonResp = JObject.Parse(response);

            _debug.PrintLine("ProcessIOSettingsDTect response: " + jsonResp);
            _debug.PrintLine("ProcessIOSettingsDTect json: " + jsonResp["json"]);

            _temperatureUnit = jsonResp["json"]["temperature_unit"].ToString();
            _distanceUnit = jsonResp["json"]["distance_unit"].ToString();
            _pirType = jsonResp["json"]["pir_type"].ToString();
            _range = jsonResp["json"]["range"].ToString();
            _pulseCount = jsonResp["json"]["pulse_count"].ToString();
            _detectionLED = jsonResp["json"]["detection_led"].ToString();

            SetDTectIOSettings();
        }

        private Dictionary<string, string> GetDigestHeaders()
        {
            MD5 md5Hash = MD5.Create();
            Dictionary<string, string> headers = new Dictionary<string, string>();

            byte[] hashed = md5Hash.ComputeHash(System.Text.Encoding.UTF8.GetBytes("Hello world!"));

            headers.Add("Authorization", "Digest response=\"" + System.Text.Encoding.UTF8.GetString(hashed, 0, hashed.Length));

            return headers;
        }

        /// <summary>
        /// Parses the reply to GET /&lt;_deviceName&gt;. Only a parse failure is caught: it is
        /// logged and no feedback is sent. Which JSON paths are read depends on the device kind.
        /// </summary>
        private void ProcessStatus(string response)
        {
            JObject jsonResp;
            try
            {
                jsonResp = JObject.Parse(response);
            }
            catch (Exception ex)
            {
                _debug.PrintLine(ex.Message);
                _debug.PrintLine("Error parsing JSON: response=" + response);
                return;
            }

            _debug.PrintLine("Status response: " + jsonResp);

            string ledStandardState;
            string ledBoostState;
            string ledEnergySaveState;
            string ledStrobeState;
            string digitalOutputState;
            ushort digiOutputNum;
            ushort digiOutputStat;
            string digitalOutputState1;
            string digitalOutputState2;
            string walkTestState;

            if (_deviceName == "clarius")
            {
                // The clarius branch reads each LED mode's state plus its power and timeout
                // numbers. The (uint) casts turn the JSON numbers into text kept in the fields, so
                // later SetClariusIOSettings calls resend the device's current values.
                ledStandardState = (string)jsonResp["led"]["standard"]["state"];
                _debug.PrintLine("ledStandardState: " + ledStandardState);
                _standardPower = ((uint)jsonResp["led"]["standard"]["power"]).ToString();
                _debug.PrintLine("ledStandardPower: " + _standardPower);

                ledBoostState = (string)jsonResp["led"]["boost"]["state"];
                _debug.PrintLine("ledBoostState: " + ledBoostState);
                _boostPower = ((uint)jsonResp["led"]["boost"]["power"]).ToString();
                _debug.PrintLine("ledBoostPower: " + _boostPower);
                _boostTimeout = ((uint)jsonResp["led"]["boost"]["timeout"]).ToString();
                _debug.PrintLine("ledBoostTimeout: " + _boostTimeout);

                ledEnergySaveState = (string)jsonResp["led"]["energy_save"]["state"];
                _debug.PrintLine("ledEnergySaveState: " + ledEnergySaveState);
                _energySavePower = ((uint)jsonResp["led"]["energy_save"]["power"]).ToString();
                _debug.PrintLine("ledEnergySavePower: " + _energySavePower);

                ledStrobeState = (string)jsonResp["led"]["strobe"]["state"];
                _debug.PrintLine("ledStrobeState: " + ledStrobeState);
                _strobeTimeout = ((uint)jsonResp["led"]["strobe"]["timeout"]).ToString();
                _debug.PrintLine("ledStrobeTimeout: " + _strobeTimeout);

                digitalOutputState = (string)jsonResp["digital_outputs"]["1"]["state"];
                _debug.PrintLine("digitalOutputState: " + digitalOutputState);

                // Convert.ToUInt16 requires each stored value to be whole-number text from 0 to
                // 65535.
                LedEnergySavePowerFeedback(Convert.ToUInt16(_energySavePower));
                LedStandardPowerFeedback(Convert.ToUInt16(_standardPower));
                LedBoostPowerFeedback(Convert.ToUInt16(_boostPower));
                LedBoostTimeoutFeedback(Convert.ToUInt16(_boostTimeout));
                LedStrobeTimeoutFeedback(Convert.ToUInt16(_strobeTimeout));

                feedbackStandard(ledStandardState);
                feedbackBoost(ledBoostState);
                feedbackStrobe(ledStrobeState);
                feedbackEnergySave(ledEnergySaveState);

                // An output reported as open is sent as 1, and any other state as 0.
                digiOutputNum = 1;
                digiOutputStat = 0;
                if (digitalOutputState == "open")
                    digiOutputStat = 1;
                _debug.PrintLine("Send digital output feedback: " + digiOutputNum + " " + digiOutputStat);
                DigitalOutputFeedback(digiOutputNum, digiOutputStat);
            }
            else if (_deviceName == "dtect")
            {
                // The dtect branch reads outputs 1 and 2 and the walk test state. It keeps
                // _walkTestState in step so the next SetWalkTest toggles from the device's
                // reported state.
                digitalOutputState1 = (string)jsonResp["digital_outputs"]["1"]["state"];
                _debug.PrintLine("digitalOutputState1: " + digitalOutputState1);
                digiOutputNum = 1;
                digiOutputStat = 0;
                if (digitalOutputState1 == "open")
                    digiOutputStat = 1;
                _debug.PrintLine("Send digital output feedback: " + digiOutputNum + " " + digiOutputStat);
                DigitalOutputFeedback(digiOutputNum, digiOutputStat);

                digitalOutputState2 = (string)jsonResp["digital_outputs"]["2"]["state"];
                _debug.PrintLine("digitalOutputState2: " + digitalOutputState2);
                digiOutputNum = 2;
                digiOutputStat = 0;
                if (digitalOutputState2 == "open")
                    digiOutputStat = 1;
                _debug.PrintLine("Send digital output feedback: " + digiOutputNum + " " + digiOutputStat);
                DigitalOutputFeedback(digiOutputNum, digiOutputStat);
     
                walkTestState = (string)jsonResp["sensor"]["walk_test"]["state"];
                _debug.PrintLine("walkTestState: " + walkTestState);

                if (walkTestState == "on")
                {
                    WalkTestFeedback(1);
                    _walkTestState = 1;
                }
                else
                {
                    WalkTestFeedback(0);
                    _walkTestState = 0;
                }
            }
            else if (_deviceName == "ipa")
            {
                // The ipa branch loops over outputs keyed "1" to "3" in digital_outputs and sends
                // one feedback per output.
                for (digiOutputNum = 1; digiOutputNum <= 3; digiOutputNum++)
                {
                    digitalOutputState = (string)jsonResp["digital_outputs"][digiOutputNum.ToString()]["state"];
                    _debug.PrintLine("digitalOutputState" + digiOutputNum + ": " + digitalOutputState);
                    digiOutputStat = 0;
                    if (digitalOutputState == "open")
                        digiOutputStat = 1;
                    _debug.PrintLine("Send digital output feedback " + digiOutputNum + ": " + digiOutputStat);
                    DigitalOutputFeedback(digiOutputNum, digiOutputStat);
                }
            }
        }

        /// <summary>
        /// Handles the second alarm listing, taken after the new alarms were added, so it now holds
        /// their ids. Each alarm whose decoded name starts with Crestron gets a callback action.
        /// The control system's IP is read first because every action URL embeds it. Afterwards the
        /// I/O settings are requested for dtect and clarius, and events are turned back on by the
        /// last request queued here.
        /// </summary>
        private void ProcessAddedAlarms(string response)
        {
            response = "{\"json\": " + response + "}";

            JObject jsonResp = JObject.Parse(response);

            _debug.PrintLine("ProcessAddedAlarms response: " + jsonResp);
            _debug.PrintLine("ProcessAddedAlarms json: " + jsonResp["json"]);

            GetCrestronIPAddress();

            // Each item carries nm (a %-hex name decoded by ParseToASCII), id, pid and, for
            // input-bound alarms, in.
            foreach (JToken item in jsonResp["json"])
            {
                string alarmName = ParseToASCII((string)item["nm"]);
                _debug.PrintLine("New Alarm: " + alarmName);

                string id = (string)item["id"];
                string pid = (string)item["pid"];

                // The action is chosen by name. Names with Tamper get the tamper action, except on
                // clarius. Names with Freq get the frequency action with the alarm's input; for
                // example, in=di2 leads to a freqAlarmdi2 field. All other names get the general
                // action.
                if (alarmName.StartsWith("Crestron"))
                {
                    if(alarmName.Contains("Tamper") && _deviceName != "clarius")
                    {
                        AddTamperAction(id, pid);
                    }
                    else if(alarmName.Contains("Freq"))
                    {
                        AddFreqAction(id, pid, (string)item["in"]);
                    }
                    else
                    {
                        AddAction(id, pid);
                    }
                }
            }

            // Get the rest of the IO settings
            if (_deviceName == "dtect")
            {
                string url = "http://" + _IPAddress + "/get_io_settings";
                _msgHandler.AddMessage(new MessageItem(url, "GetIOSettingsDTect"));
            }
            // ipa has no get_io_settings step in this sequence.
            if (_deviceName == "clarius")
            {
                string url = "http://" + _IPAddress + "/get_io_settings";
                _msgHandler.AddMessage(new MessageItem(url, "GetIOSettingsClarius"));
            }
            // Now re-enable events 
            _debug.PrintLine("Globally enabling events");
            // Turns back on the events that OnConfigureAlarmsCallback turned off.
            _msgHandler.AddMessage(new MessageItem("http://" + _IPAddress + "/set_alarms_settings?global_enable=true", "EnableEvents"));
        }

        /// <summary>
        /// First reply in the ConfigureAlarms sequence. It removes every existing alarm whose
        /// decoded name begins with Crestron, so repeated runs do not add the same alarms twice. It
        /// then adds this device kind's alarm set and asks for the list again under tag
        /// GetAddedAlarms, which leads to ProcessAddedAlarms.
        /// </summary>
        private void ProcessOldAlarms(string response)
        {
            response = "{\"json\": " + response + "}";

            JObject jsonResp = JObject.Parse(response);

            _debug.PrintLine("ConfiguredAlarms response: " + jsonResp);
            _debug.PrintLine(jsonResp["json"].ToString());


            foreach (JToken item in jsonResp["json"])
            {
                string alarmName = ParseToASCII((string)item["nm"]);
                _debug.PrintLine("alarm name:" + alarmName);

                string id = (string)item["id"];

                // Only alarms created by this class are removed; they are recognised by the
                // Crestron prefix that AddAlarm, AddClariusAlarm and AddIpaAlarm put on every
                // name.
                if (alarmName.StartsWith("Crestron"))
                {
                    RemoveAlarmId(id);
                }
            }

            if (_deviceName == "dtect")
            {
                // The second argument is the device input each alarm watches. The name after
                // Crestron is what ProcessAddedAlarms later tests for Tamper and Freq.
                AddAlarm("Heartbeat", "tim");
                AddAlarm("PIR", "pir");
                AddAlarm("Lux", "lld");
                AddAlarm("Tamper", "tamp");
                AddAlarm("Temperature", "temp");

                GetConfiguredAlarms("GetAddedAlarms");
            }

            if (_deviceName == "clarius")
            {
                AddClariusAlarm("LowLight", "lld");
                AddClariusAlarm("Heartbeat", "tim");
                AddClariusAlarm("Tamper", "tamp");
                AddClariusAlarm("Temperature", "temp");
                AddClariusAlarm("DigitalInput", "di1");

                GetConfiguredAlarms("GetAddedAlarms");
            }

            if (_deviceName == "ipa")
            {
                // Each ipa digital input gets two alarms, a high-level one and a pulse_frequency
                // one. The Freq names send the second kind to AddFreqAction.
                AddIpaAlarm("DigitalIn1", "di1", "high");
                AddIpaAlarm("DigitalIn1Freq", "di1", "pulse_frequency");
                AddIpaAlarm("DigitalIn2", "di2", "high");
                AddIpaAlarm("DigitalIn2Freq", "di2", "pulse_frequency");
                AddIpaAlarm("DigitalIn3", "di3", "high");
                AddIpaAlarm("DigitalIn3Freq", "di3", "pulse_frequency");
                AddIpaAlarm("DigitalIn4", "di4", "high");
                AddIpaAlarm("DigitalIn4Freq", "di4", "pulse_frequency");
                AddIpaAlarm("AnalogIn1", "ai1", "high");
                AddIpaAlarm("Heartbeat", "tim", "high");
                AddIpaAlarm("Tamper", "tamp", "high");
                AddIpaAlarm("Temperature", "temp", "high");

                GetConfiguredAlarms("GetAddedAlarms");
            }
        }

        // Response contains ASCII escape sequences, here we convert those back to ASCII
        private string ParseToASCII(string str)
        {
            string newString = "";

            // Splits on %, so a name sent as %43%72 gives the pieces "", 43 and 72. The empty
            // leading piece is skipped and each other piece is read as hex, giving Cr. A piece
            // that is not hex throws from Convert.ToInt32.
            char[] splitChar = { '%' };
            string[] strs = str.Split(splitChar);

            foreach (string s in strs)
            {
                if (s.Length > 0)
                {
                    char newChar = Convert.ToChar(Convert.ToInt32(s, 16));
                    newString = newString + newChar;
                }
            }
            return newString;
        }

        /// <summary>
        /// Always starts from digest login. ProcessResponse moves to plain HTTP if the login gets a
        /// null or HTTP Disabled reply.
        /// </summary>
        public void CreateHTTPService()
        {
            _connMethod = ConnectionMethod.HTTP_DIGEST;

            InitialiseHTTP();
        }

        
        /// <summary>
        /// Both branches build a new client with the stored credentials and reopen the handler's
        /// comms. Digest modes queue a request tagged Login, while plain modes skip the login and
        /// start the poll timer instead.
        /// </summary>
        private void InitialiseHTTP()
        {
            if (ConnectionMethod.HTTPS_DIGEST == _connMethod || ConnectionMethod.HTTP_DIGEST == _connMethod)
            {
                if (ConnectionMethod.HTTPS_DIGEST == _connMethod)
                    _httpClient = new HTTPSClient();
                else
                    _httpClient = new HTTPClient();

                _httpClient.Initialise(_user, _password);

                _msgHandler.Initialize(_httpClient);
                _msgHandler.OpenComms();
                _msgHandler.AddMessage(new MessageItem("http://" + _IPAddress + "/login", "Login", 5000));
            }
            else if (ConnectionMethod.HTTPS == _connMethod || ConnectionMethod.HTTP == _connMethod)
            {
                if (ConnectionMethod.HTTPS == _connMethod)
                    _httpClient = new HTTPSClient();
                else
                    _httpClient = new HTTPClient();

                _httpClient.Initialise(_user, _password);

                _msgHandler.Initialize(_httpClient);
                _msgHandler.OpenComms();

                StartNewPollTimer();
            }
        }

        /// <summary>
        /// Receives text from the host's HTTP listener and splits it on &amp;. A single token
        /// containing HTTPInitialise carries the listening port. Anything else is treated as a
        /// device callback and is processed only when one of its uid tokens ends with this device's
        /// address, so callbacks for other devices are ignored.
        /// </summary>
        public void HTTPRequestReceived(SimplSharpString cmd)
        {
            _debug.PrintLine("Received: " + cmd);

            string[] tokenArr;

            tokenArr = cmd.ToString().Split('&');

            if (tokenArr.Length == 1 && tokenArr[0].Contains("HTTPInitialise"))
            {
                string port = tokenArr[0];
                // Takes the text after the first =, so HTTPInitialise=8080 gives 8080. A value
                // that int.Parse rejects with a FormatException falls back to 8080.
                string portNum = port.Substring(port.IndexOf("=") + 1, port.Length - (port.IndexOf("=") + 1));
                _debug.PrintLine("Initialising with port=" + portNum);
                try
                {
                    _portNum = int.Parse(portNum);
                }
                catch (FormatException)
                {
                    _debug.PrintLine("Couldn't parse port number, using 8080");
                    _portNum = 8080;
                }

                CommsInitialisedFeedback(1);

                // Once the port is stored, the HTTP client is started and a status request is
                // queued at once, so feedback does not wait for the first poll.
                CreateHTTPService();
                GetStatus();
            }
            else
            {
                bool processedAddress = false;
                foreach (string token in tokenArr)
                {
                    if (token.Contains("uid"))
                    {
                        // Matches a token such as uid=<address> against the stored _IPAddress.
                        // While the address is null or empty, nothing matches and the whole
                        // callback is dropped.
                        if(!string.IsNullOrEmpty(_IPAddress) && token.EndsWith(_IPAddress))
                        {
                            _debug.PrintLine("Matched uid our ip address: " + _IPAddress);
                            processedAddress = true;
                            break;
                        }
                    }
                }

                if(processedAddress)
                {
                    // Send the data from the device to the feedback handlers
                    foreach (string token in tokenArr)
                    {
                        _debug.PrintLine(token);
                        HandleFeedback(token);
                    }
                }
            }
        }

        /// <summary>
        /// Handles one key=value token, with the value taken as everything after the first =.
        /// Branches are tested by substring in a fixed order and the first match wins, so a key is
        /// recognised wherever its text occurs in the token.
        /// </summary>
        private void HandleFeedback(string resp)
        {
            // With temp=31.5, an upper limit of 30 and a lower limit of 10, the upper alarm is 1,
            // the lower alarm is 0 and TemperatureFeedback gets 31.5. A value equal to a limit
            // raises no alarm.
            if (resp.Contains("temp"))
            {
                string temp = resp.Substring(resp.IndexOf("=") + 1, resp.Length - (resp.IndexOf("=") + 1));
                decimal tempDec = Convert.ToDecimal(temp);
                decimal upperLimit = Convert.ToDecimal(_upperTemperature);
                decimal lowerLimit = Convert.ToDecimal(_lowerTemperature);

                if (tempDec > upperLimit)
                {
                    TempUpperAlarmFeedback(1);
                }
                else
                {
                    TempUpperAlarmFeedback(0);
                }

                if (tempDec < lowerLimit)
                {
                    TempLowerAlarmFeedback(1);
                }
                else
                {
                    TempLowerAlarmFeedback(0);
                }

                _debug.PrintLine("Send temp feedback: " + temp);
                TemperatureFeedback(temp);
            }
            else if (resp.Contains("analog1"))
            {
                // Uses the same strict comparison as temp, against _upperAnalogLimit and
                // _lowerAnalogLimit.
                string analog1 = resp.Substring(resp.IndexOf("=") + 1, resp.Length - (resp.IndexOf("=") + 1));
                decimal analog1Dec = Convert.ToDecimal(analog1);
                decimal upperLimit = Convert.ToDecimal(_upperAnalogLimit);
                decimal lowerLimit = Convert.ToDecimal(_lowerAnalogLimit);

                if (analog1Dec > upperLimit)
                {
                    Analog1UpperAlarmFeedback(1);
                }
                else
                {
                    Analog1UpperAlarmFeedback(0);
                }

                if (analog1Dec < lowerLimit)
                {
                    Analog1LowerAlarmFeedback(1);
                }
                else
                {
                    Analog1LowerAlarmFeedback(0);
                }

                _debug.PrintLine("Send temp feedback: " + analog1);
                Analog1Feedback(analog1);
            }
            else if (resp.Contains("light"))
            {
                // Only a low-light alarm exists: a light value below _luxLevel gives 1, and a
                // value equal to it or above gives 0.
                string light = resp.Substring(resp.IndexOf("=") + 1, resp.Length - (resp.IndexOf("=") + 1));
                decimal lightDec = Convert.ToDecimal(light);
                decimal lowLightLimit = Convert.ToDecimal(_luxLevel);

                if (lightDec < lowLightLimit)
                {
                    LowLightLevelFeedback(1);
                }
                else
                {
                    LowLightLevelFeedback(0);
                }

                _debug.PrintLine("Send light level feedback: " + light);
                LightLevelFeedback(light);
            }
            else if (resp.Contains("output"))
            {
                string output = resp.Substring(resp.IndexOf("=") + 1, resp.Length - (resp.IndexOf("=") + 1));

                ushort signalValue = 0;
                // The output number is the single character right after output, so output2=open
                // gives output 2 with value 1. Only open counts as 1.
                ushort digitalOutput = Convert.ToUInt16((resp.Substring(resp.IndexOf("output") + 6, 1)));

                if (output == "open")
                {
                    signalValue = 1;
                }

                _debug.PrintLine("Send digital output feedback: " + digitalOutput + " " + signalValue);
                DigitalOutputFeedback(digitalOutput, signalValue);
            }
            else if (resp.Contains("input"))
            {
                string input = resp.Substring(resp.IndexOf("=") + 1, resp.Length - (resp.IndexOf("=") + 1));

                ushort signalValue = 0;
                // input3=high gives input 3 with value 1. Both open and high count as active.
                ushort digitalInput = Convert.ToUInt16((resp.Substring(resp.IndexOf("input") + 5, 1)));

                if (input == "open" || input == "high")
                {
                    signalValue = 1;
                }

                _debug.PrintLine("Send digital input feedback: " + digitalInput + " " + signalValue);
                DigitalInputFeedback(digitalInput, signalValue);
            }
            else if (resp.Contains("freqAlarm"))
            {
                string input = resp.Substring(resp.IndexOf("=") + 1, resp.Length - (resp.IndexOf("=") + 1));

                ushort signalValue = 0;
                // freqAlarmdi is 11 characters long, so freqAlarmdi4=1 gives input 4. The value is
                // 1 only for the text 1. This key comes from the callback URLs built by
                // AddFreqAction.
                ushort digitalInput = Convert.ToUInt16((resp.Substring(resp.IndexOf("freqAlarmdi") + 11, 1)));

                if (input == "1")
                {
                    signalValue = 1;
                }

                _debug.PrintLine("Send digital input freq feedback: " + digitalInput + " " + signalValue);
                DigitalInputFreqFeedback(digitalInput, signalValue);

            }
            else if (resp.Contains("pir"))
            {
                // high gives 1, and any other value gives 0.
                string pir = resp.Substring(resp.IndexOf("=") + 1, resp.Length - (resp.IndexOf("=") + 1));

                ushort signalValue = 0;

                if (pir == "high")
                {
                    signalValue = 1;
                }

                _debug.PrintLine("Send pir feedback state: " + signalValue);
                PIRStatFeedback(signalValue);
            }
            else if (resp.Contains("tamper") || resp.Contains("tamp"))
            {
                // Covers tamper, sent by the dtect and ipa tamper actions, and tamp, sent by the
                // clarius action. Only the value 1 sets the feedback.
                string tampSensor = resp.Substring(resp.IndexOf("=") + 1, resp.Length - (resp.IndexOf("=") + 1));

                ushort signalValue = 0;

                if (tampSensor == "1")
                {
                    signalValue = 1;
                }

                _debug.PrintLine("Send tamper feedback state: " + signalValue);
                TampSensorFeedback(signalValue);
            }
        }

        public void RequestURL(string path)
        {
            // Tagged InitialStatus, which ProcessResponse has no case for, so the reply is only
            // logged.
            _msgHandler.AddMessage(new MessageItem("http://" + _IPAddress + path, "InitialStatus"));
        }

        /// <summary>
        /// Stops the timer that fired, chains a new one and then queues one status request, so each
        /// cycle polls once.
        /// </summary>
        private void TimerCalledBack(AsyncTimer from)
        {
            if(null != _PollingTimer)
                _PollingTimer.Stop();

            StartNewPollTimer();

            _debug.PrintLine("Poll status");
            GetStatus();
        }

        public void GetStatus()
        {
            _debug.PrintLine("GetStatus");
            // The reply reaches ProcessStatus through the Status tag.
            _msgHandler.AddMessage(new MessageItem("http://" + _IPAddress + "/" + _deviceName, "Status"));
        }

        private string CreateMsg(string path)
        {
            return "http://" + _IPAddress + path;
        }

        /// <summary>
        /// Needs _portNum because every alarm action sends callbacks to that port. The actual work
        /// is deferred to a timer callback.
        /// </summary>
        public void ConfigureAlarms()
        {
            if (_portNum == 0)
            {
                CrestronConsole.PrintLine("Port number is 0, please initialise comms first");
                return;
            }

            _configureAlarmsTimer.Callback = OnConfigureAlarmsCallback;

            _configureAlarmsTimer.CreateTimer(1);
        }

        /// <summary>
        /// Starts the chain: events are turned off, then the alarm list is requested under tag
        /// GetOldAlarms, which ProcessOldAlarms handles.
        /// </summary>
        private void OnConfigureAlarmsCallback(AsyncTimer myTimer)
        {
            // Disable events
            _debug.PrintLine("Globally disabling events");
            _msgHandler.AddMessage(new MessageItem("http://" + _IPAddress + "/set_alarms_settings?global_enable=false", "DisableEvents"));

            // First get the alarms that have been configured
            GetConfiguredAlarms("GetOldAlarms");
        }
        

        /// <summary>
        /// ipa lists alarms from get_enabled_alarms, and the other kinds from
        /// get_configured_alarms. msgTag decides which Process method gets the reply.
        /// </summary>
        private void GetConfiguredAlarms(string msgTag)
        {
            string endPart = "/get_configured_alarms";

            if (_deviceName == "ipa")
            {
                endPart = "/get_enabled_alarms";
            }

            string msg = "http://" + _IPAddress + endPart;

            _msgHandler.AddMessage(new MessageItem(msg, msgTag));
        }

        /// <summary>
        /// Runs the IPCONFIG console command and keeps the trimmed text after " : " on the first
        /// match of IP Address. With no match _crestronIP stays empty, and the action URLs are then
        /// built with no host.
        /// </summary>
        private void GetCrestronIPAddress()
        {
            string resultStr = "";
            _crestronIP = "";
            CrestronConsole.SendControlSystemCommand("IPCONFIG", ref resultStr);
            _debug.PrintLine(resultStr);
            Regex regex = new Regex(@"IP Address.+? : (.+)");
            MatchCollection matches = regex.Matches(resultStr);
            foreach (Match m in matches)
            {
                GroupCollection groups = m.Groups;
                _crestronIP = groups[1].ToString().Trim();
                _debug.PrintLine("Crestron IP: " + _crestronIP);
                break;
            }
        }

        /// <summary>
        /// Adds a ctu action to alarm id. Its ustart and ustop parameters are percent-encoded
        /// callback URLs aimed at _crestronIP and _portNum, with uid set to this device's address.
        /// Besides the shared field list, the start URL ends with tamper=1 and the stop URL with
        /// tamper=0, which HandleFeedback reads. Only dtect and ipa get a URL here.
        /// </summary>
        private void AddTamperAction(string id, string pid)
        {
            _debug.PrintLine("Add tamper action crestron ip: " + _crestronIP);
            string tail = "";
            if(_deviceName == "dtect")
            {
                tail = "/add_alarm_action?aid=" + id + "&type=ctu&pid=" + pid + "&ustart=http%3A%2F%2F" + _crestronIP +
                            "%3A" + _portNum + "%2F%3Fuid%3D" + _IPAddress + "%26uptime%3D%25u%26temp%3D%25t%26light%3D%25l%26pir%3D%25di1%26output1%3D%25do1%26output2%3D%25do2%26tamper%3D1" +
                            "&ustop=http%3A%2F%2F" + _crestronIP + "%3A" + _portNum + "%2F%3Fuid%3D" + _IPAddress +
                            "%26uptime%3D%25u%26temp%3D%25t%26light%3D%25l%26pir%3D%25di1%26output1%3D%25do1%26output2%3D%25do2%26tamper%3D0";
            }
            else if(_deviceName == "ipa")
            {
                tail = "/add_alarm_action?aid=" + id + "&type=ctu&pid=" + pid + "&ustart=http%3A%2F%2F" + _crestronIP +
                            "%3A" + _portNum + "%2F%3Fuid%3D" + _IPAddress + "%26uptime%3D%25u%26temp%3D%25t%26analog1%3D%25ai1%26input1%3D%25di1%26input2%3D%25di2%26input3%3D%25di3%26input4%3D%25di4%26output1%3D%25do1%26output2%3D%25do2%26output3%3D%25do3%26tamper%3D1" +
                            "&ustop=http%3A%2F%2F" + _crestronIP + "%3A" + _portNum + "%2F%3Fuid%3D" + _IPAddress +
                            "%26uptime%3D%25u%26temp%3D%25t%26analog1%3D%25ai1%26input1%3D%25di1%26input2%3D%25di2%26input3%3D%25di3%26input4%3D%25di4%26output1%3D%25do1%26output2%3D%25do2%26output3%3D%25do3%26tamper%3D0";
            }
            string msg = CreateMsg(tail);
            _debug.PrintLine("msg: " + msg);

            _msgHandler.AddMessage(new MessageItem(msg));
        }

        /// <summary>
        /// Uses the same ipa field list as AddAction, plus freqAlarm&lt;input&gt; set to 1 on start
        /// and 0 on stop. With input di3 the key is freqAlarmdi3.
        /// </summary>
        private void AddFreqAction(string id, string pid, string input)
        {
            _debug.PrintLine("Add freq action crestron ip: " + _crestronIP);
            string tail = "";
            {
                tail = "/add_alarm_action?aid=" + id + "&type=ctu&pid=" + pid + "&ustart=http%3A%2F%2F" + _crestronIP +
                            "%3A" + _portNum + "%2F%3Fuid%3D" + _IPAddress + "%26uptime%3D%25u%26temp%3D%25t%26analog1%3D%25ai1%26input1%3D%25di1%26input2%3D%25di2%26input3%3D%25di3%26input4%3D%25di4%26output1%3D%25do1%26output2%3D%25do2%26output3%3D%25do3%26freqAlarm" + input + "%3D1" +
                            "&ustop=http%3A%2F%2F" + _crestronIP + "%3A" + _portNum + "%2F%3Fuid%3D" + _IPAddress +
                            "%26uptime%3D%25u%26temp%3D%25t%26analog1%3D%25ai1%26input1%3D%25di1%26input2%3D%25di2%26input3%3D%25di3%26input4%3D%25di4%26output1%3D%25do1%26output2%3D%25do2%26output3%3D%25do3%26freqAlarm" + input + "%3D0";
            }
            string msg = CreateMsg(tail);
            _debug.PrintLine("msg: " + msg);

            _msgHandler.AddMessage(new MessageItem(msg));
        }

        /// <summary>
        /// The callback field list depends on the device kind. Its keys, such as temp, light, pir,
        /// output1, input1, analog1 and tamp, match the HandleFeedback branches. ustart and ustop
        /// carry the same list, so both report the current values.
        /// </summary>
        private void AddAction(string id, string pid)
        {
            _debug.PrintLine("Add action crestron ip: " + _crestronIP);
            string tail = "";
            if (_deviceName == "dtect")
            {
                tail = "/add_alarm_action?aid=" + id + "&type=ctu&pid=" + pid + "&ustart=http%3A%2F%2F" + _crestronIP +
                            "%3A" + _portNum + "%2F%3Fuid%3D" + _IPAddress + "%26uptime%3D%25u%26temp%3D%25t%26light%3D%25l%26pir%3D%25di1%26output1%3D%25do1%26output2%3D%25do2" +
                            "&ustop=http%3A%2F%2F" + _crestronIP + "%3A" + _portNum + "%2F%3Fuid%3D" + _IPAddress +
                            "%26uptime%3D%25u%26temp%3D%25t%26light%3D%25l%26pir%3D%25di1%26output1%3D%25do1%26output2%3D%25do2";
            }
            else if (_deviceName == "clarius")
            {
                tail = "/add_alarm_action?aid=" + id + "&type=ctu&pid=" + pid + "&ustart=http%3A%2F%2F" + _crestronIP +
                            "%3A" + _portNum + "%2F%3Fuid%3D" + _IPAddress + "%26uptime%3D%25u%26temp%3D%25t%26light%3D%25l%26power%3D%25led%26input1%3D%25di1%26output1%3D%25do1%26tamp%3D%25tp" +
                            "&ustop=http%3A%2F%2F" + _crestronIP + "%3A" + _portNum + "%2F%3Fuid%3D" + _IPAddress +
                            "%26uptime%3D%25u%26temp%3D%25t%26light%3D%25l%26power%3D%25led%26input1%3D%25di1%26output1%3D%25do1%26tamp%3D%25tp";
            }
            else if (_deviceName == "ipa")
            {
                tail = "/add_alarm_action?aid=" + id + "&type=ctu&pid=" + pid + "&ustart=http%3A%2F%2F" + _crestronIP +
                            "%3A" + _portNum + "%2F%3Fuid%3D" + _IPAddress + "%26uptime%3D%25u%26temp%3D%25t%26analog1%3D%25ai1%26input1%3D%25di1%26input2%3D%25di2%26input3%3D%25di3%26input4%3D%25di4%26output1%3D%25do1%26output2%3D%25do2%26output3%3D%25do3" +
                            "&ustop=http%3A%2F%2F" + _crestronIP + "%3A" + _portNum + "%2F%3Fuid%3D" + _IPAddress +
                            "%26uptime%3D%25u%26temp%3D%25t%26analog1%3D%25ai1%26input1%3D%25di1%26input2%3D%25di2%26input3%3D%25di3%26input4%3D%25di4%26output1%3D%25do1%26output2%3D%25do2%26output3%3D%25do3";
            }
            string msg = CreateMsg(tail);
            _debug.PrintLine("msg: " + msg);

            _msgHandler.AddMessage(new MessageItem(msg));
        }

        /// <summary>
        /// Deletes one alarm, using the id the device listed for it.
        /// </summary>
        private void RemoveAlarmId(string id)
        {
            _debug.PrintLine("Removing alarm id:- " + id);

            string remove_part = "/remove_alarm?aid=" + id;
            string msg = CreateMsg(remove_part);

            _msgHandler.AddMessage(new MessageItem(msg));
        }

        /// <summary>
        /// Chooses frequency limits by input: di1 to di4 use their own stored pair, while ai1, tim,
        /// tamp and temp send empty ulf and llf. Every alarm also carries all the analog and
        /// temperature limits plus a fixed persistence of 60000, adv true, timeout 5000 and delay
        /// 0.
        /// </summary>
        private void AddIpaAlarm(string name, string input, string triggerType)
        {
            _debug.PrintLine("AddIpaAlarm name: " + name + " input: " + input + " trigger: " + triggerType);
            string upperTemp = _upperTemperature;
            string lowerTemp = _lowerTemperature;
            string hysteresis = _hysteresis;
            string temporalPersistence = "60000";
            string advanced = "true";
            string timeoutPeriod = "5000";
            string delay = "0";
            string upperAnalogLimit = _upperAnalogLimit;
            string lowerAnalogLimit = _lowerAnalogLimit;
            string upperFrequency = "";
            string lowerFrequency = "";

            if (input == "di1")
            {
                upperFrequency = _input1UpperFreq;
                lowerFrequency = _input1LowerFreq;
            }
            else if (input == "di2")
            {
                upperFrequency = _input2UpperFreq;
                lowerFrequency = _input2LowerFreq;
            }
            else if (input == "di3")
            {
                upperFrequency = _input3UpperFreq;
                lowerFrequency = _input3LowerFreq;
            }
            else if (input == "di4")
            {
                upperFrequency = _input4UpperFreq;
                lowerFrequency = _input4LowerFreq;
            }

            StringBuilder sb = new StringBuilder();
            // id=-1 is sent for every new alarm. The Crestron prefix on nm is what
            // ProcessOldAlarms and ProcessAddedAlarms look for.
            sb.Append("/add_alarm?id=-1&nm=Crestron");
            sb.Append(name);
            sb.Append("&in=");
            sb.Append(input);
            sb.Append("&tt=");
            sb.Append(triggerType);
            sb.Append("&ula=");
            sb.Append(upperAnalogLimit);
            sb.Append("&lla=");
            sb.Append(lowerAnalogLimit);
            sb.Append("&ulf=");
            sb.Append(upperFrequency);
            sb.Append("&llf=");
            sb.Append(lowerFrequency);
            sb.Append("&ult=");
            sb.Append(upperTemp);
            sb.Append("&llt=");
            sb.Append(lowerTemp);
            sb.Append("&hy=");
            sb.Append(hysteresis);
            sb.Append("&tp=");
            sb.Append(temporalPersistence);
            sb.Append("&adv=");
            sb.Append(advanced);
            sb.Append("&to=");
            sb.Append(timeoutPeriod);
            sb.Append("&del=");
            sb.Append(delay);

            string msg = CreateMsg(sb.ToString());
            _debug.PrintLine("msg: " + msg);

            _msgHandler.AddMessage(new MessageItem(msg));
        }


        /// <summary>
        /// Every clarius alarm is sent with trigger type high and the temperature, hysteresis and
        /// lux settings, whatever its input.
        /// </summary>
        private void AddClariusAlarm(string name, string input)
        {
            _debug.PrintLine("AddClariusAlarm name: " + name + " input: " + input);
            string trigger_type = "high";
            string upperTemp = _upperTemperature;
            string lowerTemp = _lowerTemperature;
            string hysteresis = _hysteresis;
            string luxLevel = _luxLevel;

            string temporalPersistence = "60000";
            string advanced = "true";
            string timeoutPeriod = "5000";
            string delay = "0";

            StringBuilder sb = new StringBuilder();
            sb.Append("/add_alarm?id=-1&nm=Crestron");
            sb.Append(name);
            sb.Append("&in=");
            sb.Append(input);
            sb.Append("&tt=");
            sb.Append(trigger_type);
            sb.Append("&ult=");
            sb.Append(upperTemp);
            sb.Append("&llt=");
            sb.Append(lowerTemp);
            sb.Append("&hy=");
            sb.Append(hysteresis);
            sb.Append("&lux=");
            sb.Append(luxLevel);
            sb.Append("&tp=");
            sb.Append(temporalPersistence);
            sb.Append("&adv=");
            sb.Append(advanced);
            sb.Append("&to=");
            sb.Append(timeoutPeriod);
            sb.Append("&del=");
            sb.Append(delay);

            string msg = CreateMsg(sb.ToString());
            _debug.PrintLine("msg: " + msg);

            _msgHandler.AddMessage(new MessageItem(msg));
        }

        /// <summary>
        /// Sends the dtect parameter set, which includes PIR activation and the light limit but no
        /// trigger type. The name becomes Crestron&lt;name&gt;.
        /// </summary>
        private void AddAlarm(string name, string input)
        {
            _debug.PrintLine("AddAlarm name: " + name + " input: " + input);
            string upperTemp = _upperTemperature;
            string lowerTemp = _lowerTemperature;
            string hysteresis = _hysteresis;
            string luxLevel = _luxLevel;
            string pirAlarmActivation = _pirAlarmActivation;
            string lightLimit = _lightLimit;
            string temporalPersistence = "60000";            
            string advanced = "true";
            string timeoutPeriod = "5000";
            string delay = "0";

            StringBuilder sb = new StringBuilder();
            sb.Append("/add_alarm?id=-1&nm=Crestron");
            sb.Append(name);
            sb.Append("&in=");
            sb.Append(input);
            sb.Append("&ult=");
            sb.Append(upperTemp);
            sb.Append("&llt=");
            sb.Append(lowerTemp);
            sb.Append("&hy=");
            sb.Append(hysteresis);
            sb.Append("&lux=");
            sb.Append(luxLevel);
            sb.Append("&paa=");
            sb.Append(pirAlarmActivation);
            sb.Append("&ll=");
            sb.Append(lightLimit);
            sb.Append("&tp=");
            sb.Append(temporalPersistence);
            sb.Append("&adv=");
            sb.Append(advanced);
            sb.Append("&to=");
            sb.Append(timeoutPeriod);
            sb.Append("&del=");
            sb.Append(delay);

            string msg = CreateMsg(sb.ToString());
            _debug.PrintLine("msg: " + msg);

            _msgHandler.AddMessage(new MessageItem(msg));
        }

        /// <summary>
        /// Listens on portNum and hands the first connection to ServerConnectCallback.
        /// </summary>
        public void CreateTCPServer(int portNum, int bufferSize)
        {
            _tcpServer = new TCPServer();
            _tcpServer.PortNumber = portNum;
            _tcpServer.SocketStatusChange += new TCPServerSocketStatusChangeEventHandler(OnServerSocketStatusChanged);

            _tcpServer.WaitForConnectionAsync(ClientConnectCallback);
        }

        void OnServerSocketStatusChanged(TCPServer myTCPServer, uint clientIndex, SocketStatus serverSocketStatus)
        {
            _debug.PrintLine(myTCPServer + ": Socket status changed to " + serverSocketStatus);
        }

        /// <summary>
        /// Logs the client and starts reading from it. ServerReceiveCallback schedules the later
        /// reads.
        /// </summary>
        void ServerConnectCallback(TCPServer server, uint clientIndex)
        {
            _debug.PrintLine("Connection from " + server.AddressServerAcceptedConnectionFrom);
            _debug.PrintLine(_tcpServer.ClientConnected(clientIndex).ToString());
            _tcpServer.ReceiveDataAsync(clientIndex, ClientReceiveCallback);
        }

        void ServerReceiveCallback(TCPServer server, uint clientIndex, int numBytes)
        {
            // Received bytes are only counted and logged; the client is read until it closes.
            _debug.PrintLine(numBytes.ToString());
            if (numBytes > 0)
                _tcpServer.ReceiveDataAsync(clientIndex, ClientReceiveCallback);
            else
                _tcpServer.Disconnect(clientIndex);
        }


        /// <summary>
        /// Toggles the walk test on the dtect path from the last known state: null or 0 sends on,
        /// and 1 sends off. Feedback and _walkTestState change at once, before any reply, and the
        /// next dtect status reply overwrites them.
        /// </summary>
        public void SetWalkTest()
        {
            string msg = "http://" + _IPAddress +"/dtect/sensor/walk_test/state/";

           if(!_walkTestState.HasValue || _walkTestState == 0)
            {
                WalkTestFeedback(1);
                msg = msg + "on";
                _walkTestState = 1;
            }
            else
            {
                WalkTestFeedback(0);
                msg = msg + "off";
                _walkTestState = 0;
            }

            _msgHandler.AddMessage(new MessageItem(msg, "WalkTest"));
        }

        public void SetDigitalOutputOn(int output)
        {
            _debug.PrintLine("DigiOutput ON: " + output);
            SetDigitalOutput(output, true);
        }

        public void SetDigitalOutputOff(int output)
        {
            _debug.PrintLine("DigiOutput OFF: " + output);
            SetDigitalOutput(output, false);
        }

        /// <summary>
        /// For output 2 and true on dtect, this gives /dtect/digital_outputs/2/state/open tagged
        /// DigiOutput2. The output feedback waits for the next status reply or callback.
        /// </summary>
        private void SetDigitalOutput(int output, bool newState)
        {
            _debug.PrintLine("DigiOutput: " + output + " newState: " + newState);
            string msg = "http://" + _IPAddress + "/" + _deviceName + "/digital_outputs/" + output +
                            "/state/";
            _debug.PrintLine("msg1: " + msg);

            if (newState)
            {
                msg = msg + "open";
            }
            else
            {
                msg = msg + "close";
            }

            _debug.PrintLine(msg);

            _msgHandler.AddMessage(new MessageItem(msg, "DigiOutput" + output));
        }

        /// <summary>
        /// Clears the feedback first, then asks the device to reset. dtect and ipa use the lid path
        /// and any other kind uses tilt, for example /clarius/tampering/tilt/state/reset.
        /// </summary>
        public void ResetTamperingSensor()
        {
            _debug.PrintLine("Reset Tampering Sensor");
            TampSensorFeedback(0);

            string msg = "http://" + _IPAddress + "/" + _deviceName + "/tampering/";

            if (_deviceName == "dtect" || _deviceName == "ipa")
            {
                msg = msg + "lid";
            }
            else
            {
                msg = msg + "tilt";
            }

            msg = msg +"/state/reset";
            _msgHandler.AddMessage(new MessageItem(msg, "tiltReset"));
        }

        /// <summary>
        /// Sends all the stored LED values together, so a setter that changes one value resends the
        /// others too. It then echoes the five numeric values to feedback, and Convert.ToUInt16
        /// needs each of them to be 0 to 65535.
        /// </summary>
        private void SetClariusIOSettings()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("/set_io_settings?energy_save_power=");
            sb.Append(_energySavePower);
            sb.Append("&standard_power=");
            sb.Append(_standardPower);
            sb.Append("&boost_power=");
            sb.Append(_boostPower);
            sb.Append("&boost_timeout=");
            sb.Append(_boostTimeout);
            sb.Append("&strobe_timeout=");
            sb.Append(_strobeTimeout);
            sb.Append("&strobe_type=");
            sb.Append(_strobeType);
            sb.Append("&temperature_unit=");            
            sb.Append(((_useFahrenheit == 1)?"f":"c"));
            
            string msg = CreateMsg(sb.ToString());
            _debug.PrintLine("msg: " + msg);

            _msgHandler.AddMessage(new MessageItem(msg));

            LedEnergySavePowerFeedback(Convert.ToUInt16(_energySavePower));
            LedStandardPowerFeedback(Convert.ToUInt16(_standardPower));
            LedBoostPowerFeedback(Convert.ToUInt16(_boostPower));
            LedBoostTimeoutFeedback(Convert.ToUInt16(_boostTimeout));
            LedStrobeTimeoutFeedback(Convert.ToUInt16(_strobeTimeout));
        }

        /// <summary>
        /// Writes back range, pulse count, detection LED and distance unit from the last
        /// get_io_settings reply, with temperature_unit set by _useFahrenheit. The LED feedback
        /// that follows reports the stored LED values, which stay at the constructor defaults
        /// unless an LED setter changed them.
        /// </summary>
        private void SetDTectIOSettings()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("/set_io_settings?range=");
            sb.Append(_range);
            sb.Append("&pulse_count=");
            sb.Append(_pulseCount);
            sb.Append("&detection_led=");
            sb.Append(_detectionLED);
            sb.Append("&temperature_unit=");
            sb.Append(((_useFahrenheit == 1) ? "f" : "c"));
            sb.Append("&distance_unit=");
            sb.Append(_distanceUnit);

            string msg = CreateMsg(sb.ToString());
            _debug.PrintLine("msg: " + msg);

            _msgHandler.AddMessage(new MessageItem(msg));

            LedEnergySavePowerFeedback(Convert.ToUInt16(_energySavePower));
            LedStandardPowerFeedback(Convert.ToUInt16(_standardPower));
            LedBoostPowerFeedback(Convert.ToUInt16(_boostPower));
            LedBoostTimeoutFeedback(Convert.ToUInt16(_boostTimeout));
            LedStrobeTimeoutFeedback(Convert.ToUInt16(_strobeTimeout));
        }

        /// <summary>
        /// Each LED setter updates one stored value and resends the whole clarius settings block.
        /// </summary>
        public void SetLedStandardPower(ushort power)
        {
            _standardPower = power.ToString();

            SetClariusIOSettings();
        }

        public void SetLedEnergySavePower(ushort power)
        {
            _energySavePower = power.ToString();

            SetClariusIOSettings();
        }

        public void SetLedBoostPower(ushort power)
        {
            _boostPower = power.ToString();

            SetClariusIOSettings();
        }

        public void SetLedBoostTimeout(ushort timeout)
        {
            _boostTimeout = timeout.ToString();

            SetClariusIOSettings();
        }

        public void SetLedStrobeTimeout(ushort timeout)
        {
            _strobeTimeout = timeout.ToString();

            SetClariusIOSettings();
        }

        /// <summary>
        /// For boost and on, this builds /&lt;_deviceName&gt;/led/boost/state/on tagged SetLedType.
        /// </summary>
        private void SetLedType(string ledType, string state)
        {
            _debug.PrintLine("SetLedType: " + ledType + "state: " + state);

            string msg = "http://" + _IPAddress + "/" + _deviceName + "/led/" + ledType + "/state/" + state;
            _debug.PrintLine("msg: " + msg);

            _debug.PrintLine(msg);

            _msgHandler.AddMessage(new MessageItem(msg, "SetLedType"));
        }


        /// <summary>
        /// Feedback is set from the requested state straight away, not from the device's reply.
        /// </summary>
        public void SetLedStandard(string state)
        {
            SetLedType("standard", state);
            feedbackStandard(state);
        }

        /// <summary>
        /// Shared with ProcessStatus, so requested and reported states map the same way: only on
        /// gives 1.
        /// </summary>
        private void feedbackStandard(string state)
        {
            if (state == "on")
            {
                LedStandardFeedback(1);
            }
            else
            {
                LedStandardFeedback(0);
            }
        }

        public void SetLedBoost(string state)
        {
            SetLedType("boost", state);
            feedbackBoost(state);
        }

        private void feedbackBoost(string state)
        {
            if (state == "on")
            {
                LedBoostFeedback(1);
            }
            else
            {
                LedBoostFeedback(0);
            }
        }

        public void SetLedEnergySave(string state)
        {
            SetLedType("energy_save", state);
            feedbackEnergySave(state);
        }

        private void feedbackEnergySave(string state)
        {
            if (state == "on")
            {
                LedEnergySaveFeedback(1);
            }
            else
            {
                LedEnergySaveFeedback(0);
            }
        }

        public void SetLedStrobe(string state)
        {
            SetLedType("strobe", state);
            feedbackStrobe(state);
        }

        private void feedbackStrobe(string state)
        {
            if (state == "on")
            {
                LedStrobeFeedback(1);
            }
            else
            {
                LedStrobeFeedback(0);
            }
        }

        /// <summary>
        /// Delegate shapes for the feedback properties: one ushort, one SimplSharpString, or a
        /// source number plus a value, for example output 2 with 1.
        /// </summary>
        public delegate void IntParamDelegate(ushort value);
        public delegate void StringParamDelegate(SimplSharpString str);
        public delegate void TwoIntParamDelegate(ushort source, ushort value);
    }
}
