// Stands in for Xamarin's Mono.Android: Android.Content, Android.Content.PM, Android.Content.Res.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;

namespace Android.Content
{
    public class ContentResolver : Java.Lang.Object { }

    public class DialogClickEventArgs : EventArgs { }

    public class Context : Java.Lang.Object
    {
        public const string ConnectivityService = "connectivity";
        public const string WifiService = "wifi";

        public Context ApplicationContext => Application.Context;
        public ContentResolver ContentResolver { get; } = new ContentResolver();
        public PackageManager PackageManager { get; } = new PackageManager();
        public Resources Resources { get; } = new Resources();

        public Java.Lang.Object GetSystemService(string name)
        {
            switch (name)
            {
                case ConnectivityService: return new Android.Net.ConnectivityManager();
                case WifiService: return new Android.Net.Wifi.WifiManager();
                default: return null;
            }
        }

        public void StartActivity(Intent intent) { HostHooks.StartActivity(this, intent, -1); }
        // Broadcasts (the media scanner's) reach no receiver of this app.
        public void SendBroadcast(Intent intent) { }
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionView = "android.intent.action.VIEW";
        readonly Dictionary<string, object> extras = new Dictionary<string, object>();

        public Intent(string action) { Action = action; }
        public Intent(string action, Android.Net.Uri uri) { Action = action; Data = uri; }
        /// <summary>
        /// The packageContext argument is ignored and only the type becomes the component, while
        /// Android's Intent(Context, Class) takes the package name from that context.
        /// </summary>
        public Intent(Context packageContext, Type type) { Component = type; }

        public string Action { get; }
        public Type Component { get; }
        public Android.Net.Uri Data { get; private set; }
        public IDictionary<string, object> Extras => extras;

        public Intent PutExtra(string name, string value) { extras[name] = value; return this; }
        public Intent PutExtra(string name, IParcelable value) { extras[name] = value; return this; }
        public string GetStringExtra(string name) { return extras.TryGetValue(name, out var v) ? v as string : null; }
        public Intent SetData(Android.Net.Uri data) { Data = data; return this; }
    }
}

namespace Android.Content.PM
{
    public enum PackageInfoFlags { MatchDefaultOnly = 65536 }
    public enum Permission { Granted = 0 }
    public enum ScreenOrientation { Landscape = 0, Portrait = 1, Nosensor = 5 }

    public class ResolveInfo : Java.Lang.Object { }

    public class PackageManager : Java.Lang.Object
    {
        // The host plays the camera app (command `photo`), so a picture intent always finds one.
        public IList<ResolveInfo> QueryIntentActivities(Intent intent, PackageInfoFlags flags)
        {
            var list = new List<ResolveInfo>();
            if (intent.Action == Android.Provider.MediaStore.ActionImageCapture || intent.Action == Intent.ActionView) list.Add(new ResolveInfo());
            return list;
        }
    }
}

namespace Android.Content.Res
{
    public class ColorStateList : Java.Lang.Object
    {
        /// <summary>
        /// The color is ignored and every call returns an empty list, unlike Android, where the
        /// list holds that single color for all states.
        /// </summary>
        public static ColorStateList ValueOf(Android.Graphics.Color color) { return new ColorStateList(); }
    }

    public class Resources : Java.Lang.Object
    {
        public Android.Util.DisplayMetrics DisplayMetrics => new Android.Util.DisplayMetrics();
    }
}
