/*
 * Adapts an ACommandable target to S+ by converting between the target's byte values and the
 * 0–65535 ushort range. Target events are scaled up and passed to whichever delegate properties
 * are assigned, through SafeInvoker, so unassigned ones are skipped. Commands go the other way:
 * levels are scaled down, and arc levels are capped at 254. A subclass supplies the target through
 * SetupTarget, and Dispose unhooks the handlers again.
 */
using System;
using System.Linq;
using Crestron.SimplSharp;

namespace Zenvatix.SimplSharp.Zencontrol.SPlus
{
	public abstract class ASPlusCommandable : IDisposable
	{
		private ACommandable _commandable;

		private UshortDelegate _levelUpdated;
		private RgbUShortDelegate _rgbUpdated;
		private UshortDelegate _whiteUpdated;
		private UshortDelegate _amberUpdated;
		private UshortDelegate _freeColourUpdated;
		private UshortDelegate _colourTempUpdated;
		
		/// <summary>
		/// Must run before any command method, since they all dereference _commandable.
		/// </summary>
		protected void SetupTarget(ACommandable target)
		{
			_commandable = target;

			_commandable.ArcLevelUpdated += HandleArcLevelUpdated;
			_commandable.RgbwafUpdated += HandleRgbwafUpdated;
			_commandable.ColourTempUpdated += HandleColourTempUpdated;
		}

		protected static byte ScaleUshortToByte(ushort value)
		{
			// Division truncates, for example 65535 gives 255 and 32768 gives 127.
			return (byte)(value / 257);	// 257 >= ushort.MaxValue / byte.MaxValue. This way a byte of 0xFF coverts to a ushort of 0xFFFF.
		}

		protected static ushort ScaleByteToUshort(byte value)
		{
			return (ushort)(value * 257);
		}

		/// <summary>
		/// Example: 65535 scales to 255 and is clamped to 254, while 32768 stays 127.
		/// </summary>
		protected static byte ScaleArcLeveltoByte(ushort arcLevel)
		{
			return Math.Min(ScaleUshortToByte(arcLevel), (byte)254);
		}

		#region Level

		public UshortDelegate LevelUpdated
		{
			get { return this._levelUpdated; }
			set
			{
				this._levelUpdated = value;
			}
		}

		private void HandleArcLevelUpdated(byte arcLevel)
		{
			// Arc level 254 is reported as 65278, so sending 65535 through SetArcLevel comes back
			// as 65278.
			SafeInvoker.Invoke(LevelUpdated, ScaleByteToUshort(arcLevel));
		}

		#endregion

		#region Colour

		public RgbUShortDelegate RgbUpdated
		{
			get { return this._rgbUpdated; }
			set
			{
				this._rgbUpdated = value;
			}
		}

		public UshortDelegate WhiteUpdated
		{
			get { return this._whiteUpdated; }
			set
			{
				this._whiteUpdated = value;
			}
		}

		public UshortDelegate AmberUpdated
		{
			get { return this._amberUpdated; }
			set
			{
				this._amberUpdated = value;
			}
		}

		public UshortDelegate FreeColourUpdated
		{
			get { return this._freeColourUpdated; }
			set
			{
				this._freeColourUpdated = value;
			}
		}

		/// <summary>
		/// Red, green and blue are forwarded on every update. Each optional channel fires only when
		/// the target supplied a value.
		/// </summary>
		private void HandleRgbwafUpdated(byte red, byte green, byte blue, byte? white, byte? amber, byte? freeColour)
		{
			SafeInvoker.Invoke(RgbUpdated, 
				ScaleByteToUshort(red), ScaleByteToUshort(green), ScaleByteToUshort(blue));

			if (white != null)
			{
				SafeInvoker.Invoke(WhiteUpdated, ScaleByteToUshort(white.Value));
			}

			if (amber != null)
			{
				SafeInvoker.Invoke(AmberUpdated, ScaleByteToUshort(amber.Value));
			}

			if (freeColour != null)
			{
				SafeInvoker.Invoke(FreeColourUpdated, ScaleByteToUshort(freeColour.Value));
			}
		}

		#endregion

		#region Colour Temp

		public UshortDelegate ColourTempUpdated
		{
			get { return this._colourTempUpdated; }
			set
			{
				this._colourTempUpdated = value;
			}
		}

		private void HandleColourTempUpdated(ushort colourTemp)
		{
			SafeInvoker.Invoke(ColourTempUpdated, colourTemp);
		}

		#endregion

		#region Commands
		
		public void SetOff()
		{
			this._commandable.SetOff();
		}

		public void SetMax()
		{
			this._commandable.SetMax();
		}

		public void SetMin()
		{
			this._commandable.SetMin();
		}

		public void OnStepUp()
		{
			this._commandable.OnStepUp();
		}

		public void StepDownOff()
		{
			this._commandable.StepDownOff();
		}

		public void StepUp()
		{
			this._commandable.StepUp();
		}

		public void StepDown()
		{
			this._commandable.StepDown();
		}

		/// <summary>
		/// These three pass arc values to the target unscaled, unlike SetArcLevel.
		/// </summary>
		public void FadeToOff()
		{
			this._commandable.SetArcLevel(0);
		}

		public void FadeToMax()
		{
			this._commandable.SetArcLevel(254);
		}

		public void FadeToMin()
		{
			this._commandable.SetArcLevel(1);
		}

		public void SetArcLevel(ushort arcLevel)
		{
			this._commandable.SetArcLevel(ScaleArcLeveltoByte(arcLevel));
		}

		/// <summary>
		/// Every channel goes through truncating division by 257, and the arc level is also clamped
		/// to 254.
		/// </summary>
		public void SetColour(ushort arcLevel, 
			ushort red, ushort green, ushort blue, 
			ushort white, ushort amber, 
			ushort freeColour)
		{
			this._commandable.SetColour(
				ScaleArcLeveltoByte(arcLevel), 
				ScaleUshortToByte(red), ScaleUshortToByte(green), ScaleUshortToByte(blue), 
				ScaleUshortToByte(white), ScaleUshortToByte(amber), 
				ScaleUshortToByte(freeColour));
		}

		/// <summary>
		/// Only the arc level is scaled; kelvin passes through unchanged.
		/// </summary>
		public void SetColourTemp(ushort arcLevel, ushort kelvin)
		{
			this._commandable.SetColourTemp(ScaleArcLeveltoByte(arcLevel), kelvin);
		}

		#endregion

		#region IDisposable

		/// <summary>
		/// Removes only the event handlers; the target itself is not disposed and the field keeps
		/// it.
		/// </summary>
		public void Dispose()
		{
			if (this._commandable != null)
			{
				this._commandable.ArcLevelUpdated -= HandleArcLevelUpdated;
				this._commandable.RgbwafUpdated -= HandleRgbwafUpdated;
				this._commandable.ColourTempUpdated -= HandleColourTempUpdated;
			}
		}

		#endregion
	}
}
