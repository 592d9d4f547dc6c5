/*
 * Deserialized result of the IAPIService calls: a list of resources plus a token read from the
 * access_token key.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GirlVideo.Models
{
    public class ResourcesResponse
    {
        [JsonProperty(PropertyName = "items")]
        public List<Resource> Items { set; get; }

        [JsonProperty(PropertyName = "access_token")]
        public string Token { set; get; }
    }
}
