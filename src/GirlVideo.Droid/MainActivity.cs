/*
 * Launcher activity: it publishes itself in Instance for Gallery's calls, starts Xamarin.Forms and
 * loads the shared App, and passes permission answers to the request waiting in PermissionRequest.
 */
using System.Threading.Tasks;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Xamarin.Forms.Platform.Android;

namespace GirlVideo.Droid
{
    [Activity(Label = "GirlVideo", MainLauncher = true)]
    public class MainActivity : FormsAppCompatActivity
    {
        internal static MainActivity Instance { get; private set; }

        /// <summary>
        /// Completed with the user's answer when a permission request returns.
        /// </summary>
        internal static TaskCompletionSource<bool> PermissionRequest { get; set; }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // Set first, so code run while the app loads can already reach the activity.
            Instance = this;
            base.OnCreate(savedInstanceState);

            global::Xamarin.Forms.Forms.Init(this, savedInstanceState);
            LoadApplication(new App());
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            // An empty grant list gives false, and TrySetResult leaves an already finished request
            // as it is.
            PermissionRequest?.TrySetResult(grantResults.Length > 0 && grantResults[0] == Permission.Granted);
        }
    }
}
