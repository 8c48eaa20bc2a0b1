/*
 * Adds an arc level to the base payload; the colour sends in ACommandable set its address and
 * command.
 */
#region --- Namespace section ---


#endregion

namespace Zenvatix.SimplSharp.Zencontrol
{
	#region ---Class/Struct section ---

	public abstract class ADaliCommandPayload : ACommandPayload
	{
		#region ---Fields---

		private byte arcLevel;
		#endregion

		public byte ArcLevel { get { return arcLevel; } set { arcLevel = value; } }
	}

	#endregion
}
