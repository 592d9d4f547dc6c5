using System;
using Xamarin.Forms;

namespace FormsVideoLibrary
{
    /// <summary>
    /// Video control; the platform renderer plays Source and reports back through IVideoPlayerController.
    /// </summary>
    public class VideoPlayer : View, IVideoPlayerController
    {
        /// <summary>
        /// Raised each time the platform reports a status.
        /// </summary>
        public event EventHandler UpdateStatus;

        public static readonly BindableProperty SourceProperty =
            BindableProperty.Create(nameof(Source), typeof(VideoSource), typeof(VideoPlayer));

        public VideoSource Source
        {
            get { return (VideoSource)GetValue(SourceProperty); }
            set { SetValue(SourceProperty, value); }
        }

        public bool AutoPlay { get; set; } = true;

        VideoStatus status;
        public VideoStatus Status
        {
            get { return status; }
            set
            {
                status = value;
                UpdateStatus?.Invoke(this, EventArgs.Empty);
            }
        }

        public TimeSpan Duration { get; set; }
    }
}
