using Crestron.SimplSharp;

namespace Zenvatix.SimplSharp.Zencontrol
{
	/// <summary>
	/// ushort matches the SIMPL+ analog range 0-65535.
	/// </summary>
	public delegate void UshortDelegate(ushort value);
}
