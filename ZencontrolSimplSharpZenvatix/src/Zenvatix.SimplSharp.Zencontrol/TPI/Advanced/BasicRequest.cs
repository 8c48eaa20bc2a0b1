/*
 * Builds a fixed seven-byte request frame and stores it with SetBytes: the inherited control byte,
 * then the sequence counter, command, address and three data bytes from high to low.
 */
using System.Collections.Generic;

namespace Zenvatix.SimplSharp.Zencontrol.TPI.Advanced
{
    public class BasicRequest : AAdvancedRequest
    {
        public BasicRequest(byte sequenceCounter, byte command, byte address, byte dataHi, byte dataMid, byte dataLo)
        {
            List<byte> bytes = new List<byte>
            {
                CONTROL_BYTE,
                sequenceCounter,
                command,
                address,
                dataHi,
                dataMid,
                dataLo
            };

            SetBytes(bytes);
        }
    }
}
