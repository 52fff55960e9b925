using System;
using System.IO;
using System.Threading;
using SensorDevice;

namespace Tests
{
    /// <summary>
    /// A sensor device stand-in on a free port and the host running GALSAVIO and EVSATO_V2_0_1
    /// wired as a control program wires them, with comms started.
    /// </summary>
    public class EvsatoRig
    {
        private readonly StringWriter _requests = new StringWriter();
        public Device Device { get; private set; }
        public HostRun Run { get; private set; }
        public string Address { get; private set; }
        public string Type { get; private set; }

        public EvsatoRig(string type, bool startComms = true)
        {
            Type = type;
            Device = new Device(type, 0);
            Device.Log = TextWriter.Synchronized(_requests);
            Device.Start();
            Address = "127.0.0.1:" + Device.Port;
            string deviceType = type == "dtect" ? "1" : type == "clarius" ? "2" : "3";
            Run = new HostRun("GALSAVIO", "EVSATO_V2_0_1", "GALSAVIO.RX>EVSATO_V2_0_1.HTTP_RX",
                "EVSATO_V2_0_1.DEVICETYPE=" + deviceType, "EVSATO_V2_0_1.UPPERTEMPERATURE=30",
                "EVSATO_V2_0_1.LOWERTEMPERATURE=10", "EVSATO_V2_0_1.LUXLEVEL=100", "EVSATO_V2_0_1.HYSTERESIS=1",
                "EVSATO_V2_0_1.UPPERANALOGLIMIT=8", "EVSATO_V2_0_1.LOWERANALOGLIMIT=2",
                "EVSATO_V2_0_1.IPADDRESS=" + Address, "EVSATO_V2_0_1.USERNAME=admin", "EVSATO_V2_0_1.PASSWORD=secret");
            // Initialise runs two seconds after start-up; comms start after it.
            Run.WaitFor("EVSATO_V2_0_1.COMMS_INITIALISED=0");
            if (startComms) StartComms();
        }

        public int Port { get; private set; }

        public void StartComms()
        {
            Port = Loopback.FreePort();
            Run.Send("GALSAVIO.INITIALISE_COMMS=1", "GALSAVIO.PORT=" + Port, "GALSAVIO.INITIALISE_COMMS=0");
            Run.WaitFor("EVSATO_V2_0_1.COMMS_INITIALISED=1");
            WaitForRequest("GET /" + Type + "\n");
        }

        public string Requests
        {
            get { return _requests.ToString(); }
        }

        /// <summary>
        /// Waits until the device has received a request line starting with text, logged at or
        /// after character from of Requests.
        /// </summary>
        public void WaitForRequest(string text, int timeoutMs = 15000, int from = 0)
        {
            DateTime end = DateTime.UtcNow.AddMilliseconds(timeoutMs);
            while (Requests.IndexOf(text, from, StringComparison.Ordinal) < 0)
            {
                if (DateTime.UtcNow > end) throw new TimeoutException("No request " + text + " in:\n" + Requests);
                Thread.Sleep(20);
            }
        }
    }
}
