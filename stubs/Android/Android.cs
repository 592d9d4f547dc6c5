// Stand-in for the Android platform (Mono.Android): only the members the app calls. Nothing is drawn; the
// device's external storage is a folder of this machine, and a permission request is answered by a setting.
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;

namespace Android
{
    public static class Manifest
    {
        public static class Permission
        {
            public const string WriteExternalStorage = "android.permission.WRITE_EXTERNAL_STORAGE";
        }
    }
}

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
    }

    public class Activity : Content.Context
    {
        protected internal virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
        }
    }
}

namespace Android.Content
{
    public class Context
    {
        /// <summary>
        /// Permissions the user granted this app.
        /// </summary>
        internal readonly HashSet<string> GrantedPermissions = new HashSet<string>();

        public Resources Resources => new Resources(GetType().Assembly);
    }
}

namespace Android.Content.PM
{
    public enum Permission
    {
        Denied = -1,
        Granted = 0
    }
}

namespace Android.Content.Res
{
    public class Resources
    {
        readonly Assembly app;

        internal Resources(Assembly app)
        {
            this.app = app;
        }

        /// <summary>
        /// Finds the id's name in the app's Resource.String and its text in Resources/values/strings.xml.
        /// </summary>
        public string GetString(int id)
        {
            // An unknown id throws InvalidOperationException from First here, where Android's
            // Resources.GetString throws Resources.NotFoundException.
            var name = app.GetTypes().Where(t => t.Name == "String" && t.DeclaringType?.Name == "Resource")
                .SelectMany(t => t.GetFields()).First(f => (int)f.GetValue(null) == id).Name;
            return XDocument.Load(Path.Combine(AppContext.BaseDirectory, "Resources", "values", "strings.xml"))
                .Root.Elements("string").First(e => (string)e.Attribute("name") == name).Value;
        }
    }
}

namespace Android.Media
{
    public static class MediaScannerConnection
    {
        public interface IOnScanCompletedListener
        {
        }

        public static void ScanFile(Content.Context context, string[] paths, string[] mimeTypes, IOnScanCompletedListener callback)
        {
            // The MIME types and callback are ignored and the callback is never called; Android
            // scans in the background and calls OnScanCompleted for each path.
            Console.WriteLine($"Media scanner: {string.Join(", ", paths)} added to the gallery");
        }
    }
}

namespace Android.Net
{
    public class Uri
    {
        readonly string uri;

        Uri(string uri)
        {
            this.uri = uri;
        }

        public static Uri Parse(string uriString) => new Uri(uriString);

        public override string ToString() => uri;
    }
}

namespace Android.OS
{
    public class Bundle
    {
    }

    public static class Environment
    {
        public const string DirectoryMovies = "Movies";

        /// <summary>
        /// The external storage is the folder that ANDROID_EXTERNAL_STORAGE names, else one in the temp folder.
        /// </summary>
        public static Java.IO.File GetExternalStoragePublicDirectory(string type)
        {
            var storage = System.Environment.GetEnvironmentVariable("ANDROID_EXTERNAL_STORAGE")
                ?? Path.Combine(Path.GetTempPath(), "android-external-storage");
            return new Java.IO.File(Path.Combine(storage, type));
        }
    }
}

namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        public static void UpdateIdValues()
        {
        }
    }
}

namespace Android.Views
{
    public class View
    {
        public View(Content.Context context)
        {
            Context = context;
        }

        public Content.Context Context { get; }
        public ViewGroup.LayoutParams LayoutParameters { get; set; }
    }

    public class ViewGroup : View
    {
        public ViewGroup(Content.Context context) : base(context)
        {
        }

        public class LayoutParams
        {
            public const int MatchParent = -1;
            public const int WrapContent = -2;

            /// <summary>
            /// Width and height are dropped here; Android's LayoutParams keeps them in its Width
            /// and Height fields.
            /// </summary>
            public LayoutParams(int width, int height)
            {
            }
        }
    }
}

namespace Android.Widget
{
    public class LinearLayout : Views.ViewGroup
    {
        public LinearLayout(Content.Context context) : base(context)
        {
        }

        public new class LayoutParams : Views.ViewGroup.LayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height)
            {
            }
        }
    }

    /// <summary>
    /// Plays nothing: it keeps its state and says what it would play.
    /// </summary>
    public class VideoView : Views.View
    {
        Net.Uri uri;

        public VideoView(Content.Context context) : base(context)
        {
        }

        public bool IsPlaying { get; private set; }

        /// <summary>
        /// In milliseconds; the stand-in decodes no video, so it stays 0.
        /// </summary>
        public int Duration => 0;

        public void SetVideoURI(Net.Uri uri)
        {
            this.uri = uri;
        }

        public void Start()
        {
            IsPlaying = uri != null;
            Console.WriteLine($"VideoView: playing {uri}");
        }
    }
}

namespace Java.IO
{
    public class File
    {
        public File(string path)
        {
            // GetFullPath also resolves "." and ".." here, which Java's getAbsolutePath leaves in
            // the path.
            AbsolutePath = Path.GetFullPath(path);
        }

        public string AbsolutePath { get; }
    }
}
