/*
 * Generic async store keyed by string id; add, update and delete report success as bool, and
 * GetItemsAsync accepts an optional Parameter and a forceRefresh flag.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace GirlVideo.Services
{
    public interface IDataStore<T>
    {
        Task<bool> AddItemAsync(T item);
        Task<bool> UpdateItemAsync(T item);
        Task<bool> DeleteItemAsync(string id);
        Task<T> GetItemAsync(string id);
        Task<IEnumerable<T>> GetItemsAsync(Parameter param = null, bool forceRefresh = false);
        Task<T> GetItem(string id);
    }
}
