using System.Net;
using System.Net.Sockets;

namespace Tests
{
    public static class Loopback
    {
        /// <summary>A port on 127.0.0.1 that nothing listens on right now.</summary>
        public static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }
}
