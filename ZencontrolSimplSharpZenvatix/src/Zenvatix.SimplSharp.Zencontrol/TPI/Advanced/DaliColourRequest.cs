/*
 * Builds DALI colour request frames. Each public constructor picks a colour type, packs its
 * payload and chains to the protected constructor. That constructor writes a six-byte header
 * (control byte, sequence, DALI_COLOUR command, address, arc level, colour type) and appends the
 * payload.
 */
using System.Collections.Generic;

namespace Zenvatix.SimplSharp.Zencontrol.TPI.Advanced
{
    public class DaliColourRequest : AAdvancedRequest
    {
        /// <summary>
        /// RGBWAF carries six colour bytes, giving a twelve-byte frame.
        /// </summary>
        public DaliColourRequest(byte sequenceCounter, byte address, byte arcLevel, byte red, byte green, byte blue, byte white, byte amber, byte freeColour) :
            this(sequenceCounter, address, arcLevel, DaliColourType.RGBWAF, new byte[] { red, green, blue, white, amber, freeColour })
        {
        }

        /// <summary>
        /// The kelvin value is split high byte first: 4000 (0x0FA0) becomes 0x0F, 0xA0, giving an
        /// eight-byte frame.
        /// </summary>
        public DaliColourRequest(byte sequenceCounter, byte address, byte arcLevel, ushort kelvin) :
            this(sequenceCounter, address, arcLevel, DaliColourType.TC, new byte[] { (byte)(kelvin >> 8), (byte)kelvin })
        {
        }

        protected DaliColourRequest(byte sequenceCounter, byte address, byte arcLevel, DaliColourType colourType, byte[] colourData)
        {
            var bytes =
                new List<byte>
                {
                    CONTROL_BYTE,
                    sequenceCounter,
                    (byte)ZenCommand.DALI_COLOUR,
                    address,
                    arcLevel,
                    (byte)colourType
                };

            bytes.AddRange(colourData);

            SetBytes(bytes);
        }
    }
}
