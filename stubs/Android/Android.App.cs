// Stands in for Xamarin's Mono.Android: Android.App (activities, dialogs) and Android.Manifest / Android.Resource.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.PM;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Android
{
    public class Manifest : Java.Lang.Object
    {
        public class Permission : Java.Lang.Object
        {
            public const string Camera = "android.permission.CAMERA";
        }
    }

    public class Resource
    {
        public class Id { public const int Home = 16908332; public const int Text1 = 16908308; }
        public class Layout
        {
            public const int SimpleListItem1 = 17367043;
            public const int SimpleSpinnerDropDownItem = 17367049;
            public const int SimpleSpinnerItem = 17367048;
        }
    }
}

namespace Android.App
{
    public enum Result { Canceled = 0, Ok = -1 }
    public enum ProgressDialogStyle { Spinner = 0 }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : System.Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public string Icon { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
    }

    /// <summary>
    /// The setters have empty bodies, so nothing about the home icon, title, up button or
    /// background is kept, whereas Android's ActionBar changes what the bar shows.
    /// </summary>
    public class ActionBar : Java.Lang.Object
    {
        public void SetDisplayShowHomeEnabled(bool value) { }
        public void SetDisplayShowTitleEnabled(bool value) { }
        public void SetDisplayHomeAsUpEnabled(bool value) { }
        public void SetBackgroundDrawable(Drawable d) { }
    }

    public class Application : Context
    {
        static readonly Application app = new Application();
        public static Context Context => app;
    }

    public class Activity : Context
    {
        internal Intent intent;
        internal bool resumed, stopped, finishing;
        internal Activity resultTo;
        internal int requestCode = -1;
        internal readonly List<Tuple<int, Result, Intent>> pendingResults = new List<Tuple<int, Result, Intent>>();
        View content;
        readonly ActionBar actionBar = new ActionBar();
        readonly Window window = new Window();

        public Intent Intent => intent;
        public ActionBar ActionBar => actionBar;
        public Window Window => window;
        public IWindowManager WindowManager => new WindowManagerImpl();
        public LayoutInflater LayoutInflater => new LayoutInflater(this);
        public MenuInflater MenuInflater => new MenuInflater(this);
        public ScreenOrientation RequestedOrientation { get; set; }
        /// <summary>The root of the content view (host use).</summary>
        public View ContentView => content;

        public void SetContentView(int layoutResId) { content = Layouts.Inflate(this, layoutResId, null); }
        public T FindViewById<T>(int id) where T : View { return (T)FindViewById(id); }
        public View FindViewById(int id) { return content?.FindViewById(id); }

        public void Finish() { finishing = true; HostHooks.Finishing(); }
        public void FinishAffinity() { foreach (var a in HostHooks.Stack) a.finishing = true; finishing = true; HostHooks.Finishing(); }
        public void RunOnUiThread(Action action) { HostHooks.Post(action); }
        public void StartActivityForResult(Intent intent, int requestCode) { HostHooks.StartActivity(this, intent, requestCode); }

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnResume() { }
        protected virtual void OnPause() { }
        protected virtual void OnStop() { }
        protected virtual void OnDestroy() { }
        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }
        public virtual void OnBackPressed() { Finish(); }
        public virtual bool OnCreateOptionsMenu(IMenu menu) { return true; }
        public virtual bool OnOptionsItemSelected(IMenuItem item) { return false; }
        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults) { }

        /// <summary>The options menu (action bar), created once after the first resume as Android does.</summary>
        public Menu OptionsMenu { get; private set; }
        internal void CreateOptionsMenu()
        {
            if (OptionsMenu != null || finishing) return;
            var m = new Menu();
            OptionsMenu = m;
            if (!OnCreateOptionsMenu(m)) m.Items.Clear();
        }

        internal void CallOnCreate(Bundle b) { OnCreate(b); }
        internal void CallOnResume() { OnResume(); }
        internal void CallOnPause() { OnPause(); }
        internal void CallOnStop() { OnStop(); }
        internal void CallOnDestroy() { OnDestroy(); }
        internal void CallOnActivityResult(int r, Result c, Intent d) { OnActivityResult(r, c, d); }

        sealed class WindowManagerImpl : Java.Lang.Object, IWindowManager
        {
            public Display DefaultDisplay => new Display();
        }
    }

    public class Dialog : Java.Lang.Object
    {
        internal Context context;
        internal bool cancelable = true;
        public Dialog(Context context) { this.context = context; }
        public bool IsShowing => HostHooks.Dialogs.Contains(this);
        public void Show() { if (!IsShowing) HostHooks.Dialogs.Add(this); }
        public void Dismiss() { HostHooks.Dialogs.Remove(this); }
        public void SetCancelable(bool flag) { cancelable = flag; }
        public bool Cancelable => cancelable;
    }

    public class AlertDialog : Dialog
    {
        /// <summary>Buttons as shown: text and handler (positive, negative, neutral).</summary>
        public readonly List<KeyValuePair<string, EventHandler<DialogClickEventArgs>>> Buttons = new List<KeyValuePair<string, EventHandler<DialogClickEventArgs>>>();
        public string Title { get; internal set; }
        public string Message { get; private set; }
        public View View { get; internal set; }

        internal AlertDialog(Context context) : base(context) { }
        public void SetMessage(string message) { Message = message; }

        /// <summary>Presses button n (as the user does): runs its handler, then the dialog closes.</summary>
        public void Press(int n)
        {
            var b = Buttons[n];
            b.Value?.Invoke(this, new DialogClickEventArgs());
            Dismiss();
        }

        public class Builder : Java.Lang.Object
        {
            readonly AlertDialog dialog;
            KeyValuePair<string, EventHandler<DialogClickEventArgs>>? positive, negative, neutral;
            public Builder(Context context) { dialog = new AlertDialog(context); }
            public Builder SetTitle(string title) { dialog.Title = title; return this; }
            public Builder SetMessage(string message) { dialog.SetMessage(message); return this; }
            public Builder SetView(View view) { dialog.View = view; return this; }
            public Builder SetCancelable(bool flag) { dialog.SetCancelable(flag); return this; }
            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) { positive = Pair(text, handler); return this; }
            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) { negative = Pair(text, handler); return this; }
            public Builder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler) { neutral = Pair(text, handler); return this; }
            static KeyValuePair<string, EventHandler<DialogClickEventArgs>> Pair(string t, EventHandler<DialogClickEventArgs> h) { return new KeyValuePair<string, EventHandler<DialogClickEventArgs>>(t, h); }

            /// <summary>
            /// Each call rebuilds the button list of one AlertDialog that the builder made once, so
            /// every Create returns the same object, whereas Android's Builder.create() builds a
            /// new dialog on each call.
            /// </summary>
            public AlertDialog Create()
            {
                dialog.Buttons.Clear();
                foreach (var b in new[] { positive, negative, neutral }) if (b.HasValue) dialog.Buttons.Add(b.Value);
                return dialog;
            }
            public AlertDialog Show() { var d = Create(); d.Show(); return d; }
        }
    }

    public class ProgressDialog : AlertDialog
    {
        public ProgressDialog(Context context) : base(context) { }
        public bool Indeterminate { get; set; }
        /// <summary>
        /// The style is ignored here and nothing is stored, unlike Android, where it chooses
        /// between the spinner and the horizontal bar.
        /// </summary>
        public void SetProgressStyle(ProgressDialogStyle style) { }
    }

    public class DatePickerDialog : AlertDialog
    {
        readonly EventHandler<DateSetEventArgs> callBack;
        public DatePickerDialog(Context context, EventHandler<DateSetEventArgs> callBack, int year, int monthOfYear, int dayOfMonth) : base(context)
        {
            this.callBack = callBack;
            DatePicker = new DatePicker(context) { DateTime = new DateTime(year, monthOfYear + 1, dayOfMonth) };
        }
        public DatePicker DatePicker { get; }

        /// <summary>The user picks a date and presses OK.</summary>
        public void SetDate(DateTime date)
        {
            DatePicker.DateTime = date;
            Dismiss();
            callBack?.Invoke(this, new DateSetEventArgs(date));
        }

        public class DateSetEventArgs : EventArgs
        {
            public DateSetEventArgs(DateTime date) { Date = date; }
            public DateTime Date { get; }
        }
    }
}
