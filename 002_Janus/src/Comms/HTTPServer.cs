using System;
using System.Net;
using System.Threading.Tasks;
using Crestron.SimplSharp;

namespace Janus.Comms {
	/// <summary>
	/// Listens for HTTP requests from devices on this machine's loopback address. The query string
	/// of each request (without '?') goes to the handler, and the device gets 200 OK.
	/// </summary>
	public class HTTPServer {
		private HttpListener _listener;
		private IServerRequestHandler _handler;

		/// <summary>
		/// Starts listening on port and returns at once.
		/// </summary>
		public void Initialise(int port, IServerRequestHandler handler) {
			_handler = handler;
			_listener = new HttpListener();
			_listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			_listener.Start();
			Task.Run(Listen);
		}

		public void StopListener() {
			_listener.Stop();
		}

		private async Task Listen() {
			while (_listener.IsListening) {
				HttpListenerContext context;
				try {
					context = await _listener.GetContextAsync();
				}
				catch (Exception) {
					return;	// stopped
				}
				string url = context.Request.RawUrl;
				int query = url.IndexOf('?');
				try {
					_handler.HandleResponse(query < 0 ? "" : url.Substring(query + 1));
				}
				catch (Exception ex) {
					CrestronConsole.PrintLine("HTTPServer: " + ex.Message);
				}
				context.Response.StatusCode = 200;
				context.Response.Close();
			}
		}
	}
}
