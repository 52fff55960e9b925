/**
 * Event for when a client or server socket gets data from the network connection and passes it up through Janus
 */
namespace Janus.Comms {
    /// <summary>
    /// Carries the received bytes undecoded; any text conversion is left to the handler.
    /// </summary>
    public delegate void ReceivedFromNetworkEventHandler(byte[] data);
}
