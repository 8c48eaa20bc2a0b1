using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Crestron.Logos.SplusObjects;
using obvoBex;
using UserModule_DALVALIA;
using UserModule_ZENCONTROL_CONTROLLER__ZENVATIX__V1_00;
using UserModule_ZENCONTROL_LIGHT__ZENVATIX__V1_00;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZencontrolTests
{
    /// <summary>
    /// One test's own Zencontrol controller: a UDP peer on loopback with a port, parent id and MAC of its own,
    /// and the SIMPL+ modules started against it as a SIMPL program starts them.
    /// </summary>
    internal sealed class Rig : IDisposable
    {
        /// <summary>
        /// Every rig shares this counter, and each gets n from 1 up. For example, n = 1 gives
        /// ParentId 101, port 21001 and MAC 00107F0A0001.
        /// </summary>
        private static int _next;
        private static readonly StringBuilder _log = new StringBuilder();
        /// <summary>
        /// Logged takes the lock on this writer while reading the builder it writes to.
        /// </summary>
        private static readonly TextWriter _out = TextWriter.Synchronized(new StringWriter(_log));

        public readonly ushort ParentId;
        public readonly ushort Port;
        public readonly string Mac;
        private readonly UdpClient _peer;

        static Rig()
        {
            // Everything the modules write to the console lands in _log for the whole run, so
            // texts from earlier tests remain.
            Console.SetOut(_out);
        }

        public Rig()
        {
            int n = Interlocked.Increment(ref _next);
            ParentId = (ushort)(100 + n);
            Port = (ushort)(21000 + n);
            Mac = "00107F0A" + n.ToString("X4");
            _peer = new UdpClient(new IPEndPoint(IPAddress.Parse("127.0.0.2"), Port));
            // A missing request fails with a SocketException after 3 s instead of hanging.
            _peer.Client.ReceiveTimeout = 3000;
        }

        /// <summary>The first commit's rule: a wrong offline key starts the trial.</summary>
        public static void BeginTrial()
        {
            // Each test runs this at its start, because the licence state is shared and
            // LicenceTests stops it.
            new LicenceChecker("Zencontrol", "UCMZENCONTROL", "LICENCE_KEY_PLACEHOLDER", true, true).ApplyOfflineKey("WRONG-KEY");
        }

        public Module Controller(string mac = null)
        {
            return new Module(new UserModuleClass_ZENCONTROL_CONTROLLER__ZENVATIX__V1_00("controller", "1", CrestronStringEncoding.eEncodingASCII),
                ("PARENTID", ParentId), ("CONTROLLERMACADDRESS", mac ?? Mac), ("CONTROLLERIPADDRESS", "127.0.0.2"), ("CONTROLLERPORT", Port));
        }

        public Module Light(ushort address)
        {
            return new Module(new UserModuleClass_ZENCONTROL_LIGHT__ZENVATIX__V1_00("light", "2", CrestronStringEncoding.eEncodingASCII),
                ("PARENTID", ParentId), ("ADDRESS", address));
        }

        public Module Group(ushort groupNumber)
        {
            return new Module(new UserModuleClass_DALVALIA("group", "3", CrestronStringEncoding.eEncodingASCII),
                ("PARENTID", ParentId), ("GROUPNUMBER", groupNumber));
        }

        /// <summary>The next request with this command code, passing over the others.</summary>
        public byte[] Request(byte command)
        {
            while (true)
            {
                var from = new IPEndPoint(IPAddress.Any, 0);
                byte[] request = _peer.Receive(ref from);
                // Byte 2 is the command. Requests with other codes, such as the start's queries,
                // are dropped for good.
                if (request[2] == command) return request;
            }
        }

        /// <summary>True when no request arrives within the time.</summary>
        public bool Quiet(int milliseconds = 500)
        {
            // Any datagram at all counts as not quiet. The 3 s timeout is restored on every path.
            _peer.Client.ReceiveTimeout = milliseconds;
            try
            {
                var from = new IPEndPoint(IPAddress.Any, 0);
                _peer.Receive(ref from);
                return false;
            }
            catch (SocketException)
            {
                return true;
            }
            finally
            {
                _peer.Client.ReceiveTimeout = 3000;
            }
        }

        /// <summary>The request's bytes: [0x04, seq, command, address, data..., XOR checksum].</summary>
        public static byte[] Expected(byte[] request, params byte[] commandAddressData)
        {
            // For example, seq 5 with (0x08, 1, 0, 0, 0) gives 04 05 08 01 00 00 00, then checksum
            // 04^05^08^01 = 0x08.
            byte[] bytes = new byte[] { 0x04, request[1] }.Concat(commandAddressData).ToArray();
            return bytes.Concat(new[] { bytes.Aggregate((a, b) => (byte)(a ^ b)) }).ToArray();
        }

        /// <summary>Replies [type, seq, length, data..., checksum] to the controller.</summary>
        public void Reply(byte[] request, byte type, params byte[] data)
        {
            // Length counts only the data, so no data gives [type, seq, 0, checksum].
            byte[] bytes = new byte[] { type, request[1], (byte)data.Length }.Concat(data).ToArray();
            Send(bytes.Concat(new[] { bytes.Aggregate((a, b) => (byte)(a ^ b)) }).ToArray(), Port);
        }

        /// <summary>Sends a TPI event [0x5A, 0x43, mac(6), target(2), type, length, data...] to the event server.</summary>
        public void Event(string mac, int target, byte type, params byte[] data)
        {
            // The MAC must be twelve hex digits without separators, or Convert.ToByte throws.
            byte[] macBytes = Enumerable.Range(0, 6).Select(i => Convert.ToByte(mac.Substring(i * 2, 2), 16)).ToArray();
            // The target goes high byte first. Events go to the fixed port 6969, not the rig's
            // port.
            Send(new byte[] { 0x5A, 0x43 }.Concat(macBytes).Concat(new[] { (byte)(target >> 8), (byte)target, type, (byte)data.Length }).Concat(data).ToArray(), 6969);
        }

        public void Send(byte[] bytes, int port)
        {
            _peer.Send(bytes, bytes.Length, new IPEndPoint(IPAddress.Loopback, port));
        }

        /// <summary>Waits for the host's log to hold the text.</summary>
        public static bool Logged(string text, int milliseconds = 3000)
        {
            // This returns false once the time runs out, and zero checks once. The text must be
            // unique to the test because the log spans the run.
            return SpinWait.SpinUntil(() => { lock (_out) return _log.ToString().Contains(text); }, milliseconds);
        }

        public void Dispose()
        {
            _peer.Dispose();
        }
    }

    /// <summary>A SIMPL+ module as the SIMPL program runs it: parameters set, initialised, FunctionMain run.</summary>
    internal sealed class Module
    {
        public readonly SplusObject Object;
        private readonly BlockingCollection<string> _outputs = new BlockingCollection<string>();

        public Module(SplusObject module, params (string Name, object Value)[] parameters)
        {
            Object = module;
            // The handler is subscribed before initialising, so no change made during start is
            // missed.
            module.OutputChanged += (signal, value) => _outputs.Add(signal + "=" + value);
            module.LogosSplusInitialize();

            foreach (var parameter in parameters)
            {
                // Values must be a boxed ushort or a string. A boxed int would fail the unboxing
                // cast.
                if (module.Signal(parameter.Name) is UShortParameter number) number.Value = (ushort)parameter.Value;
                else ((StringParameter)module.Signal(parameter.Name)).Value = (string)parameter.Value;
            }

            module.LogosSimplSharpInitialize();
            module.FunctionMain(null);
        }

        public void Press(string input)
        {
            Hold(input, 1);
            Hold(input, 0);
        }

        public void Hold(string input, ushort value)
        {
            ((DigitalInput)Object.Signal(input)).SetValue(value);
        }

        public void Set(string input, ushort value)
        {
            ((AnalogInput)Object.Signal(input)).SetValue(value);
        }

        /// <summary>Waits for the output's next change, which must be to the value.</summary>
        public void Expect(string output, string value)
        {
            string change;
            // Changes to other outputs are consumed while looking and lost to later Expect calls.
            // Each take waits up to 3 s.
            while (_outputs.TryTake(out change, 3000))
            {
                if (change.StartsWith(output + "="))
                {
                    // Only the output's next change counts. A change to any other value fails
                    // here.
                    Assert.Equal(output + "=" + value, change);
                    return;
                }
            }

            Assert.Fail(string.Format("{0} did not change", output));
        }
    }
}
