using Crestron.SimplSharp;

namespace Zenvatix.SimplSharp.Zencontrol
{
	/// <summary>
	/// Handler for a single byte value.
	/// </summary>
	public delegate void ByteDelegate(byte value);
}
