/*
 * Android renderer for VideoPlayer, registered by the ExportRenderer attribute: when an element is
 * attached it creates a VideoView once, gives it the element's URI source, starts it if AutoPlay
 * is set, and writes the duration and playing state back to the element.
 */
using System;
using Android.Content;
using Android.Widget;
using FormsVideoLibrary;
using GirlVideo.Droid;
using Xamarin.Forms.Platform.Android;
[assembly: Xamarin.Forms.ExportRenderer(typeof(VideoPlayer), typeof(VideoPlayerRenderer))]

namespace GirlVideo.Droid
{
    public class VideoPlayerRenderer : ViewRenderer<VideoPlayer, VideoView>
    {
        public VideoPlayerRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<VideoPlayer> e)
        {
            base.OnElementChanged(e);

            // A null new element means the renderer is being detached.
            if (e.NewElement == null)
                return;
            if (Control == null)
                SetNativeControl(new VideoView(Context));

            // Only a UriVideoSource is loaded; any other source leaves the view without a video.
            if (e.NewElement.Source is UriVideoSource source)
                Control.SetVideoURI(Android.Net.Uri.Parse(source.Uri));
            if (e.NewElement.AutoPlay)
                Control.Start();

            // Reported through the controller, which raises UpdateStatus.
            IVideoPlayerController controller = e.NewElement;
            controller.Duration = TimeSpan.FromMilliseconds(Control.Duration);
            controller.Status = Control.IsPlaying ? VideoStatus.Playing : VideoStatus.Paused;
        }
    }
}
