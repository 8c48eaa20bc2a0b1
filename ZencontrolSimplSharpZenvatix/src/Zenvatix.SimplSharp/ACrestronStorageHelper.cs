namespace Zenvatix.SimplSharp
{
    /// <summary>
    /// Typed get and set pairs keyed by string, with the store chosen by the subclass. Only Clear
    /// is public, so code outside a subclass can remove a key but cannot read or write one.
    /// </summary>
    public abstract class ACrestronStorageHelper
    {
        protected abstract void SetInt(string key, int value);
        protected abstract int GetInt(string key);

        protected abstract void SetUint(string key, uint value);
        protected abstract uint GetUint(string key);

        protected abstract void SetString(string key, string value);
        protected abstract string GetString(string key);

        protected abstract void SetBool(string key, bool value);
        protected abstract bool GetBool(string key);

        protected abstract void SetDouble(string key, double value);
        protected abstract double GetDouble(string key);

        protected abstract void SetLong(string key, long value);
        protected abstract long GetLong(string key);

        protected abstract void SetUlong(string key, ulong value);
        protected abstract ulong GetUlong(string key);

        protected abstract void SetBytes(string key, byte[] value);
        protected abstract byte[] GetBytes(string key);

        /// <summary>
        /// Generic pair for types without a dedicated method; the stored form is up to the
        /// subclass.
        /// </summary>
        protected abstract void SetObject<T>(string key, T value);
        protected abstract T GetObject<T>(string key);
        public abstract void Clear(string key);
    }
}
