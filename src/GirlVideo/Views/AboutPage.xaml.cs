/*
 * Code-behind for the about tab; InitializeComponent builds its layout from XAML.
 */
using System.ComponentModel;

using Xamarin.Forms;

namespace GirlVideo.Views
{
    [DesignTimeVisible(false)]
    public partial class AboutPage : ContentPage
    {
        public AboutPage()
        {
            InitializeComponent();
        }
    }
}
