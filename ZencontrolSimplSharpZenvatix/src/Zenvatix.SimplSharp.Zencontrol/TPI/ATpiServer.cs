/*
 * Base for the UDP listeners. The constructor binds a UDPServer to the given address and port on
 * the LAN adapter, enables it and starts the first asynchronous receive, which arrives in the
 * subclass's OnDataReceived. Subclasses start each following receive themselves. Dispose releases
 * the socket and clears the field.
 */
using Crestron.SimplSharp;
using Crestron.SimplSharp.CrestronSockets;
using System;

namespace Zenvatix.SimplSharp.Zencontrol.TPI
{
    public abstract class ATpiServer : IDisposable
    {
        /// <summary>
        /// Receive buffer size handed to the UDPServer; subclasses can read it too.
        /// </summary>
        protected const int BUFFER_SIZE = 256;

        protected UDPServer _server;

        private bool _debugIsOn;

        public ATpiServer(string ipAddress, ushort port, bool debugIsOn)
        {
            // Set before the socket is created, so the flag is already in place when a subclass
            // callback reads it.
            DebugIsOn = debugIsOn;
            _server = new UDPServer(ipAddress, port, BUFFER_SIZE, EthernetAdapterType.EthernetLANAdapter);
            _server.EnableUDPServer();
            // The receive starts from the base constructor, so the override can run before the
            // subclass constructor body has finished.
            _server.ReceiveDataAsync(OnDataReceived);
        }

        public bool DebugIsOn { get => _debugIsOn; set => _debugIsOn = value; }

        public void Dispose()
        {
            if (_server != null)
            {
                _server.Dispose();
                // Clearing the field makes a second Dispose do nothing.
                _server = null;
            }
        }

        /// <summary>
        /// Receives the byte count now held in IncomingDataBuffer. Both subclasses shown end by
        /// calling ReceiveDataAsync again to wait for the next packet.
        /// </summary>
        protected abstract void OnDataReceived(UDPServer server, int bytesReceived);
    }
}
