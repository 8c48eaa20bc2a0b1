using Crestron.SimplSharp;

namespace Zenvatix.SimplSharp.Zencontrol
{
	/// <summary>
	/// Passes a reply's sequence number with its payload bytes, so a handler can pair it with the
	/// request sent under that number.
	/// </summary>
	public delegate void ResponseDelegate(byte seqNum, byte[] data);
}
