using Crestron.SimplSharp;

namespace Zenvatix.SimplSharp.Zencontrol
{
	/// <summary>
	/// White, amber and free colour are nullable so a fixture without those channels reports no
	/// value rather than 0.
	/// </summary>
	public delegate void RgbwafByteDelegate(byte red, byte green, byte blue, byte? white, byte? amber, byte? freeColour);
}
