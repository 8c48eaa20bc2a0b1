/*
 * Exposes a Controller to S+. Initialise builds the controller from S+ types and subscribes to its
 * events. Events are forwarded to assignable delegate properties via SafeInvoker, and commands are
 * passed straight through. Until Initialise runs, only Debug and Dispose check for a missing
 * controller; ObjectCount and the command methods throw NullReferenceException.
 */
using System;
using Crestron.SimplSharp;                          				// For Basic SIMPL# Classes

namespace Zenvatix.SimplSharp.Zencontrol.SPlus
{
	public class SPlusController : IDisposable
	{
		private Controller _controller;

		/// <summary>
		/// debugIsOn counts as on only when it equals 1, the same rule Debug applies.
		/// </summary>
		public void Initialise(ushort parentId, SimplSharpString macAddress, SimplSharpString ipAddress, ushort port, ushort debugIsOn)
		{
			this._controller = new Controller(parentId, macAddress.ToString(), ipAddress.ToString(), port, debugIsOn == 1);
			this._controller.EventMsgsEnabled += HandleEventMsgsEnabled;
			this._controller.ProfileNumsReceived += HandleProfileNumsReceived;
			this._controller.ObjectAdded += HandleObjectAdded;
		}

		public void Debug(ushort isOn)
		{
			if (this._controller != null)
			{
				this._controller.DebugIsOn = isOn == 1;
			}
		}

		#region Object Added

		private EmptyDelegate _objectAdded;

		public EmptyDelegate ObjectAdded
		{
			get { return this._objectAdded; }
			set
			{
				this._objectAdded = value;
			}
		}

		public ushort ObjectCount
		{
			get
			{
				// The cast keeps the low 16 bits, so counts above 65535 wrap.
				return (ushort)this._controller.ChildCount;
			}
		}

		private void HandleObjectAdded()
		{
			SafeInvoker.Invoke(this.ObjectAdded);
		}

		#endregion

		#region EventMsgsEnabled

		private EmptyDelegate _eventMsgsEnabled;

		public EmptyDelegate EventMsgsEnabled
		{
			get { return this._eventMsgsEnabled; }
			set
			{
				this._eventMsgsEnabled = value;
			}
		}

		private void HandleEventMsgsEnabled()
		{
			SafeInvoker.Invoke(this.EventMsgsEnabled);
		}

		#endregion

		#region Profile Num

		private SSharpStringDelegate _profileNumsReceived;

		public SSharpStringDelegate ProfileNumsReceived
		{
			get { return this._profileNumsReceived; }
			set
			{
				this._profileNumsReceived = value;
			}
		}

		private void HandleProfileNumsReceived(string message)
		{
			// The cast turns the string into the SimplSharpString that SSharpStringDelegate
			// expects.
			SafeInvoker.Invoke(this.ProfileNumsReceived, (SimplSharpString)message);
		}

		#endregion

		#region Commands

		public void EnableEventMsgs()
		{
			this._controller.EnableEventMsgs();
		}

		public void GetProfileNums()
		{
			this._controller.GetProfileNums();
		}

		public void ChangeProfile(ushort profileNum)
		{
			this._controller.ChangeProfile(profileNum);
		}

		#endregion

		/// <summary>
		/// After the first call the field is null, so a repeated call does nothing.
		/// </summary>
		public void Dispose()
		{
			if (this._controller != null)
			{
				this._controller.EventMsgsEnabled -= HandleEventMsgsEnabled;
				this._controller.ProfileNumsReceived -= HandleProfileNumsReceived;
				this._controller.ObjectAdded -= HandleObjectAdded;
				this._controller.Dispose();
				this._controller = null;
			}
		}
	}
}
