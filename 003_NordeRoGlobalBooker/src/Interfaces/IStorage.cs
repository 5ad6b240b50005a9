using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.Interfaces
{
    /// <summary>
    /// Key-value storage of app values, per customer or global.
    /// </summary>
    public interface IStorage
    {
        void Set<T>(StorageKeys key, T data, bool isGlobalValue = false);

        void Remove(StorageKeys key);

        T Get<T>(StorageKeys key, bool isGlobalValue = false);
    }
}
