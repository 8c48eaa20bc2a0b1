/*
 * Binds the S+ commandable base to a Light; the address is cast to byte.
 */
namespace Zenvatix.SimplSharp.Zencontrol.SPlus
{
	public class SPlusLight : ASPlusCommandable
	{
		public void Initialise(ushort parentIdRef, ushort address)
		{
			this.SetupTarget(new Light(parentIdRef, (byte)address));
		}
	}
}
