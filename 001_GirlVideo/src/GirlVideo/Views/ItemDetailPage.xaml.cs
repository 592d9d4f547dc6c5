using System;
using System.ComponentModel;

using Xamarin.Forms;

using GirlVideo.Models;
using GirlVideo.ViewModels;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using Lottie.Forms;

namespace GirlVideo.Views
{
    [DesignTimeVisible(false)]
    public partial class ItemDetailPage : ContentPage
    {
        ItemDetailViewModel viewModel;
        public ItemDetailPage(ItemDetailViewModel viewModel)
        {
            InitializeComponent();

            BindingContext = this.viewModel = viewModel;
            // UpdateStatus drives the loader check below.
            VideoPlayer.UpdateStatus += OnPlayRequested;

            // Subscriptions are made in the constructor and never removed here, so each new page
            // instance adds its own handlers to the "App" messages.
            MessagingCenter.Subscribe<string, string>("App", "video_downloading", async (sender, arg) =>
            {
                // MessagingCenter may deliver on a background thread, and DisplayAlert must run on
                // the main thread.
                await Device.InvokeOnMainThreadAsync(() => { DisplayAlert("Be patient", "Your video is downloading", "OK"); });
            });

            MessagingCenter.Subscribe<string, string>("App", "permission_deny", async (sender, arg) =>
            {
                await Device.InvokeOnMainThreadAsync(() => { DisplayAlert("Warning", "Please go to setting and accept permission to download video into your gallery", "OK"); });
            });

            MessagingCenter.Subscribe<string, bool>("App", "video_saved", async (sender, result) =>
            {
                await Device.InvokeOnMainThreadAsync(() => 
                {
                    if (result)
                        DisplayAlert("Great!", "Your video saved successfull. Please check in your gallery", "OK");
                    else
                        DisplayAlert("Error", "There was an error while downloading. Please check your network and try again", "OK");
                });
            });
        }

        void OnPlayRequested(object sender, EventArgs e)
        {
            // Hides the loader for good once the player leaves NotReady; the AND with the current
            // visibility keeps it hidden even if the status later returns to NotReady.
            AnimationView.IsVisible = AnimationView.IsVisible && VideoPlayer.Status == FormsVideoLibrary.VideoStatus.NotReady;
        }
    }
}
