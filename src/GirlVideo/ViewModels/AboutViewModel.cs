/*
 * Sets the About page title and exposes a command that opens a fixed web address through the
 * device.
 */
using System;
using System.Windows.Input;

using Xamarin.Forms;

namespace GirlVideo.ViewModels
{
    public class AboutViewModel : BaseViewModel
    {
        public AboutViewModel()
        {
            Title = "About";

            OpenWebCommand = new Command(() => Device.OpenUri(new Uri("https://xamarin.com/platform")));
        }

        public ICommand OpenWebCommand { get; }
    }
}
