/*
 * Calls a delegate of one of the known types, unboxing each argument from the object array to the
 * exact parameter type. Any exception from the cast or from the handler is logged and not
 * rethrown.
 */
using System;
using Crestron.SimplSharp;

namespace Zenvatix.SimplSharp.Zencontrol
{
	public static class SafeInvoker
	{
		#region Logging

		private const string CLASS = "Zencontrol/SafeInvoker";

		#endregion

		public static void Invoke(Delegate dlg, params object[] prms)
		{
			try
			{
				// A null delegate or an unlisted delegate type matches no branch and is skipped
				// silently. Each argument must be boxed as the exact type cast below, so a boxed
				// int for a ushort throws InvalidCastException, which is caught and logged.
				if (dlg is EmptyDelegate)
				{
					((EmptyDelegate)dlg)();
				}
				else if (dlg is ByteDelegate)
				{
					((ByteDelegate)dlg)((byte)prms[0]);
				}
				else if (dlg is UshortDelegate)
				{
					((UshortDelegate)dlg)((ushort)prms[0]);
				}
				else if (dlg is StringDelegate)
				{
					((StringDelegate)dlg)((string)prms[0]);
				}
				else if (dlg is SSharpStringDelegate)
				{
					((SSharpStringDelegate)dlg)((SimplSharpString)prms[0]);
				}
				else if (dlg is RgbwafByteDelegate)
				{
					((RgbwafByteDelegate)dlg)((byte)prms[0], (byte)prms[1], (byte)prms[2], (byte?)prms[3], (byte?)prms[4], (byte?)prms[5]);
				}
				else if (dlg is RgbUShortDelegate)
				{
					((RgbUShortDelegate)dlg)((ushort)prms[0], (ushort)prms[1], (ushort)prms[2]);
				}
				else if (dlg is CommandDelegate)
				{
					((CommandDelegate)dlg)((ACommandPayload)prms[0]);
				}
				else if (dlg is ResponseDelegate)
				{
					((ResponseDelegate)dlg)((byte)prms[0], (byte[])prms[1]);
				}
				else if (dlg is MulticastEventDelegate)
				{
					((MulticastEventDelegate)dlg)((TPI.Advanced.MulticastEvent)prms[0]);
				}
			}
			catch (Exception exc)
			{
				obvoBex.DebugLog.LogError(CLASS, "Invoke", "{0} - {1}", exc.Message, exc.StackTrace);
			}
		}
	}
}
