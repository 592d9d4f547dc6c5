/*
 * Runs the app end to end against a local video service, with every test getting a fresh temporary
 * root whose data, sdcard and videos folders reach the app through environment variables. A test
 * writes small video files with chosen ages, calls Start to bring up the service and launch the
 * app, and drives the app with AndroidDevice.Command strings. It then checks bound view models,
 * pages, files on the fake sdcard, and the text captured from Console and Trace. Environment
 * variables are process-wide, so the constructor resets the ones a test may have changed.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Android;
using FormsVideoLibrary;
using GirlVideo.Droid;
using GirlVideo.Services;
using GirlVideo.Services.Helpers;
using GirlVideo.ViewModels;
using GirlVideo.Views;
using Lottie.Forms;
using Microsoft.AspNetCore.Builder;
using Xamarin.Forms;
using Xunit;

namespace GirlVideo.Tests
{
    /// <summary>
    /// The app as MainActivity starts it on the stand-in Android, against the stand-in web service on this machine.
    /// </summary>
    public class AppTests : IDisposable
    {
        /// <summary>
        /// Picked once for the whole class and shared by every test's service. Tests that never
        /// call Start leave nothing listening here, which is how the service-down tests get a
        /// failing address.
        /// </summary>
        static readonly string Url = FreeUrl();
        readonly string root = Directory.CreateTempSubdirectory().FullName;
        /// <summary>
        /// Collects everything written to Console, plus Trace output through the listener added
        /// below; tests assert on this accumulated text.
        /// </summary>
        readonly StringWriter screen = new StringWriter();
        WebApplication videoApi;

        public AppTests()
        {
            Environment.SetEnvironmentVariable("VIDEOAPI_URL", Url);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(root, "data"));
            Environment.SetEnvironmentVariable("ANDROID_EXTERNAL_STORAGE", Path.Combine(root, "sdcard"));
            // Clears the "denied" that RefusedPermissionDownloadsNothing sets, since the variable
            // outlives that test's instance.
            Environment.SetEnvironmentVariable("ANDROID_PERMISSIONS", null);
            Directory.CreateDirectory(Path.Combine(root, "videos"));
            // Synchronized so writes from several threads cannot interleave inside the
            // StringWriter.
            Console.SetOut(TextWriter.Synchronized(screen));
            Trace.Listeners.Add(new TextWriterTraceListener(Console.Out, "screen"));
        }

        public void Dispose()
        {
            // Removed by name so listeners do not pile up across tests, each still writing into an
            // earlier test's buffer.
            Trace.Listeners.Remove("screen");
            // Null when the test never called Start.
            videoApi?.StopAsync().Wait();
            Directory.Delete(root, true);
        }

        /// <summary>
        /// Binding to port 0 lets the OS choose a free loopback port, which is read back and
        /// released for VideoApi to bind.
        /// </summary>
        static string FreeUrl()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return $"http://127.0.0.1:{port}/";
        }

        /// <summary>
        /// Writes 16 random bytes and backdates the write time, which the service sorts on, newest
        /// first. For example, b.mp4 at 5 minutes comes before a.mp4 at 10. The bytes are returned
        /// so a download can be compared with them.
        /// </summary>
        byte[] Video(string path, int minutesOld)
        {
            var file = Path.Combine(root, "videos", path);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            var bytes = Guid.NewGuid().ToByteArray();
            File.WriteAllBytes(file, bytes);
            File.SetLastWriteTimeUtc(file, DateTime.UtcNow.AddMinutes(-minutesOld));
            return bytes;
        }

        /// <summary>
        /// The service starts first because the app requests the recent list during launch, as the
        /// first test checks without sending any command.
        /// </summary>
        void Start()
        {
            videoApi = VideoApi.Start(Path.Combine(root, "videos"), Url);
            AndroidDevice.Launch(typeof(MainActivity).Assembly);
        }

        /// <summary>
        /// Returns the top page of a tab, counted from 0, while the "tab N" command counts from 1,
        /// so "tab 2" pairs with Shown(1).
        /// </summary>
        static Page Shown(int tab = 0) => ((NavigationPage)((TabbedPage)Application.Current.MainPage).Children[tab]).CurrentPage;

        [Fact]
        public void NewVideosListsTheNewestFirstAndRefreshes()
        {
            Video("albums/abc/a.mp4", 10);
            Video("b.mp4", 5);
            Start();
            var viewModel = (ItemsViewModel)Shown().BindingContext;
            // Paths are relative to the videos folder with forward slashes, ordered from b (5
            // minutes old) to a (10 minutes old).
            Assert.Equal(new[] { "disk:/b.mp4", "disk:/albums/abc/a.mp4" }, viewModel.Resources.Select(r => r.Path));
            Assert.Contains("/images/recent.json?type=video&preview_size=L", screen.ToString());

            Video("c.mp4", 1);
            // Refresh queries the service again, and c at 1 minute old is now the newest.
            AndroidDevice.Command("refresh");
            Assert.Equal("disk:/c.mp4", viewModel.Resources.First().Path);
        }

        [Fact]
        public void DailyVideosTabLoadsTheRandomSet()
        {
            Video("a.mp4", 10);
            Video("b.mp4", 5);
            Start();
            // Marks the output length so the request check below only sees text written after the
            // tab switch.
            var launched = screen.ToString().Length;
            AndroidDevice.Command("tab 2");
            var viewModel = (RandomViewModel)Shown(1).BindingContext;
            // Sorted because random_video.json shuffles its items.
            Assert.Equal(new[] { "disk:/a.mp4", "disk:/b.mp4" }, viewModel.Resources.Select(r => r.Path).OrderBy(p => p));
            Assert.Contains("/images/random_video.json?type=video", screen.ToString().Substring(launched));
        }

        [Fact]
        public void ListStaysEmptyWhenTheWebServiceIsDown()
        {
            // No Start here, so the load fails, yet the list must end up empty and not busy.
            AndroidDevice.Launch(typeof(MainActivity).Assembly);
            var viewModel = (ItemsViewModel)Shown().BindingContext;
            Assert.False(viewModel.IsBusy);
            Assert.Empty(viewModel.Resources);
        }

        [Fact]
        public async Task DownloadFailsWhenTheWebServiceIsDown()
        {
            // With nothing listening, the helper reports false instead of throwing.
            Assert.False(await HttpHelper.SaveToAlbum(Url + "files/x.mp4", Path.Combine(root, "x.mp4")));
        }

        [Fact]
        public void AboutOpensTheWebPage()
        {
            Start();
            AndroidDevice.Command("tab 3");
            AndroidDevice.Command("press");
            Assert.Contains("Opening https://xamarin.com/platform", screen.ToString());
        }

        [Fact]
        public void TappedRowPlaysTheVideoAndHidesTheLoader()
        {
            Video("albums/abc/x.mp4", 1);
            Start();
            AndroidDevice.Command("row 1");
            var page = (ItemDetailPage)Shown();
            // The title comes from the folder after albums in the path.
            Assert.Equal("abc's video", page.Title);
            Assert.Equal(VideoStatus.Playing, page.FindByName<VideoPlayer>("VideoPlayer").Status);
            Assert.False(page.FindByName<AnimationView>("AnimationView").IsVisible);
            Assert.Contains($"VideoView: playing {Url}files/albums/abc/x.mp4", screen.ToString());
        }

        [Theory]
        [InlineData("disk:/albums/abc/x.mp4", "abc's video")]
        [InlineData("disk:/videos/y.mp4", "Video")]
        [InlineData("disk:/albums", "Video")]
        [InlineData(null, "Video")]
        public void DetailTitleNamesTheAlbumOwner(string path, string title)
        {
            // The null case covers a detail view model built without an item.
            var item = path == null ? null : new Models.Resource { Path = path };
            Assert.Equal(title, new ItemDetailViewModel(item).Title);
        }

        [Fact]
        public void DetailPageLoadsOneBannerRequest()
        {
            Video("x.mp4", 1);
            Start();
            AndroidDevice.Command("row 1");
            var banner = "AdView ca-app-pub-3940256099942544/6300978111 (SMART_BANNER): ad request loaded, test devices TEST_DEVICE_ID_1, TEST_DEVICE_ID_2";
            // Exactly one match shows that opening the detail page loads the banner once.
            Assert.Single(Regex.Matches(screen.ToString(), Regex.Escape(banner)));
        }

        [Fact]
        public void DownloadSavesTheVideoIntoTheGallery()
        {
            var bytes = Video("x.mp4", 1);
            Start();
            AndroidDevice.Command("row 1");
            // Opens the same row a second time before pressing. The count below then expects
            // exactly one "Be patient" and one "Great!" alert.
            AndroidDevice.Command("back");
            AndroidDevice.Command("row 1");
            AndroidDevice.Command("press");
            // The download completes asynchronously, so this waits up to 10 seconds for the
            // success alert.
            Assert.True(SpinWait.SpinUntil(() => screen.ToString().Contains("Alert \"Great!\""), 10000));
            Assert.Equal(2, Regex.Matches(screen.ToString(), "Alert \"(Be patient|Great!)\"").Count);
            // The single file in sdcard/Movies must hold the served bytes.
            Assert.Equal(bytes, File.ReadAllBytes(Directory.GetFiles(Path.Combine(root, "sdcard", "Movies")).Single()));
            Assert.True(screen.ToString().IndexOf("Alert \"Be patient\"") < screen.ToString().IndexOf("Alert \"Great!\""));
        }

        [Fact]
        public void RefusedPermissionDownloadsNothing()
        {
            // Set before Start, and cleared again by the next test's constructor.
            Environment.SetEnvironmentVariable("ANDROID_PERMISSIONS", "denied");
            Video("x.mp4", 1);
            Start();
            AndroidDevice.Command("row 1");
            AndroidDevice.Command("press");
            Assert.DoesNotContain("Be patient", screen.ToString());
            // A refused permission means no Movies folder is ever created.
            Assert.False(Directory.Exists(Path.Combine(root, "sdcard", "Movies")));
        }

        [Fact]
        public void StorageKeepsValuesAcrossRestarts()
        {
            AndroidDevice.Launch(typeof(MainActivity).Assembly);
            var storage = new Storage();
            storage.Save("token", "abc");
            storage.Save("count", 1);
            // After a delete, Get gives the type's default. Reading "token", which holds a string,
            // as int also gives 0.
            storage.Delete<int>("count");
            Assert.Equal("abc", storage.Get<string>("token"));
            Assert.Equal(0, storage.Get<int>("token"));
            Assert.Equal(0, storage.Get<int>("count"));

            // Relaunching and using a new Storage shows the value outlives the previous launch.
            AndroidDevice.Launch(typeof(MainActivity).Assembly);
            Assert.Equal("abc", new Storage().Get<string>("token"));
        }

        [Fact]
        public async Task AuthenticatedRequestsCarryTheToken()
        {
            // A bare HttpListener stands on Url in place of the service to capture the request
            // headers.
            using var listener = new HttpListener { Prefixes = { Url } };
            listener.Start();
            var request = listener.GetContextAsync();
            using var http = new HttpClient(new AuthenticatedHttpImageClientHandler("secret"));
            var response = http.GetAsync(Url + "preview.jpg");
            // The handler sends the token with an "Oauth " prefix.
            Assert.Equal("Oauth secret", (await request).Request.Headers["Authorization"]);
            (await request).Response.Close();
            await response;
        }
    }
}
