/*
 * Builds the detail view for one resource: it derives a title from the disk path, exposes the file
 * as a video source and offers a download command. The download checks gallery permission and asks
 * once if it is missing. It then saves the file to local app data with HttpHelper and hands it to
 * the gallery service. Progress and results go to views as MessagingCenter messages.
 */
using System;
using System.Threading.Tasks;

using GirlVideo.Models;
using Xamarin.Forms;
using GirlVideo.Services;
using System.IO;
using GirlVideo.Services.Helpers;

namespace GirlVideo.ViewModels
{
    public class ItemDetailViewModel : BaseViewModel
    {
        public Resource Item { get; set; }
        public FormsVideoLibrary.VideoSource Url { get; set; }
        public Command DownloadCommand { get; set; }
        public ItemDetailViewModel(Resource item = null)
        {
            var title = "Video";
            if (item != null)
            {
                // For example, "disk:/albums/x/clip.mp4" splits into "disk:", "albums", "x",
                // "clip.mp4", so the title becomes "x's video". Any other path keeps "Video".
                if (item.Path?.StartsWith("disk:/albums", StringComparison.Ordinal) == true)
                {
                    var splitted = item.Path.Split('/');
                    if (splitted.Length > 2)
                    {
                        title = splitted[2] + "'s video";
                    }
                }
            }
            Title = title;
            Url = FormsVideoLibrary.VideoSource.FromUri(item?.File);
            Item = item;
            DownloadCommand = new Command(async () => await ExecuteDownloadCommand());
        }

        async Task ExecuteDownloadCommand()
        {
            var galleryService = DependencyService.Get<IGallery>();
            if (galleryService.HasPermission())
            {
                await DownloadVideo(galleryService);
            }
            else
            {
                await galleryService.RequestPermission();
                if (galleryService.HasPermission())
                {
                    await DownloadVideo(galleryService);
                }
                else
                {
                    // When permission is still denied, only iOS is sent "permission_deny"; other
                    // platforms get no message.
                    if(Device.RuntimePlatform == Device.iOS)
                    {
                        MessagingCenter.Send<ItemDetailViewModel, string>(this, "permission_deny", "");
                    }
                }
            }
        }

        async Task DownloadVideo(IGallery galleryService)
        {
            MessagingCenter.Send<ItemDetailViewModel, string>(this, "video_downloading", "");
            // Names are timestamps to the second, so two downloads started in the same second get
            // the same path.
            var filename = $"{DateTime.Now.ToString("yyyyMMddHHmmss")}.mp4";
            var filePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), filename);
            // When the download fails, no "video_saved" message follows the "video_downloading"
            // one.
            if (await HttpHelper.SaveToAlbum(Item.File, filePath))
            {
                galleryService.SaveToGallery(filePath, filename, (success) =>
                {
                    MessagingCenter.Send<ItemDetailViewModel, bool>(this, "video_saved", success);
                });
            }
        }
    }
}
