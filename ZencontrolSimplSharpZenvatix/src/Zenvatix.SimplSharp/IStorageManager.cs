namespace Zenvatix.SimplSharp
{
    /// <summary>
    /// One generic pair in place of the per-type methods of ACrestronStorageHelper.
    /// </summary>
    public interface IStorageManager
    {

        void Set<T>(string key, T value);

        T Get<T>(string key);

        void Clear(string key);
    }
}
