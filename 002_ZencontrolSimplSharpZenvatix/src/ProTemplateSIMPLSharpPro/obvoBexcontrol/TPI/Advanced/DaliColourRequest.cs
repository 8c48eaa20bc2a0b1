using System.Collections.Generic;

namespace Zenvatix.SimplSharp.Zencontrol.TPI.Advanced
{
    public class DaliColourRequest : AAdvancedRequest
    {
        protected DaliColourRequest(byte sequenceCounter, byte address, byte arcLevel, DaliColourType colourType, byte[] colourData)
        {
            var bytes =
                new List<byte>
                {
                    4,
                    sequenceCounter,
                    14, // Code
                    address,
                    arcLevel,
                    (byte)colourType
                };

            bytes.AddRange(colourData);

            SetBytes(bytes);
        }
    }
}
