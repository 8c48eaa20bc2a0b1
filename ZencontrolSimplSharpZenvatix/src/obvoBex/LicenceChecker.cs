/*
 * Per-instance licence check built on the shared LicenceManager singleton. The constructor writes
 * product settings into LicenceManager, subscribes to its state-change and instance-count-reset
 * events, and stores the instance count it returns. IsValid combines the local licensed flag with
 * the manager's status, trial state and slot limit, and RaiseStatusChanged reports the result to
 * one handler. ApplyOfflineKey derives an expected key from version, client id and secret and
 * compares it with the supplied one. Dispose removes the subscriptions and resets the count.
 */
using Crestron.SimplSharp.Cryptography;
using Newtonsoft.Json;
using System;
using System.Text;

namespace obvoBex
{
	/// <summary>
	/// JSON body mapping a token array, a message and an error code.
	/// </summary>
	internal sealed class ApiResponse
	{
		[JsonProperty("data")]
		public OAuthToken[] Data { get; set; }

		[JsonProperty("message")]
		public string Message { get; set; }

		[JsonProperty("error_code")]
		public string ErrorCode { get; set; }
	}

	internal sealed class LicenceChecker : IDisposable
	{
		/// <summary>
		/// Changed only through SetLicensed, which raises StatusChanged only when the value
		/// actually changes.
		/// </summary>
		private bool _isLicensed;
		private EventHandler<LicenceEventArgs> _statusChanged;
		private int _remainingDays;

		public LicenceChecker(string productVersion, string productName, string productSecret, bool slotLimitEnabled, bool trialEnabled)
		{
			LicenceManager.SetProductVersion(productVersion);
			LicenceManager.SetProductName(productName);
			LicenceManager.SetProductSecret(productSecret);
			LicenceManager.SetSlotLimitEnabled(slotLimitEnabled);
			LicenceManager.TrialEnabled = trialEnabled;

			LicenceManager manager = LicenceManager.Instance();
			// The new handler is combined with the stored delegate and written back, so handlers
			// already registered on the singleton are kept.
			manager.SetLicenceStateChangedHandler(manager.GetLicenceStateChangedHandler() + new EventHandler<LicenceEventArgs>(OnLicenceStateChanged));

			LicenceManager resetManager = LicenceManager.Instance();
			resetManager.SetInstanceCountResetHandler(resetManager.GetInstanceCountResetHandler() + new EventHandler(OnInstanceCountReset));

			// The value returned by IncrementInstanceCount is stored as "remaining days"; IsValid
			// compares it with the licensed-instance count.
			SetRemainingDays(LicenceManager.Instance().IncrementInstanceCount());
		}

		public EventHandler<LicenceEventArgs> GetStatusChanged()
		{
			return _statusChanged;
		}

		public void SetStatusChanged(EventHandler<LicenceEventArgs> statusChanged)
		{
			_statusChanged = statusChanged;
		}

		public bool IsLicensed()
		{
			return _isLicensed;
		}

		private void SetLicensed(bool isLicensed)
		{
			if (_isLicensed != isLicensed)
			{
				_isLicensed = isLicensed;

				RaiseStatusChanged();
			}
		}

		public bool IsValid()
		{
			bool isValid = IsLicensed() &&
						   (LicenceManager.Instance().GetLicenceStatus() != LicenceStatus.LicenceRevoked) &&
						   (LicenceManager.Instance().GetLicenceStatus() != LicenceStatus.LicenceExpired);

			// A Valid status or an active trial makes the result true even when the local flag is
			// false or the status would otherwise fail.
			if ((LicenceManager.Instance().GetLicenceStatus() == LicenceStatus.Valid) || IsTrial())
			{
				isValid = true;
			}

			if (LicenceManager.IsSlotLimitEnabled())
			{
				bool slotLimitExceeded = LicenceManager.Instance().GetIsPending() && LicenceManager.Instance().IsSlotLimitExceeded();

				// With slot limiting on, this instance's stored count must not exceed the licensed
				// instances: count 3 with 2 licensed fails. A pending state with the slot limit
				// exceeded also fails.
				return isValid && GetRemainingDays() <= LicenceManager.Instance().GetLicensedInstances() && !slotLimitExceeded;
			}

			return isValid;
		}

		public void RaiseStatusChanged()
		{
			// Only one handler is held; SetStatusChanged replaces it rather than adding to it.
			if (GetStatusChanged() != null)
			{
				EventHandler<LicenceEventArgs> handler = GetStatusChanged();

				LicenceEventArgs state = new LicenceEventArgs();

				state.IsValid(IsValid());
				state.IsRefreshing(LicenceManager.Instance().IsTrialActive());
				// Attempts receives the licensed-instance count, not this instance's stored count.
				state.Attempts(GetRemainingDaysValue());
				state.Status(GetLicenceType());

				handler(this, state);
			}
		}

		private void OnLicenceStateChanged(object sender, LicenceEventArgs e)
		{
			RaiseStatusChanged();
		}

		public bool IsTrial()
		{
			return LicenceManager.Instance().IsTrialActive();
		}

		public LicenceStatus GetLicenceType()
		{
			return LicenceManager.Instance().GetLicenceStatus();
		}

		public int GetRemainingDaysValue()
		{
			return LicenceManager.Instance().GetLicensedInstances();
		}

		public void ApplyOfflineKey(string offlineKey)
		{
			// Null or empty keys return at once, with no change of state.
			if (string.IsNullOrEmpty(offlineKey)) { return; }

			LicenceManager.Instance().HandleLicenceStatus(null);

			// The status is read after HandleLicenceStatus. A Valid licence returns without
			// comparing keys, and a revoked one is logged and refused.
			if (LicenceManager.Instance().GetLicenceStatus() == LicenceStatus.Valid) { return; }

			if (LicenceManager.Instance().GetLicenceStatus() == LicenceStatus.LicenceRevoked)
			{
				DebugLog.LogError(LicenceManager.GetProductName(), "ApplyOfflineKey", "Offline key verification failed - Licence is revoked");
				return;
			}

			offlineKey = LicenceManager.NormaliseKey(offlineKey);

			MD5 hasher = MD5.Create();

			// Version and secret are lower-cased and trimmed, the client id only lower-cased, and
			// the three are joined with no separator.
			string hashString = string.Format("{0}{1}{2}", LicenceManager.GetProductVersion().ToLower().Trim(), LicenceManager.Instance().GetClientId().ToLower(), LicenceManager.GetProductSecret().ToLower().Trim());

			byte[] hash = hasher.ComputeHash(Encoding.ASCII.GetBytes(hashString));

			char[] lookup = new char[] { 'A', 'C', 'E', 'G', 'J', 'L', 'N', 'P', 'R', 'T', 'V', 'X', 'B', 'D', 'F', 'H' };

			string defaultKey = string.Empty;

			// Each of the 16 hash bytes gives two characters, high nibble then low, each used as
			// an index into the 16-entry table. Byte 0x3C gives lookup[3] then lookup[12], so the
			// key is 32 characters long.
			for (int i = 0; i < 32; i++)
			{
				defaultKey += lookup[i % 2 == 0 ? hash[i / 2] >> 4 : hash[i / 2] & 0xF];
			}

			// An exact string comparison with the normalised input.
			if (defaultKey == offlineKey)
			{
				DebugLog.LogInfo(LicenceManager.GetProductName(), "ApplyOfflineKey", "Offline key applied successfully!");

				if (LicenceManager.Instance().IsTrialActive())
				{
					DebugLog.LogInfo(LicenceManager.GetProductName(), "TrialState", "Elevating from trial state to valid offline key.");
					LicenceManager.Instance().StopTrial();
				}

				SetLicensed(true);

				LicenceManager.Instance().EnterOfflineKey(offlineKey);
			}
			else
			{
				DebugLog.LogInfo(LicenceManager.GetProductName(), "ApplyOfflineKey", "Invalid offline key entered [{0}] for MAC Address : {1}", offlineKey, LicenceManager.Instance().GetClientId());

				// A key that does not match starts a trial and clears the licensed flag.
				LicenceManager.Instance().StartTrial();
				SetLicensed(false);
			}
		}

		public int GetRemainingDays()
		{
			return _remainingDays;
		}

		private void SetRemainingDays(int remainingDays)
		{
			_remainingDays = remainingDays;
		}

		private void OnInstanceCountReset(object sender, EventArgs e)
		{
			// On reset the instance is counted again and the new value replaces the stored one.
			SetRemainingDays(LicenceManager.Instance().IncrementInstanceCount());
		}

		public void Dispose()
		{
			LicenceManager manager = LicenceManager.Instance();
			manager.SetLicenceStateChangedHandler(manager.GetLicenceStateChangedHandler() - new EventHandler<LicenceEventArgs>(OnLicenceStateChanged));

			LicenceManager resetManager = LicenceManager.Instance();
			resetManager.SetInstanceCountResetHandler(resetManager.GetInstanceCountResetHandler() - new EventHandler(OnInstanceCountReset));

			LicenceManager.Instance().ResetInstanceCount();
		}
	}
}
