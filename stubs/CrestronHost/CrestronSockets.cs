// Stand-in for the Crestron processor's SDK (Crestron.SimplSharp.CrestronSockets), the host that runs the modules.
// A UDPServer binds 127.0.0.1 (the processor's LAN adapter) on its port and sends to the given address and port;
// nothing is sent to a multicast address.
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace Crestron.SimplSharp.CrestronSockets
{
    public enum EthernetAdapterType { EthernetLANAdapter }

    public enum SocketErrorCodes { SOCKET_OK, SOCKET_NOT_ALLOWED, SOCKET_SEND_FAILED }

    public class UDPServer : IDisposable
    {
        private readonly Socket _socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
        private readonly IPEndPoint _remote;
        private readonly int _port;

        public UDPServer(string ipAddress, int port, int bufferSize, EthernetAdapterType adapterType)
        {
            _remote = new IPEndPoint(IPAddress.Parse(ipAddress), port);
            _port = port;
            IncomingDataBuffer = new byte[bufferSize];
        }

        public byte[] IncomingDataBuffer { get; private set; }

        public string IPAddressLastMessageReceivedFrom { get; private set; }

        public void EnableUDPServer()
        {
            // Binds loopback whatever adapter type was given, unlike the processor, which binds
            // the chosen adapter.
            _socket.Bind(new IPEndPoint(IPAddress.Loopback, _port));
        }

        /// <summary>Waits for one datagram, then hands its length to the callback.</summary>
        public void ReceiveDataAsync(Action<UDPServer, int> callback)
        {
            Task.Factory.StartNew(() =>
            {
                EndPoint from = new IPEndPoint(IPAddress.Any, 0);
                int received;

                try { received = _socket.ReceiveFrom(IncomingDataBuffer, ref from); }
                catch (Exception) { return; } // closed

                IPAddressLastMessageReceivedFrom = ((IPEndPoint)from).Address.ToString();
                callback(this, received);
            }, TaskCreationOptions.LongRunning);
        }

        public SocketErrorCodes SendData(byte[] data, int length)
        {
            if (IsMulticast(_remote.Address)) return SocketErrorCodes.SOCKET_NOT_ALLOWED;

            try
            {
                _socket.SendTo(data, 0, length, SocketFlags.None, _remote);
                return SocketErrorCodes.SOCKET_OK;
            }
            catch (SocketException)
            {
                return SocketErrorCodes.SOCKET_SEND_FAILED;
            }
        }

        private static bool IsMulticast(IPAddress address)
        {
            return (address.GetAddressBytes()[0] & 0xF0) == 0xE0;
        }

        public void Dispose()
        {
            _socket.Close();
        }
    }
}
