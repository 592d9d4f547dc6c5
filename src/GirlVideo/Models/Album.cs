/*
 * Holds one album entry deserialized with Newtonsoft.Json, mapping snake_case JSON keys such as
 * cover_photo_preview onto properties; AlbumResponse lists these in its Items.
 */
using Newtonsoft.Json;

namespace GirlVideo.Models
{
    public class Album
    {
        [JsonProperty(PropertyName = "path")]
        public string Path { set; get; }

        [JsonProperty(PropertyName = "cover_photo")]
        public string CoverPhoto { set; get; }

        [JsonProperty(PropertyName = "cover_photo_preview")]
        public string CoverPhotoPreview { set; get; }

        [JsonProperty(PropertyName = "resource_id")]
        public string ResourceId { set; get; }

        [JsonProperty(PropertyName = "name")]
        public string Name { set; get; }
    }
}
