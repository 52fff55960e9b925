namespace Janus.Comms {
	/// <summary>
	/// Sends each request over HTTPS.
	/// </summary>
	public class HTTPSClient : HTTPClientBase {
		protected override string Scheme { get { return "https"; } }
	}
}
