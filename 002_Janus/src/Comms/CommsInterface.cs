using Crestron.SimplSharp;

namespace Janus.Comms {
	/// <summary>
	/// Raised with true on connect or reconnect and false on disconnect, so handlers may see the
	/// same value twice.
	/// </summary>
	public delegate void ConnectionStatusChangedEventHandler(bool isConnected);

	/// <summary>
	/// Contract for a network connection whose incoming data arrives as raw bytes through
	/// onReceivedFromNetwork.
	/// </summary>
	public interface CommsInterface {
			
		/**
		*	(re)connects to the remote server
		*/
		void Connect();

		/**
		*	Disconnects from the remote server if we are currently connected
		*/
		void Disconnect();

		/**
		*	Send data to the remote server
		*/
		void SendData(byte[] data);

		/**
		*	Whether the socket is a connection on the remote host
		*/
		bool IsConnected { get; }

		/**
		*	(Re)connection fires with a true connectionStatus and disconnections fire negative.
		*	There maybe two connected event firings before a connection status is finally negative,  
		*	due to the socket doing an initial connect and then a writing full response check.
		*/
		event ConnectionStatusChangedEventHandler onConnectionStatusChanged;

		/**
		*	Data receiver event. 
		*/
		event ReceivedFromNetworkEventHandler onReceivedFromNetwork;
	}
}
