/*
 * Deserializes a page of albums: a path, an offset kept as a string, and the list of Album items.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GirlVideo.Models
{
    public class AlbumResponse
    {
        [JsonProperty(PropertyName = "path")]
        public string Path { set; get; }

        [JsonProperty(PropertyName = "offset")]
        public string Offset { set; get; }

        [JsonProperty(PropertyName = "items")]
        public List<Album> Items { set; get; }
    }
}
