namespace Janus.Comms {
	/// <summary>
	/// Sends each request over plain HTTP.
	/// </summary>
	public class HTTPClient : HTTPClientBase {
		protected override string Scheme { get { return "http"; } }
	}
}
