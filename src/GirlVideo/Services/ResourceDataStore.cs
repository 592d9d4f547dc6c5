/*
 * IDataStore backed by the web service: GetItemsAsync picks the recent or the random list from its
 * parameter and returns that response's items, while every write and single-item lookup throws
 * NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GirlVideo.Models;

namespace GirlVideo.Services
{
    /// <summary>
    /// Read-only store of the web service's video lists.
    /// </summary>
    public class ResourceDataStore : IDataStore<Resource>
    {
        public class ResourceParameter : Parameter
        {
            /// <summary>
            /// True asks for the newest videos, false for the random set.
            /// </summary>
            public bool IsRecent { get; set; }
        }

        /// <summary>
        /// Each store creates its own ApiService and keeps it for all calls.
        /// </summary>
        readonly IAPIService apiService = new ApiService();

        public async Task<IEnumerable<Resource>> GetItemsAsync(Parameter param = null, bool forceRefresh = false)
        {
            // Only a ResourceParameter with IsRecent true fetches the recent list; null or any
            // other parameter fetches the random one.
            var response = (param as ResourceParameter)?.IsRecent == true
                ? await apiService.GetRecentResources()
                : await apiService.GetRandomResources();
            return response.Items;
        }

        public Task<bool> AddItemAsync(Resource item) => throw new NotSupportedException();
        public Task<bool> UpdateItemAsync(Resource item) => throw new NotSupportedException();
        public Task<bool> DeleteItemAsync(string id) => throw new NotSupportedException();
        public Task<Resource> GetItemAsync(string id) => throw new NotSupportedException();
        public Task<Resource> GetItem(string id) => throw new NotSupportedException();
    }
}
