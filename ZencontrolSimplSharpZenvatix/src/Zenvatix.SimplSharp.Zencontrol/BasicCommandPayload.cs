/*
 * Payload for basic commands, carrying three data bytes and a flag for whether a reply is
 * expected. ACommandable fills it in its six-argument SendBasicCmd, where the shorter overloads
 * pass zero for unused data bytes.
 */
#region --- Namespace section ---


#endregion

namespace Zenvatix.SimplSharp.Zencontrol
{
	#region ---Class/Struct section ---

	public class BasicCommandPayload : ACommandPayload
	{
		#region ---Fields---

		private byte dataHi;
		private byte dataMid;
		private byte dataLo;
		private bool needsResponse;
		#endregion

		public byte DataHi { get { return dataHi; } set { dataHi = value; } }

		public byte DataMid { get { return dataMid; } set { dataMid = value; } }

		public byte DataLo { get { return dataLo; } set { dataLo = value; } }

		public bool NeedsResponse { get { return needsResponse; } set { needsResponse = value; } }
	}

	#endregion
}
