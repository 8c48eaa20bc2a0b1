/*
 * Holds licence details (name, MAC address, serial number, trial and activated flags) in plain
 * get/set pairs with no checks.
 */
namespace obvoBex
{
	internal sealed class LicenceInfo
	{
		private string _name;
		private string _macAddress;
		private string _serialNumber;
		private bool _trial;
		private bool _activated;

		public string GetName()
		{
			return _name;
		}

		public void SetName(string name)
		{
			_name = name;
		}

		public string GetMacAddress()
		{
			return _macAddress;
		}

		public void SetMacAddress(string macAddress)
		{
			_macAddress = macAddress;
		}

		public string GetSerialNumber()
		{
			return _serialNumber;
		}

		public void SetSerialNumber(string serialNumber)
		{
			_serialNumber = serialNumber;
		}

		public bool IsTrial()
		{
			return _trial;
		}

		public void SetTrial(bool trial)
		{
			_trial = trial;
		}

		public bool IsActivated()
		{
			return _activated;
		}

		public void SetActivated(bool activated)
		{
			_activated = activated;
		}
	}
}
