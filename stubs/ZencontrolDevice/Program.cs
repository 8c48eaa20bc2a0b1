// Stand-in for a Zencontrol controller (the device), on loopback only. It keeps a level and a colour per DALI
// address, answers TPI Advanced requests from that state, and once events are enabled sends each change as a
// TPI event to the event host:port.
// Usage: ZencontrolDevice <address> <port> <mac> <event host:port> <profiles>
//   e.g. ZencontrolDevice 127.0.0.2 5108 00107F0A0B0C 127.0.0.1:6969 1,2,5
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace ZencontrolDevice
{
    public static class Program
    {
        private const byte OK = 0xA0, ANSWER = 0xA1, NO_ANSWER = 0xA2, ERROR = 0xA3;
        private const byte ERROR_CHECKSUM = 0x01, ERROR_UNKNOWN_CMD = 0x04, ERROR_INVALID_ARGS = 0xB1;
        private const byte LEVEL_CHANGE_EVENT = 0x03, GROUP_LEVEL_CHANGE_EVENT = 0x04, COLOUR_CHANGED = 0x08, PROFILE_CHANGED = 0x09;

        private static readonly Dictionary<byte, byte> _levels = new Dictionary<byte, byte>();
        private static readonly Dictionary<byte, byte[]> _colours = new Dictionary<byte, byte[]>();
        private static UdpClient _udp;
        private static byte[] _mac;
        private static IPEndPoint _eventEndPoint;
        private static ushort[] _profiles;
        private static bool _eventsEnabled;

        public static int Main(string[] args)
        {
            if (args.Length != 5)
            {
                Console.WriteLine("Usage: ZencontrolDevice <address> <port> <mac> <event host:port> <profiles>");
                return 1;
            }

            var endPoint = new IPEndPoint(IPAddress.Parse(args[0]), int.Parse(args[1]));
            _mac = Enumerable.Range(0, 6).Select(i => Convert.ToByte(args[2].Substring(i * 2, 2), 16)).ToArray();
            _eventEndPoint = IPEndPoint.Parse(args[3]);
            _profiles = args[4].Split(',').Select(ushort.Parse).ToArray();

            if (!IPAddress.IsLoopback(endPoint.Address) || !IPAddress.IsLoopback(_eventEndPoint.Address))
            {
                Console.WriteLine("The device stand-in runs on loopback only (127.0.0.0/8).");
                return 1;
            }

            _udp = new UdpClient(endPoint);
            Console.WriteLine("Zencontrol stand-in {0} listening on {1}, events to {2}", args[2], endPoint, _eventEndPoint);

            while (true)
            {
                var from = new IPEndPoint(IPAddress.Any, 0);
                byte[] request = _udp.Receive(ref from);
                Console.WriteLine("Request {0}", BitConverter.ToString(request));

                byte[] reply = Handle(request);
                _udp.Send(reply, reply.Length, from);
            }
        }

        private static byte[] Handle(byte[] request)
        {
            if (request.Length < 8 || request[0] != 0x04) return Reply(ERROR, 0, ERROR_UNKNOWN_CMD);

            byte seq = request[1];
            if (Checksum(request, request.Length - 1) != request[request.Length - 1]) return Reply(ERROR, seq, ERROR_CHECKSUM);

            byte command = request[2], address = request[3];
            byte level = Level(address);

            switch (command)
            {
                case 0x08: // ENABLE_TPI_EVENT_EMIT
                    _eventsEnabled = address != 0;
                    return Reply(ANSWER, seq, (byte)(_eventsEnabled ? 1 : 0));
                case 0x0B: // QUERY_PROFILE_NUMBERS
                    return Reply(ANSWER, seq, _profiles.SelectMany(p => new[] { (byte)(p >> 8), (byte)p }).ToArray());
                case 0xC0: // CHANGE_PROFILE_NUMBER
                    if (!_profiles.Contains((ushort)((request[5] << 8) + request[6]))) return Reply(ERROR, seq, ERROR_INVALID_ARGS);
                    SendEvent(0, PROFILE_CHANGED, request[5], request[6]);
                    return Reply(OK, seq);
                case 0x0E: // DALI_COLOUR: arc level, colour type, colour data
                    _colours[address] = request.Skip(5).Take(request.Length - 6).ToArray();
                    SendEvent(address, COLOUR_CHANGED, _colours[address]);
                    SetLevel(address, request[4]);
                    return Reply(OK, seq);
                case 0x34: // QUERY_DALI_COLOUR
                    return Reply(ANSWER, seq, Colour(address));
                case 0x35: // QUERY_DALI_COLOUR_FEATURES: RGBWAF and colour temperature
                    return Reply(ANSWER, seq, 0x80 | 0x20);
                // An arc level of 255 is stored as a level here, whereas in DALI 255 is the mask
                // value that leaves the level unchanged.
                case 0xA2: SetLevel(address, request[6]); return Reply(OK, seq);                                 // DALI_ARC_LEVEL
                // When off, this stub steps up to level 1, whereas DALI gear goes on at its
                // configured minimum level.
                case 0xA3: SetLevel(address, (byte)(level == 0 ? 1 : Math.Min(level + 1, 254))); return Reply(OK, seq); // DALI_ON_STEP_UP
                case 0xA4: SetLevel(address, (byte)(level <= 1 ? 0 : level - 1)); return Reply(OK, seq);          // DALI_STEP_DOWN_OFF
                // DALI UP and DOWN fade for about 200 ms at the gear's fade rate; this stub moves
                // a single step instead.
                case 0xA5: if (level > 0) SetLevel(address, (byte)Math.Min(level + 1, 254)); return Reply(OK, seq); // DALI_UP
                case 0xA6: if (level > 1) SetLevel(address, (byte)(level - 1)); return Reply(OK, seq);            // DALI_DOWN
                // The maximum is fixed at 254 here and the minimum, in the next case, at 1. DALI
                // gear recalls its own configured maximum and minimum levels, which may differ.
                case 0xA7: SetLevel(address, 254); return Reply(OK, seq);                                         // DALI_RECALL_MAX
                case 0xA8: SetLevel(address, 1); return Reply(OK, seq);                                           // DALI_RECALL_MIN
                case 0xA9: SetLevel(address, 0); return Reply(OK, seq);                                           // DALI_OFF
                case 0xAA: return Reply(ANSWER, seq, level);                                                      // DALI_QUERY_LEVEL
                default:
                    return Reply(ERROR, seq, ERROR_UNKNOWN_CMD);
            }
        }

        private static byte Level(byte address)
        {
            byte level;
            return _levels.TryGetValue(address, out level) ? level : (byte)0;
        }

        private static byte[] Colour(byte address)
        {
            byte[] colour;
            return _colours.TryGetValue(address, out colour) ? colour : new byte[] { 0x80, 0, 0, 0, 0, 0, 0 };
        }

        private static void SetLevel(byte address, byte level)
        {
            if (Level(address) == level) return;

            _levels[address] = level;

            // Only the group's own entry changes here, and member addresses keep their levels,
            // whereas in DALI every gear in a group follows a group command.
            if (address >= 64) SendEvent(address - 64, GROUP_LEVEL_CHANGE_EVENT, level);
            else SendEvent(address, LEVEL_CHANGE_EVENT, level);
        }

        /// <summary>[0x5A, 0x43, mac(6), target(2), type, length, data...]</summary>
        private static void SendEvent(int target, byte type, params byte[] data)
        {
            if (!_eventsEnabled) return;

            var bytes = new List<byte> { 0x5A, 0x43 };
            bytes.AddRange(_mac);
            bytes.AddRange(new[] { (byte)(target >> 8), (byte)target, type, (byte)data.Length });
            bytes.AddRange(data);

            Console.WriteLine("Event {0}", BitConverter.ToString(bytes.ToArray()));
            _udp.Send(bytes.ToArray(), bytes.Count, _eventEndPoint);
        }

        /// <summary>[type, seq, length, data..., checksum]</summary>
        private static byte[] Reply(byte type, byte seq, params byte[] data)
        {
            var bytes = new List<byte> { type, seq, (byte)data.Length };
            bytes.AddRange(data);
            bytes.Add(Checksum(bytes.ToArray(), bytes.Count));
            return bytes.ToArray();
        }

        private static byte Checksum(byte[] bytes, int length)
        {
            byte checksum = 0;
            for (int i = 0; i < length; i++) checksum ^= bytes[i];
            return checksum;
        }
    }
}
