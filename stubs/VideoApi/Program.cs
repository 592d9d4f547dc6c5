// Stand-in for the video web service: serves the video files of a folder, computed anew on every call.
// dotnet run --project stubs/VideoApi -- FOLDER [http://127.0.0.1:PORT/]
using System;
using System.IO;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.FileProviders;
using Microsoft.Extensions.Hosting;

// Starts the service on the folder from the first argument and the URL from the second, or the
// default, then blocks until shutdown; both JSON routes list the videos through Items, the random
// one shuffling that list.
VideoApi.Start(args[0], args.Length > 1 ? args[1] : "http://127.0.0.1:5080/").WaitForShutdown();

public static class VideoApi
{
    static readonly string[] VideoExtensions = { ".mp4", ".m4v", ".mov", ".webm", ".3gp" };

    public static WebApplication Start(string folder, string url)
    {
        folder = Path.GetFullPath(folder);
        var builder = WebApplication.CreateSlimBuilder();
        builder.WebHost.UseUrls(url);
        var app = builder.Build();
        app.UseStaticFiles(new StaticFileOptions { FileProvider = new PhysicalFileProvider(folder), RequestPath = "/files", ServeUnknownFileTypes = true });
        app.MapGet("/images/recent.json", (HttpRequest request) => new { items = Items(folder, request) });
        app.MapGet("/images/random_video.json", (HttpRequest request) =>
        {
            var items = Items(folder, request);
            Random.Shared.Shuffle(items);
            return new { items };
        });
        app.Start();
        return app;
    }

    /// <summary>
    /// The folder's videos, newest first, with their addresses on this service.
    /// </summary>
    static object[] Items(string folder, HttpRequest request)
    {
        string Url(string file) => $"{request.Scheme}://{request.Host}/files/" +
            string.Join("/", Path.GetRelativePath(folder, file).Split(Path.DirectorySeparatorChar).Select(Uri.EscapeDataString));
        return Directory.EnumerateFiles(folder, "*", SearchOption.AllDirectories)
            .Where(file => VideoExtensions.Contains(Path.GetExtension(file).ToLowerInvariant()))
            .OrderByDescending(File.GetLastWriteTimeUtc)
            .Select(file =>
            {
                var preview = Path.ChangeExtension(file, ".jpg");
                return new
                {
                    path = "disk:/" + Path.GetRelativePath(folder, file).Replace(Path.DirectorySeparatorChar, '/'),
                    file = Url(file),
                    preview = File.Exists(preview) ? Url(preview) : null,
                    type = "video"
                };
            })
            .ToArray<object>();
    }
}
