// Stands in for Xamarin's Mono.Android: Android.Views (View, ViewGroup, menus, inflaters, window).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;

namespace Android.Views
{
    public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }
    [Flags] public enum GravityFlags { CenterHorizontal = 1, CenterVertical = 16, Center = 17 }
    [Flags] public enum WindowManagerFlags { KeepScreenOn = 128 }

    public class View : Java.Lang.Object
    {
        public View(Context context) { Context = context; }
        public Context Context { get; }
        public ViewGroup Parent { get; internal set; }
        /// <summary>
        /// Views start with Id 0 here, but Android views start at View.NO_ID (-1). So
        /// FindViewById(0) returns the first view in depth-first order that was left without an id,
        /// where Android would return null.
        /// </summary>
        public int Id { get; set; }
        public ViewStates Visibility { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Focusable { get; set; }
        public bool FocusableInTouchMode { get; set; }
        public bool Clickable { get; set; }
        // Laid out on the 720x1280 screen: a fixed measured height stands for the real one.
        public int Height => 600;
        public ViewGroup.LayoutParams LayoutParameters { get; set; }
        /// <summary>
        /// This has no effect in this stub, while Android repaints the view's background with the
        /// color.
        /// </summary>
        public void SetBackgroundColor(Color color) { }

        public event EventHandler Click;
        /// <summary>A tap, as the user does it.</summary>
        public virtual bool PerformClick() { Click?.Invoke(this, EventArgs.Empty); return Click != null; }

        public T FindViewById<T>(int id) where T : View { return (T)FindViewById(id); }
        public View FindViewById(int id) { return id == Id ? this : FindInChildren(id); }
        internal virtual View FindInChildren(int id) { return null; }
    }

    public class ViewGroup : View
    {
        readonly List<View> children = new List<View>();
        public ViewGroup(Context context) : base(context) { }
        public int ChildCount => children.Count;
        public IList<View> Children => children;
        public View GetChildAt(int index) { return index >= 0 && index < children.Count ? children[index] : null; }
        public virtual void AddView(View child) { children.Add(child); child.Parent = this; }
        public virtual void RemoveAllViews() { foreach (var c in children) c.Parent = null; children.Clear(); }
        internal override View FindInChildren(int id)
        {
            foreach (var c in children) { var v = c.FindViewById(id); if (v != null) return v; }
            return null;
        }

        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1;
            public const int WrapContent = -2;
            public LayoutParams(int width, int height) { Width = width; Height = height; }
            public int Width { get; set; }
            public int Height { get; set; }
        }
    }

    public class Window : Java.Lang.Object
    {
        public WindowManagerFlags Flags { get; private set; }
        public void SetFlags(WindowManagerFlags flags, WindowManagerFlags mask) { Flags = (Flags & ~mask) | (flags & mask); }
        public void AddFlags(WindowManagerFlags flags) { Flags |= flags; }
    }

    public interface IWindowManager { Display DefaultDisplay { get; } }

    public class Display : Java.Lang.Object
    {
        /// <summary>
        /// This leaves outMetrics with whatever values it was constructed with, unlike Android,
        /// which fills it from the real display.
        /// </summary>
        public void GetMetrics(Android.Util.DisplayMetrics outMetrics) { }
    }

    public interface IMenu
    {
        IMenuItem FindItem(int id);
    }

    public interface IMenuItem
    {
        int ItemId { get; }
        Java.Lang.ICharSequence TitleFormatted { get; }
        IMenuItem SetIcon(int iconRes);
        IMenuItem SetVisible(bool visible);
    }

    /// <summary>A menu built from the app's menu XML (options menu or popup menu).</summary>
    public class Menu : Java.Lang.Object, IMenu
    {
        public readonly List<MenuItem> Items = new List<MenuItem>();
        public IMenuItem FindItem(int id) { return Items.FirstOrDefault(i => i.ItemId == id); }
    }

    public class MenuItem : Java.Lang.Object, IMenuItem
    {
        public int ItemId { get; set; }
        public string Title { get; internal set; }
        public bool Visible { get; internal set; } = true;
        public int Icon { get; private set; }
        public Java.Lang.ICharSequence TitleFormatted => new Java.Lang.JavaString(Title);
        public IMenuItem SetIcon(int iconRes) { Icon = iconRes; return this; }
        public IMenuItem SetVisible(bool visible) { Visible = visible; return this; }
    }

    public class LayoutInflater : Java.Lang.Object
    {
        readonly Context context;
        internal LayoutInflater(Context context) { this.context = context; }
        public View Inflate(int resource, ViewGroup root) { return Layouts.Inflate(context, resource, root); }
    }

    public class MenuInflater : Java.Lang.Object
    {
        readonly Context context;
        internal MenuInflater(Context context) { this.context = context; }
        public void Inflate(int menuRes, IMenu menu) { Layouts.InflateMenu(menuRes, (Menu)menu); }
    }
}
