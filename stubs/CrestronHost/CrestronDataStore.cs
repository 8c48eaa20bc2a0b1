// Stand-in for the Crestron processor's SDK (Crestron.SimplSharp.CrestronDataStore), the host that runs the modules.
// The processor's data store: each key keeps its value with its type, global and local apart.
using System.Collections.Generic;

namespace Crestron.SimplSharp.CrestronDataStore
{
    public class CrestronDataStore
    {
        public enum CDS_ERROR { CDS_SUCCESS, CDS_RECORD_NOT_FOUND, CDS_TYPE_MISMATCH }
    }

    public static class CrestronDataStoreStatic
    {
        /// <summary>
        /// Both stores are plain in-memory dictionaries, so values vanish when the process ends.
        /// The processor's data store, by contrast, keeps them across program restarts.
        /// </summary>
        private static readonly Dictionary<string, object> _global = new Dictionary<string, object>();
        private static readonly Dictionary<string, object> _local = new Dictionary<string, object>();

        private static CrestronDataStore.CDS_ERROR Set<T>(Dictionary<string, object> store, string key, T value)
        {
            lock (store) { store[key] = new Entry<T> { Value = value }; }
            return CrestronDataStore.CDS_ERROR.CDS_SUCCESS;
        }

        private static CrestronDataStore.CDS_ERROR Get<T>(Dictionary<string, object> store, string key, out T value)
        {
            value = default(T);
            object entry;

            lock (store)
            {
                if (!store.TryGetValue(key, out entry)) return CrestronDataStore.CDS_ERROR.CDS_RECORD_NOT_FOUND;
            }

            if (!(entry is Entry<T>)) return CrestronDataStore.CDS_ERROR.CDS_TYPE_MISMATCH;

            value = ((Entry<T>)entry).Value;
            return CrestronDataStore.CDS_ERROR.CDS_SUCCESS;
        }

        private static CrestronDataStore.CDS_ERROR Clear(Dictionary<string, object> store, string key)
        {
            lock (store)
            {
                return store.Remove(key) ? CrestronDataStore.CDS_ERROR.CDS_SUCCESS : CrestronDataStore.CDS_ERROR.CDS_RECORD_NOT_FOUND;
            }
        }

        private class Entry<T>
        {
            public T Value;
        }

        public static CrestronDataStore.CDS_ERROR SetGlobalBoolValue(string key, bool value) { return Set(_global, key, value); }
        public static CrestronDataStore.CDS_ERROR SetGlobalByteValue(string key, byte[] value) { return Set(_global, key, value); }
        public static CrestronDataStore.CDS_ERROR SetGlobalDoubleValue(string key, double value) { return Set(_global, key, value); }
        public static CrestronDataStore.CDS_ERROR SetGlobalIntValue(string key, int value) { return Set(_global, key, value); }
        public static CrestronDataStore.CDS_ERROR SetGlobalLongValue(string key, long value) { return Set(_global, key, value); }
        public static CrestronDataStore.CDS_ERROR SetGlobalStringValue(string key, string value) { return Set(_global, key, value); }
        public static CrestronDataStore.CDS_ERROR SetGlobalUintValue(string key, uint value) { return Set(_global, key, value); }
        public static CrestronDataStore.CDS_ERROR SetGlobalULongValue(string key, ulong value) { return Set(_global, key, value); }

        public static CrestronDataStore.CDS_ERROR GetGlobalBoolValue(string key, out bool value) { return Get(_global, key, out value); }
        public static CrestronDataStore.CDS_ERROR GetGlobalByteValue(string key, out byte[] value) { return Get(_global, key, out value); }
        public static CrestronDataStore.CDS_ERROR GetGlobalDoubleValue(string key, out double value) { return Get(_global, key, out value); }
        public static CrestronDataStore.CDS_ERROR GetGlobalIntValue(string key, out int value) { return Get(_global, key, out value); }
        public static CrestronDataStore.CDS_ERROR GetGlobalLongValue(string key, out long value) { return Get(_global, key, out value); }
        public static CrestronDataStore.CDS_ERROR GetGlobalStringValue(string key, out string value) { return Get(_global, key, out value); }
        public static CrestronDataStore.CDS_ERROR GetGlobalUintValue(string key, out uint value) { return Get(_global, key, out value); }
        public static CrestronDataStore.CDS_ERROR GetGlobalULongValue(string key, out ulong value) { return Get(_global, key, out value); }

        public static CrestronDataStore.CDS_ERROR SetLocalBoolValue(string key, bool value) { return Set(_local, key, value); }
        public static CrestronDataStore.CDS_ERROR SetLocalByteValue(string key, byte[] value) { return Set(_local, key, value); }
        public static CrestronDataStore.CDS_ERROR SetLocalDoubleValue(string key, double value) { return Set(_local, key, value); }
        public static CrestronDataStore.CDS_ERROR SetLocalIntValue(string key, int value) { return Set(_local, key, value); }
        public static CrestronDataStore.CDS_ERROR SetLocalLongValue(string key, long value) { return Set(_local, key, value); }
        public static CrestronDataStore.CDS_ERROR SetLocalStringValue(string key, string value) { return Set(_local, key, value); }
        public static CrestronDataStore.CDS_ERROR SetLocalUintValue(string key, uint value) { return Set(_local, key, value); }
        public static CrestronDataStore.CDS_ERROR SetLocalULongValue(string key, ulong value) { return Set(_local, key, value); }

        public static CrestronDataStore.CDS_ERROR GetLocalBoolValue(string key, out bool value) { return Get(_local, key, out value); }
        public static CrestronDataStore.CDS_ERROR GetLocalByteValue(string key, out byte[] value) { return Get(_local, key, out value); }
        public static CrestronDataStore.CDS_ERROR GetLocalDoubleValue(string key, out double value) { return Get(_local, key, out value); }
        public static CrestronDataStore.CDS_ERROR GetLocalIntValue(string key, out int value) { return Get(_local, key, out value); }
        public static CrestronDataStore.CDS_ERROR GetLocalLongValue(string key, out long value) { return Get(_local, key, out value); }
        public static CrestronDataStore.CDS_ERROR GetLocalStringValue(string key, out string value) { return Get(_local, key, out value); }
        public static CrestronDataStore.CDS_ERROR GetLocalUintValue(string key, out uint value) { return Get(_local, key, out value); }
        public static CrestronDataStore.CDS_ERROR GetLocalULongValue(string key, out ulong value) { return Get(_local, key, out value); }

        public static CrestronDataStore.CDS_ERROR clearGlobal(string key) { return Clear(_global, key); }
        public static CrestronDataStore.CDS_ERROR clearLocal(string key) { return Clear(_local, key); }
    }
}
