/*
 * Android side of IGallery, registered with Xamarin.Forms' DependencyService by the assembly
 * attribute. RequestPermission stores a new completion source on MainActivity before asking for
 * write access to external storage, and MainActivity.OnRequestPermissionsResult completes it with
 * the user's answer. SaveToGallery copies a file into the public Movies folder, has the media
 * scanner index it, and reports the outcome through its callback.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Android;
using Android.Content.PM;
using Android.Media;
using AndroidX.Core.App;
using AndroidX.Core.Content;
using GirlVideo.Droid;
using GirlVideo.Services;
[assembly: Xamarin.Forms.Dependency(typeof(Gallery))]

namespace GirlVideo.Droid
{
    public class Gallery : IGallery
    {
        public bool HasPermission()
        {
            return ContextCompat.CheckSelfPermission(MainActivity.Instance, Manifest.Permission.WriteExternalStorage) == Permission.Granted;
        }

        public Task RequestPermission()
        {
            // Set before the request, so the result handler finds this request's completion source
            // when the answer arrives.
            MainActivity.PermissionRequest = new TaskCompletionSource<bool>();
            ActivityCompat.RequestPermissions(MainActivity.Instance, new[] { Manifest.Permission.WriteExternalStorage }, 1);
            return MainActivity.PermissionRequest.Task;
        }

        /// <summary>
        /// Copies the file into the public Movies folder and has the media scanner add it to the gallery.
        /// </summary>
        public void SaveToGallery(string filePath, string filename, Action<bool> completion)
        {
            try
            {
                var movies = Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryMovies).AbsolutePath;
                Directory.CreateDirectory(movies);
                var target = Path.Combine(movies, filename);
                // A file of the same name already in Movies is overwritten.
                File.Copy(filePath, target, true);
                MediaScannerConnection.ScanFile(MainActivity.Instance, new[] { target }, null, null);
            }
            catch (Exception)
            {
                completion(false);
                return;
            }
            // Called outside the try, so an exception thrown by the callback itself is not
            // reported as false.
            completion(true);
        }
    }
}
