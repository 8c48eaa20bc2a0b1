/*
 * Binds the S+ commandable base to a Group; the group number is cast to byte, keeping its low 8
 * bits.
 */
namespace Zenvatix.SimplSharp.Zencontrol.SPlus
{
	public class SPlusGroup : ASPlusCommandable
	{
		public void Initialise(ushort parentIdRef, ushort groupNum)
		{
			this.SetupTarget(new Group(parentIdRef, (byte)groupNum));
		}
	}
}
