using Crestron.SimplSharp;

namespace Zenvatix.SimplSharp.Zencontrol
{
	/// <summary>
	/// Colour channels are ushort, the width of a SIMPL+ analog signal (0-65535).
	/// </summary>
	public delegate void RgbUShortDelegate(ushort red, ushort green, ushort blue);
}
