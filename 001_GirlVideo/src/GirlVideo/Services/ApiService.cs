using System;
using System.Threading.Tasks;
using GirlVideo.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using Refit;

namespace GirlVideo.Services
{
    public class ApiService : IAPIService
    {
        /// <summary>
        /// Refit-built client; this class only forwards calls to it.
        /// </summary>
        IAPIService apiService;
        public ApiService()
        {
            // Every request passes through HttpLoggingHandler.
            var client = new System.Net.Http.HttpClient(new HttpLoggingHandler()) { BaseAddress = new Uri("https://videoapi.example") };
            // The camel-case resolver maps PascalCase properties to camelCase JSON, e.g. IsRecent
            // to isRecent.
            apiService = RestService.For<IAPIService>(client, new RefitSettings { ContentSerializer = new JsonContentSerializer(new JsonSerializerSettings { ContractResolver = new CamelCasePropertyNamesContractResolver() }) });
        }
        public Task<ResourcesResponse> GetRandomResources()
        {
            return apiService.GetRandomResources();
        }

        public Task<ResourcesResponse> GetRecentResources()
        {
            return apiService.GetRecentResources();
        }
    }
}
