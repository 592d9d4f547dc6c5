/*
 * Maps one JSON media resource onto preview, file, path and type strings; ResourcesResponse holds
 * a list of them.
 */
using Newtonsoft.Json;
using System;

namespace GirlVideo.Models
{
    public class Resource
    {
        [JsonProperty(PropertyName = "preview")]
        public string Preview { set; get; }

        [JsonProperty(PropertyName = "file")]
        public string File { set; get; }

        [JsonProperty(PropertyName = "path")]
        public string Path { set; get; }

        [JsonProperty(PropertyName = "type")]
        public string Type { set; get; }
    }
}
