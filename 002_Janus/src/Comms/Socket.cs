/*
 * Defines the abstract socket that concrete transports implement: they supply connecting,
 * disconnecting and blocking or async sends, and report activity through three events for status
 * changes, received bytes and the count of bytes sent. Each event has its own lock object, which
 * guards both subscription changes and raising, so a handler cannot be added or removed on another
 * thread while that event is being invoked. Subclasses fire the events only through the protected
 * Raise_ methods, and outside code only subscribes.
 */
namespace Janus.Comms
{
    public abstract class Socket
    {
        public const int DEFAULT_BUFFERSIZE = 32000;

        // Enums
        public enum J_SocketStatus
        {
            DISCONNECTED,
            CONNECTING,
            CONNECTED
        }

        // Always available Methods' signatures
        public abstract void ConnectTo(string host, int port, int bufferSize);
        public abstract void ConnectTo(string host, int port);
        public abstract void Disconnect();

        public abstract void SendData(byte[] theData);
        public abstract void SendDataASync(byte[] theData);

        // Events
        private object J_SocketStatusChangeEventHandler_Lock = new object();
        // Socket Status Change Event Handler Information
        public delegate void J_SocketStatusChangeEventHandler(Socket j_Socket, J_SocketStatus status);
        private event J_SocketStatusChangeEventHandler _SocketStatusChange;  // Event for Compiler use only.  Do NOT try to use directly.
        public event J_SocketStatusChangeEventHandler SocketStatusChange
        {
            add
            {
                lock (J_SocketStatusChangeEventHandler_Lock)
                {
                    _SocketStatusChange += value;
                }
            }
            remove
            {
                lock (J_SocketStatusChangeEventHandler_Lock)
                {
                    _SocketStatusChange -= value;
                }
            }
        }
        /// <summary>
        /// Handlers run while the lock is held, so another thread that subscribes or unsubscribes
        /// waits until every handler returns. A handler on the same thread may still change
        /// subscriptions, because the lock is re-entrant. With no subscribers the null check skips
        /// the call.
        /// </summary>
        protected void Raise_SocketStatusChange(Socket j_Socket, J_SocketStatus status)
        {
            lock (J_SocketStatusChangeEventHandler_Lock)
            {
                if (null != _SocketStatusChange)
                {
                    _SocketStatusChange(j_Socket, status);
                }
            }
        }

        // Socket RX Event Handler Information
        private object J_SocketRXEventHandler_Lock = new object();
        public delegate void J_SocketRXEventHandler(Socket j_Socket, byte[] theData);
        private event J_SocketRXEventHandler _DataRX;  // Event for Compiler use only.  Do NOT try to use directly.
        public event J_SocketRXEventHandler DataRX
        {
            add
            {
                lock (J_SocketRXEventHandler_Lock)
                {
                    _DataRX += value;
                }
            }
            remove
            {
                lock (J_SocketRXEventHandler_Lock)
                {
                    _DataRX -= value;
                }
            }
        }
        /// <summary>
        /// Uses the same locking as the status event. Each handler gets the same array instance, so
        /// a change one handler makes to the bytes is seen by handlers that run after it.
        /// </summary>
        protected void Raise_RX(Socket j_Socket, byte[] theData)
        {
            lock (J_SocketRXEventHandler_Lock)
            {
                if (null != _DataRX)
                {
                    _DataRX(j_Socket, theData);
                }
            }
        }

        // Socket TX Event Handler
        private object J_SocketTXEventHandler_Lock = new object();
        public delegate void J_SocketTXEventHandler(Socket j_Socket, int numOfBytes);
        private event J_SocketTXEventHandler _DataTX;  // Event for Compiler use only.  Do NOT try to use directly.
        public event J_SocketTXEventHandler DataTX
        {
            add
            {
                lock (J_SocketTXEventHandler_Lock)
                {
                    _DataTX += value;
                }
            }
            remove
            {
                lock (J_SocketTXEventHandler_Lock)
                {
                    _DataTX -= value;
                }
            }
        }
        /// <summary>
        /// numOfBytes is passed through unchanged. Subscribers see whatever count the subclass
        /// reports.
        /// </summary>
        protected void Raise_TX(Socket j_Socket, int numOfBytes)
        {
            lock (J_SocketTXEventHandler_Lock)
            {
                if (null != _DataTX)
                {
                    _DataTX(j_Socket, numOfBytes);
                }
            }
        }
    }

}
