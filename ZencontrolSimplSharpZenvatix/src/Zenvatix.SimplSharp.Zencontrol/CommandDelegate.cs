using Crestron.SimplSharp;

namespace Zenvatix.SimplSharp.Zencontrol
{
	/// <summary>
	/// Handler that receives a command payload, which may be any ACommandPayload subtype.
	/// </summary>
	public delegate void CommandDelegate(ACommandPayload cmdPayload);
}
