using System.Collections.Generic;
using Newtonsoft.Json;
using Crestron.SimplSharp;
using System;

namespace obvoBex
{
    /// <summary>
    /// Uses method pairs instead of properties and has no JsonProperty attributes, so Newtonsoft
    /// serializes none of its state.
    /// </summary>
    internal sealed class LicenceCheck
    {
        /// <summary>
        /// Defaults to 0, which is LicenceStatus.Valid, until Status(state) is called.
        /// </summary>
        private LicenceStatus status;

        private int attempts;

        private bool isActive;

        /// <summary>
        /// Both DateTime fields hold DateTime.MinValue until set.
        /// </summary>
        private DateTime lastChecked;

        private DateTime expiresAt;

        private List<OAuthToken> authTokens;

        public LicenceStatus Status()
        {
            return this.status;
        }

        public void Status(LicenceStatus state)
        {
            this.status = state;
        }

        public int Attempts()
        {
            return this.attempts;
        }

        public void Attempts(int value)
        {
            this.attempts = value;
        }

        public bool IsActive()
        {
            return this.isActive;
        }

        public void IsActive(bool flag)
        {
            this.isActive = flag;
        }

        public DateTime LastChecked()
        {
            return this.lastChecked;
        }

        public void LastChecked(DateTime value)
        {
            this.lastChecked = value;
        }

        public DateTime ExpiresAt()
        {
            return this.expiresAt;
        }

        public void ExpiresAt(DateTime value)
        {
            this.expiresAt = value;
        }

        public List<OAuthToken> AuthTokens()
        {
            return this.authTokens;
        }

        /// <summary>
        /// Stores the list reference it is given, so later changes to that list show through
        /// AuthTokens().
        /// </summary>
        public void AuthTokens(List<OAuthToken> value)
        {
            this.authTokens = value;
        }
    }
}
