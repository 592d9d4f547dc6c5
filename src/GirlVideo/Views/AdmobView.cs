using Xamarin.Forms;

namespace GirlVideo.Views
{
    /// <summary>
    /// Place of the banner ad; each platform's renderer fills it.
    /// </summary>
    public class AdmobView : View
    {
    }
}
