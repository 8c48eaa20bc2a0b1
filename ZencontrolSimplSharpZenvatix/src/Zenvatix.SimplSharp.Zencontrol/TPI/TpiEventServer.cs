/*
 * Listens for controller multicast events. The group address and port are fixed in the base call.
 * Each datagram is copied out of the receive buffer, decoded as a MulticastEvent, logged when
 * debug is on and passed to MulticastEventHandler. The receive is started again at the end of
 * every path, including errors.
 */
using Crestron.SimplSharp.CrestronSockets;
using System;
using obvoBex;
using Zenvatix.SimplSharp.Zencontrol.TPI.Advanced;

namespace Zenvatix.SimplSharp.Zencontrol.TPI
{
    public class TpiEventServer : ATpiServer
    {
        private MulticastEventDelegate _multicastEventHandler;

        /// <summary>
        /// The group and port are hard-coded here; callers cannot choose them.
        /// </summary>
        public TpiEventServer(bool debugIsOn) :
            base("239.255.90.67", 6969, debugIsOn)
        {
            DebugLog.LogDebug(DebugIsOn, "Zencontrol/TpiEventServer", "constructor", "Event Server enabled");
        }

        public MulticastEventDelegate MulticastEventHandler { get => _multicastEventHandler; set => _multicastEventHandler = value; }

        protected override void OnDataReceived(UDPServer server, int bytesReceived)
        {
            try
            {
                if (bytesReceived != 0)
                {
                    // The copy gives the event its own bytes instead of a reference to
                    // IncomingDataBuffer.
                    byte[] data = new byte[bytesReceived];

                    Array.Copy(server.IncomingDataBuffer, data, bytesReceived);

                    DebugLog.LogDebug(DebugIsOn, "Zencontrol/TpiEventServer", "OnDataReceived", "Bytes Received - {0}", BitConverter.ToString(data));

                    MulticastEvent multicastEvent = new MulticastEvent(data);

                    // The arguments are evaluated even with debug off. If decoding failed early,
                    // Data is null and BitConverter.ToString throws into the catch, so the handler
                    // is not called.
                    DebugLog.LogDebug(DebugIsOn, "Zencontrol/TpiEventServer",
                        "OnDataReceived", "Multicast Event Received - Controller MAC={0}, Target={1}, Event Type={2}, data={3}",
                        multicastEvent.ControllerMac, multicastEvent.Target, multicastEvent.EventType, BitConverter.ToString(multicastEvent.Data));

                    SafeInvoker.Invoke(MulticastEventHandler, new object[] { multicastEvent });
                }
                else
                {
                    DebugLog.LogWarning("Zencontrol/TpiEventServer", "OnDataReceived", "Error with request response, 0 bytes received.");
                }
            }
            catch (Exception e)
            {
                DebugLog.LogError("Zencontrol/TpiEventServer", "OnDataReceived", "Bad packet received {0} - {1}", _server.IPAddressLastMessageReceivedFrom, e.Message);
            }

            // Called outside the try, so a bad packet does not stop listening.
            server.ReceiveDataAsync(OnDataReceived);
        }
    }
}
