using Crestron.SimplSharp;
using Zenvatix.SimplSharp.Zencontrol.TPI.Advanced;

namespace Zenvatix.SimplSharp.Zencontrol
{
	/// <summary>
	/// Handler that receives one MulticastEvent.
	/// </summary>
	public delegate void MulticastEventDelegate(MulticastEvent mEvent);
}
