/*
 * Tests of the GALSAVIO HTTP listener module. StartListener raises INITIALISE_COMMS, sets PORT and
 * releases it; once listening, the module reports "HTTPInitialise: Port=" and the port on RX, and
 * then relays the query string of each incoming request to RX. The last test drives DalreTia
 * directly through HttpFeedback, CreateHttpService and StopListener. Ports come from
 * Loopback.FreePort.
 */
using System;
using System.Diagnostics;
using System.Net.Http;
using System.Threading.Tasks;
using TelvoLor;
using Xunit;

namespace Tests
{
    public class GalsavioTests
    {
        private static readonly HttpClient Http = new HttpClient();

        private static HostRun StartListener(int port)
        {
            HostRun run = new HostRun("GALSAVIO");
            // The port is set while INITIALISE_COMMS is high, and the release is what starts the
            // listener.
            run.Send("INITIALISE_COMMS=1", "PORT=" + port, "INITIALISE_COMMS=0");
            return run;
        }

        [Fact]
        public void ReleasingInitialiseCommsStartsTheListenerAndReportsItTwoSecondsLater()
        {
            int port = Loopback.FreePort();
            Stopwatch clock = Stopwatch.StartNew();
            HostRun run = StartListener(port);
            run.WaitFor("GALSAVIO.RX=HTTPInitialise: Port=" + port);
            // The 1500 to 9000 ms window covers a report about two seconds after the release.
            Assert.InRange(clock.ElapsedMilliseconds, 1500, 9000);
        }

        [Fact]
        public void PortChangeStartsTheListenerAfterItsWait()
        {
            int port = Loopback.FreePort();
            Stopwatch clock = Stopwatch.StartNew();
            HostRun run = new HostRun("GALSAVIO", "GALSAVIO.PORT=" + port);
            run.WaitFor("GALSAVIO.RX=HTTPInitialise: Port=" + port, 60000);
            // A port set alone at start takes at least 30000 ms before the listener reports.
            Assert.InRange(clock.ElapsedMilliseconds, 30000, 60000);
        }

        [Fact]
        public async Task RequestQueryIsRelayedToRx()
        {
            int port = Loopback.FreePort();
            HostRun run = StartListener(port);
            run.WaitFor("GALSAVIO.RX=HTTPInitialise: Port=" + port);
            HttpResponseMessage reply = await Http.GetAsync("http://127.0.0.1:" + port + "/?uid=127.0.0.1:8081&temp=31.5");
            Assert.Equal(200, (int)reply.StatusCode);
            run.WaitFor("GALSAVIO.RX=uid=127.0.0.1:8081&temp=31.5");
        }

        [Fact]
        public async Task LaterPortMovesTheListenerToIt()
        {
            int first = Loopback.FreePort();
            HostRun run = StartListener(first);
            run.WaitFor("GALSAVIO.RX=HTTPInitialise: Port=" + first);
            int second = Loopback.FreePort();
            run.Send("PORT=" + second).Push("INITIALISE_COMMS");
            run.WaitFor("GALSAVIO.RX=HTTPInitialise: Port=" + second);
            await Http.GetAsync("http://127.0.0.1:" + second + "/?uid=moved");
            run.WaitFor("GALSAVIO.RX=uid=moved");
            await Assert.ThrowsAnyAsync<Exception>(() => Http.GetAsync("http://127.0.0.1:" + first + "/?uid=old"));
        }

        [Fact]
        public async Task StoppedListenerTakesNoMoreRequests()
        {
            int port = Loopback.FreePort();
            string received = null;
            DalreTia relay = new DalreTia();
            // The callback gets the query without its leading "?", as the "uid=a" assertion shows.
            relay.HttpFeedback = text => received = text.ToString();
            relay.CreateHttpService(port);
            await Http.GetAsync("http://127.0.0.1:" + port + "/?uid=a");
            Assert.Equal("uid=a", received);
            relay.StopListener();
            await Assert.ThrowsAnyAsync<Exception>(() => Http.GetAsync("http://127.0.0.1:" + port + "/?uid=b"));
        }
    }
}
