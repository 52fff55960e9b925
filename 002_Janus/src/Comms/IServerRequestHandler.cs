/**
 * Interface to handle responses back from the IPServerComms class when requests have been made
 */
namespace Janus.Comms {
	public interface IServerRequestHandler {

		/// <summary>
		/// Receives the server's reply to an earlier request, already as text.
		/// </summary>
		void HandleResponse(string response);
	}
}
