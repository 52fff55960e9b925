/*
 * Bridges an HTTP server to a host program: CreateHttpService binds or rebinds the listener with
 * this object as request handler, then a timer announces the port through HttpFeedback. Every
 * query string the server hands to HandleResponse is logged and forwarded through the same
 * delegate. Console commands whose first token contains "debug" go to the debug manager.
 */
using System;
using Crestron.SimplSharp;
using Janus.Comms;
using Janus.Timer;

namespace TelvoLor
{
    public class DalreTia : IServerRequestHandler
    {

        public delegate void StringParamDelegate(SimplSharpString str);

        /// <summary>
        /// Last port given to CreateHttpService, compared there to decide whether to rebind and
        /// reported in the initialise message.
        /// </summary>
        private int _localPort;

        public string DebugSystem { get { return _debug.Name; } }

        private Janus.Debug.Printer _debug;

        private HTTPServer _httpServer = null;
        private AsyncTimer _initialiseTimer = null;

        public StringParamDelegate HttpFeedback { get; set; }

        public DalreTia()
        {
            _debug = Janus.Debug.Manager.CreatePrinter(this);
        }

        public void CreateHttpService(int localPort)
        {
            // The first call creates and binds the server. A later call naming another port
            // stops that listener and listens on the new port; the same port leaves it as it is.
            if (_httpServer == null) {
                _httpServer = new HTTPServer();
                _httpServer.Initialise(localPort, this);
            }
            else if (localPort != _localPort) {
                _httpServer.StopListener();
                _httpServer.Initialise(localPort, this);
            }
            _localPort = localPort;

            // Any earlier timer is stopped and replaced, so repeated calls restart the delay
            // before the port is announced.
            if (_initialiseTimer != null) _initialiseTimer.Stop();
            _initialiseTimer = new AsyncTimer();
            _initialiseTimer.Callback = SendInitialiseMessage;
            _initialiseTimer.CreateTimer(2000);

            _debug.PrintLine("Created HTTP server on port " + localPort);
        }

        void SendInitialiseMessage(AsyncTimer from)
        {
            _debug.PrintLine("Sending HTTPInitialise, port=" + _localPort);
            HttpFeedback("HTTPInitialise: Port=" + _localPort);
        }

        public void HandleResponse(string queryString)
        {
            _debug.PrintLine("Received: " + queryString);
            HttpFeedback(queryString);
        }

        public void ConsoleCommand(SimplSharpString cmd)
        {
            string[] tokens = cmd.ToString().Split(' ');
            // Only the first space-separated token is tested, ignoring case; "DebugOn 1" matches,
            // and all tokens are passed on.
            if (tokens[0].ToLower().Contains("debug"))
            {
                Janus.Debug.Manager.ConsoleCommand(tokens);
                _debug.PrintLine("Debugging has been enabled");
            }
        }

        public void StopListener()
        {
            _httpServer.StopListener();
        }
    }
}
