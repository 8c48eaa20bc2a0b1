/*
 * Keeps one program-wide licence state that module instances share. Static fields hold product
 * settings and whether trials may run. The single instance holds the status, the last licence
 * check, an offline key, the trial flag and a count of instances. GetLicensedInstances takes the
 * allowance from the last check if there is one, otherwise from the offline key or a running
 * trial. IsSlotLimitExceeded compares that allowance with the count that IncrementInstanceCount
 * builds. Each handler slot holds one delegate, which its setter replaces, and handlers run
 * outside the lock.
 */
using System;
using System.Text.RegularExpressions;
using Crestron.SimplSharp;

namespace obvoBex
{
    /// <summary>
    /// One per program: the licence state that every LicenceChecker reads
    /// </summary>
    internal sealed class LicenceManager
    {
        /// <summary>
        /// Built when the class is first used. Instance hands out this same object every time, and
        /// the private constructor allows no other.
        /// </summary>
        private static readonly LicenceManager _instance = new LicenceManager();

        private static string _productVersion;
        private static string _productName;
        private static string _productSecret;
        private static bool _slotLimitEnabled;
        private static bool _trialEnabled;

        private readonly object _lock = new object();
        private LicenceStatus _status = LicenceStatus.LicenceInvalid;
        /// <summary>
        /// Null until the first non-null check arrives. While it is null, GetIsPending is true and
        /// the licensed count comes from the offline key or the trial.
        /// </summary>
        private LicenceCheck _lastCheck;
        private string _offlineKey;
        private bool _trialActive;
        private int _instanceCount;
        private EventHandler<LicenceEventArgs> _licenceStateChanged;
        private EventHandler _instanceCountReset;

        private LicenceManager()
        {
        }

        public static LicenceManager Instance()
        {
            return _instance;
        }

        #region Product

        public static string GetProductVersion()
        {
            return _productVersion;
        }

        public static void SetProductVersion(string productVersion)
        {
            _productVersion = productVersion;
        }

        public static string GetProductName()
        {
            return _productName;
        }

        public static void SetProductName(string productName)
        {
            _productName = productName;
        }

        public static string GetProductSecret()
        {
            return _productSecret;
        }

        public static void SetProductSecret(string productSecret)
        {
            _productSecret = productSecret;
        }

        public static bool IsSlotLimitEnabled()
        {
            return _slotLimitEnabled;
        }

        public static void SetSlotLimitEnabled(bool slotLimitEnabled)
        {
            _slotLimitEnabled = slotLimitEnabled;
        }

        public static bool TrialEnabled
        {
            get { return _trialEnabled; }
            set { _trialEnabled = value; }
        }

        public static string NormaliseKey(string key)
        {
            // Drops hyphens and whitespace and upper-cases the rest, so ab12-cd 34 becomes
            // AB12CD34. A null key throws from Regex.Replace.
            return Regex.Replace(key, @"[-\s]", "").ToUpper();
        }

        #endregion

        #region Handlers

        public EventHandler<LicenceEventArgs> GetLicenceStateChangedHandler()
        {
            return _licenceStateChanged;
        }

        public void SetLicenceStateChangedHandler(EventHandler<LicenceEventArgs> handler)
        {
            _licenceStateChanged = handler;
        }

        public EventHandler GetInstanceCountResetHandler()
        {
            return _instanceCountReset;
        }

        public void SetInstanceCountResetHandler(EventHandler handler)
        {
            _instanceCountReset = handler;
        }

        #endregion

        #region Status

        public LicenceStatus GetLicenceStatus()
        {
            return _status;
        }

        /// <summary>
        /// Takes a licence check's status and licensed instances; null keeps the last ones
        /// </summary>
        public void HandleLicenceStatus(LicenceCheck check)
        {
            lock (_lock)
            {
                // A null check leaves the status and the last check unchanged, yet the handler
                // below still fires with the current values.
                if (check != null)
                {
                    _lastCheck = check;
                    _status = check.Status();
                }
            }

            // Copied to a local so the null test and the call use the same delegate even if
            // another thread sets a new one. The handler runs after the lock is released.
            EventHandler<LicenceEventArgs> handler = _licenceStateChanged;

            if (handler != null)
            {
                LicenceEventArgs state = new LicenceEventArgs();

                state.Status(_status);
                // Attempts carries the licensed instance count, not a number of tries.
                state.Attempts(GetLicensedInstances());

                handler(this, state);
            }
        }

        public bool GetIsPending()
        {
            return _lastCheck == null;
        }

        public void EnterOfflineKey(string offlineKey)
        {
            lock (_lock)
            {
                _offlineKey = offlineKey;
                // Any offlineKey sets the status to Valid, and a non-null one lets
                // GetLicensedInstances fall back to the instance count. GetIsPending is not
                // affected.
                _status = LicenceStatus.Valid;
            }
        }

        public string GetClientId()
        {
            // The client id is the MAC address of adapter 0.
            return CrestronEthernetHelper.GetEthernetParameter(CrestronEthernetHelper.ETHERNET_PARAMETER_TO_GET.GET_MAC_ADDRESS, 0);
        }

        #endregion

        #region Trial

        public bool IsTrialActive()
        {
            return _trialActive;
        }

        public void StartTrial()
        {
            if (_trialEnabled)
            {
                _trialActive = true;
            }
        }

        public void StopTrial()
        {
            _trialActive = false;
        }

        #endregion

        #region Instances

        public int IncrementInstanceCount()
        {
            lock (_lock)
            {
                // The pre-increment returns the new count, so the first call gives 1.
                return ++_instanceCount;
            }
        }

        public void ResetInstanceCount()
        {
            lock (_lock)
            {
                _instanceCount = 0;
            }

            EventHandler handler = _instanceCountReset;

            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        public int GetLicensedInstances()
        {
            lock (_lock)
            {
                if (_lastCheck != null)
                {
                    return _lastCheck.Attempts();
                }

                // With an offline key or a running trial, the allowance equals the current count,
                // so the limit is never exceeded; for example, a count of 3 gives 3. Otherwise the
                // allowance is 0, so a single instance exceeds it.
                return (_offlineKey != null || _trialActive) ? _instanceCount : 0;
            }
        }

        public bool IsSlotLimitExceeded()
        {
            lock (_lock)
            {
                // The lock is re-entrant, so the nested lock in GetLicensedInstances does not
                // block. For example, a check allowing 2 with a count of 3 gives true.
                return _instanceCount > GetLicensedInstances();
            }
        }

        #endregion
    }
}
