/*
 * Base payload holding the ZenCommand and the one-byte target address that ACommandable's send
 * path fills in before dispatch.
 */
#region --- Namespace section ---


#endregion

namespace Zenvatix.SimplSharp.Zencontrol
{
	#region ---Class/Struct section ---

	public abstract class ACommandPayload
	{
		#region ---Fields---

		private ZenCommand command;
		private byte address;
		#endregion

		public ZenCommand Command { get { return command; } set { command = value; } }

		public byte Address { get { return address; } set { address = value; } }
	}

	#endregion
}
