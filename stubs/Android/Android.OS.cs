// Stands in for Xamarin's Mono.Android: Android.OS, Android.Net(.Wifi), Android.Provider, Android.Util,
// Android.Runtime, Android.Support.V4 and the namespaces the app only imports.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics.Drawables;

namespace Android.OS
{
    public interface IParcelable { }

    public class Bundle : Java.Lang.Object { }

    public enum BuildVersionCodes { P = 28 }

    public class Build : Java.Lang.Object
    {
        public class VERSION : Java.Lang.Object
        {
            /// <summary>
            /// This stub always reports P (28). Android reports the level of the device it runs on.
            /// </summary>
            public static BuildVersionCodes SdkInt => BuildVersionCodes.P;
        }
    }

    public class Environment : Java.Lang.Object
    {
        public static string DirectoryPictures => "Pictures";

        /// <summary>The data folder: env CONSUMOMASIVO_DATA, default $HOME/consumomasivo-data.</summary>
        public static string DataFolder
        {
            get
            {
                var d = System.Environment.GetEnvironmentVariable("CONSUMOMASIVO_DATA");
                return string.IsNullOrEmpty(d) ? System.IO.Path.Combine(System.Environment.GetEnvironmentVariable("HOME") ?? ".", "consumomasivo-data") : d;
            }
        }

        public static Java.IO.File GetExternalStoragePublicDirectory(string type)
        {
            var dir = System.IO.Path.Combine(DataFolder, type);
            System.IO.Directory.CreateDirectory(dir);
            return new Java.IO.File(dir);
        }
    }

    public class Handler : Java.Lang.Object
    {
        public bool PostDelayed(Action action, long delayMillis) { HostHooks.PostDelayed(action, delayMillis); return true; }
    }

    public class Looper : Java.Lang.Object
    {
        public static Looper MainLooper { get; } = new Looper();
        public Java.Lang.Thread Thread => HostHooks.ThreadFor(HostHooks.UiThread);
    }
}

namespace Android.Net
{
    public class Uri : Java.Lang.Object, Android.OS.IParcelable
    {
        readonly string text;
        Uri(string text) { this.text = text; }
        public static Uri Parse(string uriString) { return new Uri(uriString); }
        public static Uri FromFile(Java.IO.File file) { return new Uri("file://" + file.Path); }
        /// <summary>The file a file: uri names (host use).</summary>
        public string LocalPath => text.StartsWith("file://") ? text.Substring(7) : null;
        public override string ToString() { return text; }
    }

    public class NetworkInfo : Java.Lang.Object
    {
        readonly State state;
        internal NetworkInfo(string typeName, State state) { TypeName = typeName; this.state = state; }
        public string TypeName { get; }
        public State GetState() { return state; }

        public class State : Java.Lang.Object
        {
            State() { }
            public static State Connected { get; } = new State();
            public static State Disconnected { get; } = new State();
        }
    }

    // Network state from this machine: a wireless interface (name starting with "wl") that is up means WIFI connected;
    // any other non-loopback interface that is up means MOBILE (the device's data connection) connected.
    public class ConnectivityManager : Java.Lang.Object
    {
        public NetworkInfo[] GetAllNetworkInfo()
        {
            var up = NetworkInterface.GetAllNetworkInterfaces()
                .Where(n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback).ToList();
            bool wifi = up.Any(n => n.Name.StartsWith("wl")), other = up.Any(n => !n.Name.StartsWith("wl"));
            return new[]
            {
                new NetworkInfo("WIFI", wifi ? NetworkInfo.State.Connected : NetworkInfo.State.Disconnected),
                new NetworkInfo("MOBILE", other ? NetworkInfo.State.Connected : NetworkInfo.State.Disconnected),
            };
        }
    }
}

namespace Android.Net.Wifi
{
    // The radio of this machine is not switched by the app.
    public class WifiManager : Java.Lang.Object
    {
        public bool SetWifiEnabled(bool enabled) { return true; }
    }
}

namespace Android.Provider
{
    public class MediaStore : Java.Lang.Object
    {
        public const string ActionImageCapture = "android.media.action.IMAGE_CAPTURE";
        public const string ExtraOutput = "output";
    }

    public class Settings : Java.Lang.Object
    {
        public class Secure : Java.Lang.Object
        {
            public const string AndroidId = "android_id";
            /// <summary>android_id = env CONSUMOMASIVO_DEVICE_ID (default CELULAR-0001).</summary>
            public static string GetString(ContentResolver resolver, string name)
            {
                if (name != AndroidId) return null;
                var id = System.Environment.GetEnvironmentVariable("CONSUMOMASIVO_DEVICE_ID");
                return string.IsNullOrEmpty(id) ? "CELULAR-0001" : id;
            }
        }
    }
}

namespace Android.Util
{
    // A 720x1280 phone screen at density 2.
    public class DisplayMetrics : Java.Lang.Object
    {
        public float Density { get; internal set; } = 2f;
        public int HeightPixels { get; internal set; } = 1280;
    }
}

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class GeneratedEnumAttribute : System.Attribute { }

    // The app's Resource.Designer has no [ResourceDesigner] attribute: nothing to copy.
    public static class ResourceIdManager
    {
        public static void UpdateIdValues() { }
    }
}

namespace Android.Support.V4.Content
{
    public class ContextCompat : Java.Lang.Object
    {
        /// <summary>
        /// id is ignored in this stub, which gives an empty drawable. Android loads the resource
        /// and throws for an unknown id.
        /// </summary>
        public static Drawable GetDrawable(Context context, int id) { return new Drawable(); }
        // The stand-in device grants every permission.
        public static Permission CheckSelfPermission(Context context, string permission) { return Permission.Granted; }
    }
}

namespace Android.Support.V4.App
{
    public class ActivityCompat : Android.Support.V4.Content.ContextCompat
    {
        public interface IOnRequestPermissionsResultCallback
        {
            void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults);
        }

        /// <summary>
        /// This stub always gives false. Android gives true after the user has denied the
        /// permission before.
        /// </summary>
        public static bool ShouldShowRequestPermissionRationale(Activity activity, string permission) { return false; }

        // The user allows: the answer comes later on the UI thread.
        public static void RequestPermissions(Activity activity, string[] permissions, int requestCode)
        {
            var granted = permissions.Select(p => Permission.Granted).ToArray();
            HostHooks.Post(() =>
            {
                if (activity is IOnRequestPermissionsResultCallback cb) cb.OnRequestPermissionsResult(requestCode, permissions, granted);
                else activity.OnRequestPermissionsResult(requestCode, permissions, granted);
            });
        }
    }
}

namespace Android.Database { /* imported only: a type keeps the namespace in metadata */ internal static class NamespaceMarker { } }
namespace Android.Database.Sqlite { /* imported only: a type keeps the namespace in metadata */ internal static class NamespaceMarker { } }
namespace Android.Telephony { /* imported only: a type keeps the namespace in metadata */ internal static class NamespaceMarker { } }
namespace Android.Media { /* imported only: a type keeps the namespace in metadata */ internal static class NamespaceMarker { } }
namespace Android.Webkit { /* imported only: a type keeps the namespace in metadata */ internal static class NamespaceMarker { } }
namespace Android.Views.InputMethods { /* imported only: a type keeps the namespace in metadata */ internal static class NamespaceMarker { } }
namespace Android.Views.Animations { /* imported only: a type keeps the namespace in metadata */ internal static class NamespaceMarker { } }
namespace Android.Text { /* imported only: a type keeps the namespace in metadata */ internal static class NamespaceMarker { } }
namespace Android.Systems { /* imported only: a type keeps the namespace in metadata */ internal static class NamespaceMarker { } }
namespace Android.Speech { /* imported only: a type keeps the namespace in metadata */ internal static class NamespaceMarker { } }
