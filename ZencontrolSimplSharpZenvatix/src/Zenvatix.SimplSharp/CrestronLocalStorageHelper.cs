/*
 * Stores and reads typed values in the Crestron local data store by sending each supported .NET
 * type to the matching CrestronDataStoreStatic local getter or setter. The generic Get and Set
 * compare typeof(T) with a fixed type list and pass control to one typed helper, which makes a
 * single store call. DateTime values go through the string slot as round-trip "o" text, and
 * AStorableObject subclasses go through it as JSON. Writes and clears throw on any status other
 * than success, while reads return the out value without checking the status.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using Crestron.SimplSharp;                          	// For Basic SIMPL# Classes
using Crestron.SimplSharp.CrestronDataStore;
using Newtonsoft.Json;

namespace Zenvatix.SimplSharp
{
    public class CrestronLocalStorageHelper : ACrestronStorageHelper, IStorageManager
    {

        #region IStorageManager implementation
        public T Get<T>(string key)
        {
            var type = typeof(T);
            
            // A nullable request is served by the same helper as its plain form. The boxed result
            // unboxes to either form, so a missing value shows up as the store's out value and
            // never as null.
            if (type == typeof(int) || 
                type == typeof(int?))
                return (T)(object)this.GetInt(key);
            else if (type == typeof(uint) ||
                     type == typeof(uint?))
                return (T)(object)this.GetUint(key);
            else if (type == typeof(string))
                return (T)(object)this.GetString(key);
            else if (type == typeof(bool) ||
                     type == typeof(bool?))
                return (T)(object)this.GetBool(key);
            else if (type == typeof(double) ||
                     type == typeof(double?))
                return (T)(object)this.GetDouble(key);
            else if (type == typeof(long) ||
                     type == typeof(long?))
                return (T)(object)this.GetLong(key);
            else if (type == typeof(ulong) ||
                     type == typeof(ulong?))
                return (T)(object)this.GetUlong(key);
            else if (type == typeof(Byte[]))
                return (T)(object)this.GetBytes(key);
            else if (type == typeof(DateTime))
                return (T)(object)this.GetDateTime(key);
            else if (type.IsSubclassOf(typeof(AStorableObject)))
                return this.GetObject<T>(key);

            // DateTime?, float, decimal and AStorableObject itself are not in the list and end
            // here. IsSubclassOf matches only derived types, not the base type.
            throw new Exception("Type not supported for local Crestron storage");
        }
		
        #region ACrestronStorageHelper implementation
        protected override bool GetBool (string key)
        {
            bool value;
            // Reads do not check the status. The out value is returned as the store set it.
            CrestronDataStore.CDS_ERROR err = 
                CrestronDataStoreStatic.GetLocalBoolValue(key, out value);
            return value;
        }

        protected override byte[] GetBytes (string key)
        {
            byte[] value;
            CrestronDataStore.CDS_ERROR err = 
                CrestronDataStoreStatic.GetLocalByteValue(key, out value);
            return value;
        }

        protected override double GetDouble (string key)
        {
            double value;
            CrestronDataStore.CDS_ERROR err = 
                CrestronDataStoreStatic.GetLocalDoubleValue(key, out value);
            return value;
        }

        protected override int GetInt (string key)
        {
            int value;
            CrestronDataStore.CDS_ERROR err = 
                CrestronDataStoreStatic.GetLocalIntValue(key, out value);
            return value;
        }

        protected override long GetLong (string key)
        {
            long value;
            CrestronDataStore.CDS_ERROR err = 
                CrestronDataStoreStatic.GetLocalLongValue(key, out value);
            return value;
        }

        protected override T GetObject<T> (string key)
        {
            string jsonString;
            CrestronDataStore.CDS_ERROR err = 
                CrestronDataStoreStatic.GetLocalStringValue(key, out jsonString);
            // A null string gives default(T), which is null for the storable types that Get sends
            // here. Otherwise Json.NET deserializes the text that SetObject stored.
            return (jsonString == null) ? 
                default(T) : 
                JsonConvert.DeserializeObject<T>(jsonString);
        }

        protected override string GetString (string key)
        {
            string value;
            CrestronDataStore.CDS_ERROR err = 
                CrestronDataStoreStatic.GetLocalStringValue(key, out value);
            return value;
        }

        protected override uint GetUint (string key)
        {
            uint value;
            CrestronDataStore.CDS_ERROR err = 
                CrestronDataStoreStatic.GetLocalUintValue(key, out value);
            return value;
        }

        protected override ulong GetUlong (string key)
        {
            ulong value;
            CrestronDataStore.CDS_ERROR err = 
                CrestronDataStoreStatic.GetLocalULongValue(key, out value);
            return value;
        }

        /// <summary>
        /// Reverses SetDateTime. Null or empty text gives default(DateTime), and RoundtripKind
        /// preserves the Kind written into the "o" text, so a Utc value is read back as Utc without
        /// conversion.
        /// </summary>
        protected DateTime GetDateTime(string key)
        {
            var dateString = this.GetString(key);

            return String.IsNullOrEmpty(dateString) ?
                            default(DateTime) :
                            DateTime.Parse(dateString, null, DateTimeStyles.RoundtripKind);
        }

        #endregion

        /// <summary>
        /// Uses the same type table as Get. Reading a key with a different T than it was written
        /// with calls a different typed store function.
        /// </summary>
        public void Set<T>(string key, T value)
        {
            var type = typeof(T);

            // The value is boxed and then unboxed to the helper's type, so a null nullable such as
            // int? throws NullReferenceException before any store call. Storable objects are
            // redirected to Set(AStorableObject) because the key comes from the object itself.
            if (type == typeof(int) || 
                type == typeof(int?))
                this.SetInt(key, (int)(object)value);
            else if (type == typeof(uint) ||
                     type == typeof(uint?))
                this.SetUint(key, (uint)(object)value);
            else if (type == typeof(string))
                this.SetString(key, (string)(object)value);
            else if (type == typeof(bool) ||
                     type == typeof(bool?))
                this.SetBool(key, (bool)(object)value);
            else if (type == typeof(double) ||
                     type == typeof(double?))
                this.SetDouble(key, (double)(object)value);
            else if (type == typeof(long) ||
                     type == typeof(long?))
                this.SetLong(key, (long)(object)value);
            else if (type == typeof(ulong) ||
                     type == typeof(ulong?))
                this.SetUlong(key, (ulong)(object)value);
            else if (type == typeof(Byte[]))
                this.SetBytes(key, (Byte[])(object)value);
            else if (type == typeof(DateTime))
                this.SetDateTime(key, (DateTime)(object)value);
            else if (type.IsSubclassOf(typeof(AStorableObject)))
                throw new InvalidOperationException("Use the Set(AStorableObject value) method instead.");
            else
                throw new InvalidOperationException("Type not supported for Local Crestron storage");
        }

        /// <summary>
        /// Saves the object as JSON under its StoreKey. Passing null fails when StoreKey is read.
        /// Json.NET uses the runtime type, so the subclass's own properties are written.
        /// </summary>
        public void Set(AStorableObject value)
        {
            this.SetObject<AStorableObject>(value.StoreKey, value);
        }

        #endregion

		#region ACrestronStorageHelper implementation
		
        /// <summary>
        /// Every local setter makes one store call and turns any status other than CDS_SUCCESS into
        /// an Exception that includes the status name.
        /// </summary>
        protected override void SetBool (string key, bool value)
        {
            CrestronDataStore.CDS_ERROR err = 
                CrestronDataStoreStatic.SetLocalBoolValue(key, value);
            if (err != CrestronDataStore.CDS_ERROR.CDS_SUCCESS)
                throw new Exception("Failed to set bool value in local storage: " + err.ToString());
        }

        protected override void SetBytes (string key, byte[] value)
        {
            CrestronDataStore.CDS_ERROR err = 
                CrestronDataStoreStatic.SetLocalByteValue(key, value);
            if (err != CrestronDataStore.CDS_ERROR.CDS_SUCCESS)
                throw new Exception("Failed to set byte value in local storage: " + err.ToString());
        }

        protected override void SetDouble (string key, double value)
        {
            CrestronDataStore.CDS_ERROR err = 
                CrestronDataStoreStatic.SetLocalDoubleValue(key, value);
            if (err != CrestronDataStore.CDS_ERROR.CDS_SUCCESS)
                throw new Exception("Failed to set double value in local storage: " + err.ToString());
        }

        protected override void SetInt (string key, int value)
        {
            CrestronDataStore.CDS_ERROR err = 
                CrestronDataStoreStatic.SetLocalIntValue(key, value);
            if (err != CrestronDataStore.CDS_ERROR.CDS_SUCCESS)
                throw new Exception("Failed to set int value in local storage: " + err.ToString());
        }

        protected override void SetLong (string key, long value)
        {
            CrestronDataStore.CDS_ERROR err = 
                CrestronDataStoreStatic.SetLocalLongValue(key, value);
            if (err != CrestronDataStore.CDS_ERROR.CDS_SUCCESS)
                throw new Exception("Failed to set long value in local storage: " + err.ToString());
        }

        protected override void SetObject<T> (string key, T value)
        {
            // JSON is stored in the string slot, which GetObject reads back. Get<string> on the
            // same key therefore returns the raw JSON.
            CrestronDataStore.CDS_ERROR err = 
                CrestronDataStoreStatic.SetLocalStringValue(key, JsonConvert.SerializeObject(value));
            if (err != CrestronDataStore.CDS_ERROR.CDS_SUCCESS)
                throw new Exception("Failed to set object value in local storage: " + err.ToString());
        }

        protected override void SetString (string key, string value)
        {
            CrestronDataStore.CDS_ERROR err = 
                CrestronDataStoreStatic.SetLocalStringValue(key, value);
            if (err != CrestronDataStore.CDS_ERROR.CDS_SUCCESS)
                throw new Exception("Failed to set string value in local storage: " + err.ToString());
        }

        protected override void SetUint (string key, uint value)
        {
            CrestronDataStore.CDS_ERROR err = 
                CrestronDataStoreStatic.SetLocalUintValue(key, value);
            if (err != CrestronDataStore.CDS_ERROR.CDS_SUCCESS)
                throw new Exception("Failed to set Uint value in local storage: " + err.ToString());
        }

        protected override void SetUlong (string key, ulong value)
        {
            CrestronDataStore.CDS_ERROR err = 
                CrestronDataStoreStatic.SetLocalULongValue(key, value);
            if (err != CrestronDataStore.CDS_ERROR.CDS_SUCCESS)
                throw new Exception("Failed to set Ulong value in local storage: " + err.ToString());
        }

        /// <summary>
        /// Writing in "o" format keeps tick precision and the Kind marker that GetDateTime needs
        /// for its RoundtripKind parse.
        /// </summary>
        protected void SetDateTime(string key, DateTime value)
        {
            this.SetString(key, value.ToString("o"));
        }
        #endregion

		public override void Clear (string key)
		{
            // Removes the key from the local store. Any failing status throws with both the key
            // and the status in the message.
            CrestronDataStore.CDS_ERROR err = CrestronDataStoreStatic.clearLocal(key);
            if (err != CrestronDataStore.CDS_ERROR.CDS_SUCCESS)
                throw new Exception(String.Format("Failed to clear key {0} from local storage: {1}", key, err.ToString()));
		}
    }
}
