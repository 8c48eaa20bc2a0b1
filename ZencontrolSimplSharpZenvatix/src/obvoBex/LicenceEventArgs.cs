using System;
using Crestron.SimplSharp;

namespace obvoBex
{
    /// <summary>
    /// The numbers in the comments are the implicit values; reordering members changes them.
    /// </summary>
    internal enum LicenceStatus
    {
        Valid, //0
        LicenceInvalid, //1
        BadApiKey, //2
        InvalidProduct, //3
        LicenceExpired, //4
        LicenceRevoked, //5
        NoContact //6
    }

    /// <summary>
    /// Values are read and written through method pairs, e.g. Status() and Status(state).
    /// </summary>
    internal sealed class LicenceEventArgs : EventArgs
    {
        /// <summary>
        /// A fresh instance reports IsValid false while its status is 0, which is Valid; set both
        /// together.
        /// </summary>
        private bool isValid;

        private bool isRefreshing;

        private int attempts;

        private LicenceStatus status;

        public bool IsValid()
        {
            return this.isValid;
        }

        public void IsValid(bool flag)
        {
            this.isValid = flag;
        }

        public bool IsRefreshing()
        {
            return this.isRefreshing;
        }

        public void IsRefreshing(bool flag)
        {
            this.isRefreshing = flag;
        }

        public int Attempts()
        {
            return this.attempts;
        }

        public void Attempts(int value)
        {
            this.attempts = value;
        }

        public LicenceStatus Status()
        {
            return this.status;
        }

        public void Status(LicenceStatus state)
        {
            this.status = state;
        }
    }
}
