using System;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace Janus.Comms {
	/// <summary>
	/// HTTP as a CommsInterface: there is no lasting connection, so Connect reports connected at
	/// once. Each SendData is a GET of the URL its bytes spell, with the credentials from
	/// Initialise answering a digest (or basic) challenge; the whole reply body comes back through
	/// onReceivedFromNetwork. A request that gets no answer is reported as a disconnection.
	/// </summary>
	public abstract class HTTPClientBase : CommsInterface {
		private const int REQUEST_TIMEOUT = 10000;

		private HttpClient _client = new HttpClient();
		private bool _isConnected = false;

		public event ConnectionStatusChangedEventHandler onConnectionStatusChanged;
		public event ReceivedFromNetworkEventHandler onReceivedFromNetwork;

		public bool IsConnected { get { return _isConnected; } }

		/// <summary>
		/// The scheme the requests use; a URL given with another scheme is sent with this one.
		/// </summary>
		protected abstract string Scheme { get; }

		public void Initialise(string user, string password) {
			HttpClientHandler handler = new HttpClientHandler();
			if (!String.IsNullOrEmpty(user)) {
				handler.Credentials = new NetworkCredential(user, password);
			}
			_client = new HttpClient(handler);
			_client.Timeout = TimeSpan.FromMilliseconds(REQUEST_TIMEOUT);
		}

		public void Connect() {
			SetConnected(true);
		}

		public void Disconnect() {
			_isConnected = false;
		}

		public void SendData(byte[] data) {
			string url = Encoding.UTF8.GetString(data);
			int colon = url.IndexOf("://");
			if (colon > 0) url = Scheme + url.Substring(colon);
			Task.Run(() => Get(url));
		}

		private async Task Get(string url) {
			byte[] body;
			try {
				HttpResponseMessage response = await _client.GetAsync(url);
				body = await response.Content.ReadAsByteArrayAsync();
			}
			catch (Exception ex) when (ex is HttpRequestException || ex is TaskCanceledException) {
				SetConnected(false);
				return;
			}
			ReceivedFromNetworkEventHandler received = onReceivedFromNetwork;
			if (received != null) received(body);
		}

		private void SetConnected(bool connected) {
			_isConnected = connected;
			ConnectionStatusChangedEventHandler changed = onConnectionStatusChanged;
			if (changed != null) changed(connected);
		}
	}
}
