/*
 * Checks IxtaRel against a local rig and a real socket. The first test takes the device through
 * Initialise, an HTTP initialise notice, a URL request and a status poll, and waits for each GET
 * to reach the rig. The second opens the device's TCP server on a free loopback port and checks
 * that the five bytes a client writes reach the receive callback.
 */
using System;
using System.Net.Sockets;
using System.Threading;
using Crestron.SimplSharp.CrestronSockets;
using PelleTec;
using Xunit;

namespace Tests
{
    public class IxtaRelTests
    {
        [Fact]
        public void RequestUrlAndGetStatusAreSentToTheDevice()
        {
            EvsatoRig rig = new EvsatoRig("dtect", false);
            IxtaRel device = new IxtaRel();
            // The feedback delegates are given no-op handlers before Initialise, so the device can
            // raise them without touching anything in the test.
            device.CommsInitialisedFeedback = value => { };
            device.DigitalOutputFeedback = (output, value) => { };
            device.WalkTestFeedback = value => { };
            device.Initialise(rig.Address, 1, 0, "30", "10", "100", "1", "", "", "", "", "", "", "", "", "", "", "", "", "admin", "secret");
            device.HTTPRequestReceived("HTTPInitialise: Port=1");
            device.RequestURL("/get_io_settings");
            rig.WaitForRequest("GET /get_io_settings");
            // A login slower than its 5 s timeout is requeued, so only what follows is checked.
            int seen = rig.Requests.Length;
            device.GetStatus();
            // The from: seen argument starts the search after the requests already recorded, so a
            // GET that arrived earlier cannot satisfy this wait.
            rig.WaitForRequest("GET /dtect", from: seen);
        }

        [Fact]
        public void TcpServerCountsTheBytesAClientSends()
        {
            int port = Loopback.FreePort();
            int received = 0;
            IxtaRel device = new IxtaRel();
            // The device's own callback is kept and called first, so its handling stays in place
            // while the wrapper records the byte count.
            TCPServerReceiveCallback logged = device.ClientReceiveCallback;
            device.ClientReceiveCallback = (server, client, count) =>
            {
                logged(server, client, count);
                received = count;
            };
            device.CreateTCPServer(port, 1024);
            using (TcpClient client = new TcpClient("127.0.0.1", port))
            {
                client.GetStream().Write(new byte[] { 1, 2, 3, 4, 5 }, 0, 5);
                // The callback arrives on another thread, so the test polls every 20 ms for up to
                // 10 s before asserting.
                DateTime end = DateTime.UtcNow.AddSeconds(10);
                while (received == 0 && DateTime.UtcNow < end) Thread.Sleep(20);
                Assert.Equal(5, received);
            }
        }
    }
}
