namespace FormsVideoLibrary
{
    /// <summary>
    /// Where a VideoPlayer takes its video from.
    /// </summary>
    public abstract class VideoSource
    {
        public static VideoSource FromUri(string uri)
        {
            return new UriVideoSource { Uri = uri };
        }
    }

    public class UriVideoSource : VideoSource
    {
        public string Uri { get; set; }
    }
}
