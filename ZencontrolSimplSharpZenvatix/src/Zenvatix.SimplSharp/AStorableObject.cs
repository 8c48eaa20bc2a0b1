 using Newtonsoft.Json;
 
 namespace Zenvatix.SimplSharp
{
    /// <summary>
    /// OptOut serializes every public member, StoreKey included, unless marked ignored.
    /// </summary>
    [JsonObject(MemberSerialization.OptOut)]
    public abstract class AStorableObject
    {
        public AStorableObject (string key)
        {
            StoreKey = key;
        }
        
        /// <summary> Used as the store key for storing this object </summary>
        public string StoreKey { get; set; }
    }
}
