/*
 * Downloads a URL into memory and writes the bytes to a local path, returning a bool instead of
 * throwing. Any existing file at that path is removed first.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace GirlVideo.Services.Helpers
{
    public static class HttpHelper
    {
        public static async Task<bool> SaveToAlbum(string video_url, string filePath)
        {
            // The old file is deleted before the download starts, so a failed download leaves
            // nothing at filePath, not even the earlier file.
            if (File.Exists(filePath))
            {
                File.Delete(filePath); // delete the old one
            }
            using (HttpClient client = new HttpClient())
            {
                // The whole video is held in memory; no answer or a non-success HTTP status returns
                // false.
                byte[] data;
                try
                {
                    data = await client.GetByteArrayAsync(video_url);
                }
                catch
                {
                    return false;
                }
                // An empty body counts as failure and nothing is written.
                if (data != null && data.Length > 0)
                {
                    try
                    {
                        File.WriteAllBytes(filePath, data);
                        return true;
                    }
                    catch
                    {
                        return false;
                    }
                }
            }
            return false;
        }
    }
}
