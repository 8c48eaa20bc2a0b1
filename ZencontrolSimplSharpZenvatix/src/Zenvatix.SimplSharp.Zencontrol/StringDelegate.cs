using Crestron.SimplSharp;

namespace Zenvatix.SimplSharp.Zencontrol
{
	/// <summary>
	/// SimplSharpString form for handlers exposed to SIMPL+; StringDelegate is the plain .NET form.
	/// </summary>
	public delegate void SSharpStringDelegate(SimplSharpString value);

	public delegate void StringDelegate(string value);
}
