/*
 * Holds a request's byte frame. Subclasses build the body and call SetBytes, which appends an XOR
 * checksum.
 */
using System.Collections.Generic;

namespace Zenvatix.SimplSharp.Zencontrol.TPI
{
	public abstract class ARequest
	{
		#region Backing fields

		private byte[] _bytes;

		#endregion

		#region Public properties

		public byte[] Bytes
		{
			get
			{
				return this._bytes;
			}
			protected set
			{
				this._bytes = value;
			}
		}

		#endregion

		#region Protected methods

		protected static byte CalcChecksum(byte[] bytes)
		{
			if (bytes.Length > 0)
			{
				byte checksum = bytes[0];

				for (int i = 1; i < bytes.Length; i++)
				{
					checksum = (byte)(checksum ^ bytes[i]);
				}

				return checksum;
			}

			return 0x00;
		}

		protected void SetBytes(List<byte> bytes)
		{
			// For example, the bytes 0x01, 0x02, 0x04 give 0x07, after which the XOR of the whole
			// frame is zero. The checksum is also added to the caller's list.
			byte checksum = ARequest.CalcChecksum(bytes.ToArray());

			bytes.Add(checksum);

			this.Bytes = bytes.ToArray();
		}

		#endregion
	}
}
