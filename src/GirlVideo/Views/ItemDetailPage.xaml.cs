/*
 * Shows one item's video page, bound to its view model. It hides a loading animation once the
 * video player leaves the NotReady state. It also turns the view model's download messages into
 * alerts shown on the UI thread.
 */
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
            // Every player status change is routed to OnUpdateStatus so the loading animation can
            // react.
            VideoPlayer.UpdateStatus += OnUpdateStatus;

            // Each page hears only its own view model's messages, and MessagingCenter holds the page
            // weakly, so a closed page neither repeats the alerts nor stays alive.
            MessagingCenter.Subscribe<ItemDetailViewModel, string>(this, "video_downloading", async (sender, arg) =>
            {
                // The message may arrive on any thread, and alerts must be shown on the UI thread;
                // the alert itself is not awaited.
                await Device.InvokeOnMainThreadAsync(() => { DisplayAlert("Be patient", "Your video is downloading", "OK"); });
            }, viewModel);

            MessagingCenter.Subscribe<ItemDetailViewModel, string>(this, "permission_deny", async (sender, arg) =>
            {
                await Device.InvokeOnMainThreadAsync(() => { DisplayAlert("Warning", "Please go to setting and accept permission to download video into your gallery", "OK"); });
            }, viewModel);

            MessagingCenter.Subscribe<ItemDetailViewModel, bool>(this, "video_saved", async (sender, result) =>
            {
                await Device.InvokeOnMainThreadAsync(() => 
                {
                    // The boolean payload chooses between the success alert and the network-error
                    // alert.
                    if (result)
                        DisplayAlert("Great!", "Your video saved successfull. Please check in your gallery", "OK");
                    else
                        DisplayAlert("Error", "There was an error while downloading. Please check your network and try again", "OK");
                });
            }, viewModel);
        }

        void OnUpdateStatus(object sender, EventArgs e)
        {
            // Visibility can only go from true to false, so once the player has left NotReady the
            // animation stays hidden, even if the status later returns to NotReady.
            AnimationView.IsVisible = AnimationView.IsVisible && VideoPlayer.Status == FormsVideoLibrary.VideoStatus.NotReady;
        }
    }
}
