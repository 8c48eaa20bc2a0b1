/*
 * Represents an addressable lighting target that turns requests into command payloads and hands
 * them to the attached CommandResponder delegate, while the Update methods pass incoming state on
 * to subscriber delegates. Basic commands all go through the six-argument SendBasicCmd, which
 * builds a BasicCommandPayload. Colour requests go through the ADaliCommandPayload overload, which
 * stamps Address and DALI_COLOUR before reaching the shared SendCommand. Address should be set
 * before sending, because the shorter overloads read it at call time.
 */
#region --- Namespace section ---

using System;
using System.Collections.Generic;

using Zenvatix.SimplSharp.Zencontrol.Orphanages;

#endregion

namespace Zenvatix.SimplSharp.Zencontrol
{
	#region ---Class/Struct section ---

	public abstract class ACommandable : IChild
	{
		#region ---Fields---

		private byte address;
		private ByteDelegate arcLevelUpdated;
		private RgbwafByteDelegate rgbwafUpdated;
		private UshortDelegate colourTempUpdated;
		private CommandDelegate commandResponder;

		/// <summary>
		/// Static, so every instance shares one list, and Controller is the only parent type it
		/// holds.
		/// </summary>
		private static List<Type> goodParents = new List<Type> { typeof(Controller) };
		private string parentIdRef; // Parent Id reference
		#endregion

		public byte Address { get { return address; } set { address = value; } }

		public ByteDelegate ArcLevelUpdated { get { return arcLevelUpdated; } set { arcLevelUpdated = value; } }

		public void UpdateArcLevel(byte arcLevel) { SafeInvoker.Invoke(ArcLevelUpdated, arcLevel); }

		public RgbwafByteDelegate RgbwafUpdated { get { return rgbwafUpdated; } set { rgbwafUpdated = value; } }

		public void UpdateRgbwaf(byte red, byte green, byte blue, byte? white, byte? amber, byte? freeColour)
		{
			SafeInvoker.Invoke(RgbwafUpdated, red, green, blue, white, amber, freeColour);
		}

		public UshortDelegate ColourTempUpdated { get { return colourTempUpdated; } set { colourTempUpdated = value; } }

		public void UpdateColourTemp(ushort kelvin) { SafeInvoker.Invoke(ColourTempUpdated, kelvin); }

		public CommandDelegate CommandResponder { get { return commandResponder; } set { commandResponder = value; } }

		/// <summary>
		/// Single exit point, where both payload kinds reach CommandResponder.
		/// </summary>
		void SendCommand(ACommandPayload commandPayload)
		{
			SafeInvoker.Invoke(CommandResponder, commandPayload);
		}

		/// <summary>
		/// Targets this object's own Address with all three data bytes zero; for example, SetOff
		/// sends DALI_OFF to Address with data 0, 0, 0.
		/// </summary>
		protected void SendBasicCmd(ZenCommand action, bool needsResponse)
		{
			SendBasicCmd(action, needsResponse, Address, 0, 0, 0);
		}

		/// <summary>
		/// Sends to an explicit address instead of the Address property, with the data bytes left
		/// at zero.
		/// </summary>
		protected void SendBasicCmd(ZenCommand action, bool needsResponse, byte address)
		{
			SendBasicCmd(action, needsResponse, address, 0, 0, 0);
		}

		/// <summary>
		/// Uses the current Address, and the data bytes are passed in high, mid, low order.
		/// </summary>
		protected void SendBasicCmd(ZenCommand action, bool needsResponse, byte dataHigh, byte dataMid, byte dataLow)
		{
			SendBasicCmd(action, needsResponse, Address, dataHigh, dataMid, dataLow);
		}

		/// <summary>
		/// Every SendBasicCmd overload ends here, building a new BasicCommandPayload for each call.
		/// </summary>
		protected void SendBasicCmd(ZenCommand action, bool needsResponse, byte address, byte dataHigh, byte dataMid, byte dataLow)
		{
			BasicCommandPayload commandPayload = new BasicCommandPayload
			{
				Command = action,
				Address = address,
				DataHi = dataHigh,
				DataMid = dataMid,
				DataLo = dataLow,
				NeedsResponse = needsResponse
			};

			SendCommand(commandPayload);
		}

		public void SetOff()
		{
			SendBasicCmd(ZenCommand.DALI_OFF, false);
		}

		public void SetMax()
		{
			SendBasicCmd(ZenCommand.DALI_RECALL_MAX, false);
		}

		public void SetMin()
		{
			SendBasicCmd(ZenCommand.DALI_RECALL_MIN, false);
		}

		public void OnStepUp()
		{
			SendBasicCmd(ZenCommand.DALI_ON_STEP_UP, false);
		}

		public void StepDownOff()
		{
			SendBasicCmd(ZenCommand.DALI_STEP_DOWN_OFF, false);
		}

		public void StepUp()
		{
			SendBasicCmd(ZenCommand.DALI_UP, false);
		}

		public void StepDown()
		{
			SendBasicCmd(ZenCommand.DALI_DOWN, false);
		}

		public void SetArcLevel(byte arcLevel)
		{
			// The level travels in the low data byte; for example, level 128 sends data 0x00,
			// 0x00, 0x80 to Address.
			SendBasicCmd(ZenCommand.DALI_ARC_LEVEL, false, 0x00, 0, arcLevel);
		}

		/// <summary>
		/// Overwrites any Address and Command already on the payload, so colour callers need not
		/// set them.
		/// </summary>
		void SendCommand(ADaliCommandPayload commandPayload)
		{
			commandPayload.Address = Address;
			commandPayload.Command = ZenCommand.DALI_COLOUR;

			// The cast selects the base overload; without it, this call would resolve back to this
			// method and recurse forever.
			SendCommand((ACommandPayload)commandPayload);
		}

		/// <summary>
		/// All six channels are always sent here, whereas in UpdateRgbwaf white, amber and free
		/// colour are nullable.
		/// </summary>
		public void SetColour(byte arcLevel, byte red, byte green, byte blue, byte white, byte amber, byte freeColour)
		{
			DaliRgbwafCommandPayload colourPayload = new DaliRgbwafCommandPayload
			{
				ArcLevel = arcLevel,
				Red = red,
				Green = green,
				Blue = blue,
				White = white,
				Amber = amber,
				FreeColour = freeColour
			};

			SendCommand(colourPayload);
		}

		/// <summary>
		/// Goes through the same DALI_COLOUR path as SetColour, carrying a kelvin value instead of
		/// colour channels.
		/// </summary>
		public void SetColourTemp(byte arcLevel, ushort kelvin)
		{
			DaliColourTempCommandPayload colourTemperaturePayload = new DaliColourTempCommandPayload
			{
				ArcLevel = arcLevel,
				Kelvin = kelvin
			};

			SendCommand(colourTemperaturePayload);

		}

		public string ParentIdRef { get { return parentIdRef; } set { parentIdRef = value; } }

		#region Implementation of IChild

		public IEnumerable<Type> GoodParents { get { return goodParents; } }

		#endregion
	}

	#endregion
}
