// Stand-in for the control processor's runtime (Crestron.SimplSharp.CrestronSockets): a TCP
// server listening on loopback, with the members IxtaRel.CreateTCPServer uses.
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace Crestron.SimplSharp.CrestronSockets
{
    public enum SocketStatus { NotConnected, Connected }

    public delegate void TCPServerClientConnectCallback(TCPServer server, uint clientIndex);
    public delegate void TCPServerReceiveCallback(TCPServer server, uint clientIndex, int numBytes);
    public delegate void TCPServerSocketStatusChangeEventHandler(TCPServer server, uint clientIndex, SocketStatus status);

    public class TCPServer
    {
        private readonly Dictionary<uint, TcpClient> _clients = new Dictionary<uint, TcpClient>();
        private TcpListener _listener;

        public int PortNumber { get; set; }
        public string AddressServerAcceptedConnectionFrom { get; private set; }
        public event TCPServerSocketStatusChangeEventHandler SocketStatusChange;

        /// <summary>Listens on 127.0.0.1:PortNumber and calls back once for each connection.</summary>
        public void WaitForConnectionAsync(TCPServerClientConnectCallback callback)
        {
            _listener = new TcpListener(IPAddress.Loopback, PortNumber);
            _listener.Start();
            Task.Run(async () =>
            {
                while (true)
                {
                    TcpClient client = await _listener.AcceptTcpClientAsync();
                    uint index;
                    lock (_clients)
                    {
                        index = (uint)_clients.Count + 1;
                        _clients[index] = client;
                    }
                    AddressServerAcceptedConnectionFrom = ((IPEndPoint)client.Client.RemoteEndPoint).Address.ToString();
                    if (SocketStatusChange != null) SocketStatusChange(this, index, SocketStatus.Connected);
                    callback(this, index);
                }
            });
        }

        public bool ClientConnected(uint clientIndex)
        {
            lock (_clients) return _clients.ContainsKey(clientIndex) && _clients[clientIndex].Connected;
        }

        public void Disconnect(uint clientIndex)
        {
            lock (_clients) _clients[clientIndex].Close();
        }

        /// <summary>Reads what the client sends next and reports how many bytes arrived.</summary>
        public void ReceiveDataAsync(uint clientIndex, TCPServerReceiveCallback callback)
        {
            TcpClient client;
            lock (_clients) client = _clients[clientIndex];
            Task.Run(async () =>
            {
                // Only the count reaches the callback, and the bytes themselves are lost. The
                // runtime's server keeps them for GetIncomingDataBufferForSpecificClient, which
                // this stub lacks.
                byte[] buffer = new byte[client.ReceiveBufferSize];
                int count = await client.GetStream().ReadAsync(buffer, 0, buffer.Length);
                callback(this, clientIndex, count);
            });
        }
    }
}
