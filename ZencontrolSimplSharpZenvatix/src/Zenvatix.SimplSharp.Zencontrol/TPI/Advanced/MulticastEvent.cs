/*
 * Decodes one multicast datagram into controller MAC, target, event type and payload. The layout
 * is bytes 2–7 for the MAC, bytes 8–9 for a big-endian target, byte 10 for the event type, byte 11
 * for the payload length, and the payload from byte 12. A decode failure is only logged; the
 * fields not yet set keep their defaults, so Data can be null.
 */
using System;
using obvoBex;

namespace Zenvatix.SimplSharp.Zencontrol.TPI.Advanced
{
    public class MulticastEvent
    {
        private byte[] _bytes;
        private string _controllerMac;
        private int _target;
        private TpiEventType _eventType;
        private byte[] _data;

        public MulticastEvent(byte[] bytes)
        {
            try
            {
                _bytes = bytes;

                // Six bytes become twelve hex digits with the dashes removed.
                _controllerMac = BitConverter.ToString(_bytes, 2, 6).Replace("-", "");
                // High byte first: bytes 0x01, 0x2C give target 300.
                _target = (_bytes[8] << 8) + _bytes[9];

                EventType = (TpiEventType)_bytes[10];
                var len = _bytes[11];

                // Data is assigned before the copy. If the packet is shorter than 12 plus the
                // length byte, Array.Copy throws and Data stays allocated but unfilled.
                Data = new byte[len];
                Array.Copy(bytes, 12, Data, 0, len);
            }
            catch (Exception e)
            {
                DebugLog.LogError("Zencontrol/MulticastEvent", "Constructor", "Failed to decode {0} to a Multicast Event - {1}", BitConverter.ToString(_bytes), e.Message);
            }
        }

        public string ControllerMac
        {
            get { return _controllerMac; }

            private set { _controllerMac = value; }
        }

        public int Target
        {
            get { return _target; }

            private set { _target = value; }
        }

        public TpiEventType EventType
        {
            get { return _eventType; }

            private set { _eventType = value; }
        }

        public byte[] Data
        {
            get { return _data; }

            private set { _data = value; }
        }
    }
}
