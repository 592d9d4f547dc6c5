// Stand-in for AndroidX's permission calls. The user's answer to a request is the setting ANDROID_PERMISSIONS:
// "denied" refuses, anything else grants.
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;

namespace AndroidX.Core.Content
{
    public static class ContextCompat
    {
        public static Permission CheckSelfPermission(Context context, string permission)
        {
            return context.GrantedPermissions.Contains(permission) ? Permission.Granted : Permission.Denied;
        }
    }
}

namespace AndroidX.Core.App
{
    public static class ActivityCompat
    {
        public static void RequestPermissions(Activity activity, string[] permissions, int requestCode)
        {
            var answer = Environment.GetEnvironmentVariable("ANDROID_PERMISSIONS") == "denied" ? Permission.Denied : Permission.Granted;
            if (answer == Permission.Granted)
                activity.GrantedPermissions.UnionWith(permissions);
            // Answers at once, before returning; Android calls OnRequestPermissionsResult later,
            // after the user answers the dialog.
            activity.OnRequestPermissionsResult(requestCode, permissions, permissions.Select(p => answer).ToArray());
        }
    }
}
