/**
 * Delegate for when the message handler times out
 */
namespace Janus.MessageHandler {
	/// <summary>
	/// Receives the specific MessageItem that timed out, not the handler.
	/// </summary>
	public delegate void MessageTimedOutDelegate(MessageItem msg);
}
