// Stands in for Xamarin's Mono.Android: Android.Widget (the widgets, adapters, popup menu and toast the app uses).
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;

namespace Android.Widget
{
    public interface IListAdapter { }
    public interface ISpinnerAdapter { }
    public enum ToastLength { Short = 0 }

    public class TextView : View
    {
        public TextView(Context context) : base(context) { }
        public string Text { get; set; } = "";
        public float TextSize { get; set; }
        public Color? TextColor { get; private set; }
        public void SetText(string text, BufferType type) { Text = text; }
        public void SetTextColor(Color color) { TextColor = color; }

        public enum BufferType { Normal = 0, Editable = 2 }
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context) { }
    }

    public class CompoundButton : TextView
    {
        public CompoundButton(Context context) : base(context) { }
        public bool Checked { get; set; }
        public ColorStateList ButtonTintList { get; set; }

        // A tap toggles the box, then the click listener runs.
        public override bool PerformClick() { Toggle(); return base.PerformClick(); }
        public virtual void Toggle() { Checked = !Checked; }

        public class CheckedChangeEventArgs : EventArgs
        {
        }
    }

    public class CheckBox : CompoundButton
    {
        public CheckBox(Context context) : base(context) { }
    }

    public class Switch : CompoundButton
    {
        public Switch(Context context) : base(context) { }
        public Drawable ThumbDrawable { get; } = new Drawable();
    }

    public class RadioButton : CompoundButton
    {
        public RadioButton(Context context) : base(context) { }
        // A radio button is only checked by a tap; its group unchecks the others.
        public override void Toggle()
        {
            if (Checked) return;
            Checked = true;
            if (Parent is RadioGroup g)
                foreach (var c in g.Children)
                    if (c is RadioButton r && r != this) r.Checked = false;
        }
    }

    public class ImageView : View
    {
        public ImageView(Context context) : base(context) { }
        public Bitmap Bitmap { get; private set; }
        /// <summary>
        /// Both of these clear Bitmap and keep nothing of the drawable or resource, while Android
        /// shows it in the view.
        /// </summary>
        public void SetImageDrawable(Drawable drawable) { Bitmap = null; }
        public void SetImageBitmap(Bitmap bm) { Bitmap = bm; }
        public void SetImageResource(int resId) { Bitmap = null; }
    }

    public class ImageButton : ImageView
    {
        public ImageButton(Context context) : base(context) { }
    }

    public class Space : View
    {
        public Space(Context context) : base(context) { }
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context) { }

        public new class LayoutParams : ViewGroup.LayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
        }
    }

    public class RadioGroup : LinearLayout
    {
        public RadioGroup(Context context) : base(context) { }
        public void ClearCheck() { foreach (var c in Children) if (c is RadioButton r) r.Checked = false; }
    }

    public class TableRow : LinearLayout
    {
        public TableRow(Context context) : base(context) { }

        public new class LayoutParams : LinearLayout.LayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
        }
    }

    public class ScrollView : ViewGroup
    {
        public ScrollView(Context context) : base(context) { }
    }

    public class DatePicker : ViewGroup
    {
        public DatePicker(Context context) : base(context) { }
        /// <summary>
        /// Setting MinDate does not move DateTime here, unlike Android, which moves an earlier
        /// current date up to the new minimum.
        /// </summary>
        public long MinDate { get; set; }
        public DateTime DateTime { get; set; } = DateTime.Today;
    }

    public class BaseAdapter : Java.Lang.Object, IListAdapter, ISpinnerAdapter
    {
        public virtual int Count => 0;
        public virtual Java.Lang.Object GetItem(int position) { return null; }
        public virtual long GetItemId(int position) { return position; }
        public virtual View GetView(int position, View convertView, ViewGroup parent) { return null; }
    }

    public class ArrayAdapter<T> : BaseAdapter
    {
        readonly Context context;
        readonly IList<T> objects;
        public ArrayAdapter(Context context, int textViewResourceId, IList<T> objects) { this.context = context; this.objects = objects; }
        /// <summary>
        /// This is ignored: drop-down rows come from the same GetView below.
        /// </summary>
        public void SetDropDownViewResource(int resource) { }
        public override int Count => objects.Count;
        public override Java.Lang.Object GetItem(int position) { return Java.Lang.Object.Wrap(objects[position]); }
        /// <summary>
        /// This ignores convertView and the layout given to the constructor, building a fresh
        /// TextView with id Text1 on every call. Android inflates that layout and may reuse
        /// convertView, so a row object here is never the same across calls.
        /// </summary>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            return new TextView(context) { Id = Android.Resource.Id.Text1, Text = objects[position]?.ToString() ?? "" };
        }
    }

    public class AdapterView : ViewGroup
    {
        public AdapterView(Context context) : base(context) { }
        internal BaseAdapter adapter;
        public BaseAdapter RawAdapter => adapter;
        public Java.Lang.Object GetItemAtPosition(int position) { return adapter?.GetItem(position); }

        public event EventHandler<ItemClickEventArgs> ItemClick;
        public event EventHandler<ItemSelectedEventArgs> ItemSelected;

        /// <summary>The user taps row n.</summary>
        public void PerformItemClick(int position)
        {
            var row = adapter.GetView(position, null, this);
            ItemClick?.Invoke(this, new ItemClickEventArgs(this, row, position, adapter.GetItemId(position)));
        }

        internal void RaiseItemSelected(int position)
        {
            var row = adapter.GetView(position, null, this);
            ItemSelected?.Invoke(this, new ItemSelectedEventArgs(this, row, position, adapter.GetItemId(position)));
        }

        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(AdapterView parent, View view, int position, long id) { Parent = parent; View = view; Position = position; Id = id; }
            public AdapterView Parent { get; }
            public View View { get; }
            public int Position { get; }
            public long Id { get; }
        }

        public class ItemSelectedEventArgs : EventArgs
        {
            public ItemSelectedEventArgs(AdapterView parent, View view, int position, long id) { Parent = parent; View = view; Position = position; Id = id; }
            public AdapterView Parent { get; }
            public View View { get; }
            public int Position { get; }
            public long Id { get; }
        }
    }

    public class ListView : AdapterView
    {
        public ListView(Context context) : base(context) { }
        public IListAdapter Adapter { get => adapter; set => adapter = (BaseAdapter)value; }
    }

    public class AbsSpinner : AdapterView
    {
        int selected = -1, reported = -1;
        public AbsSpinner(Context context) : base(context) { }

        public ISpinnerAdapter Adapter
        {
            get => adapter;
            set { adapter = (BaseAdapter)value; selected = adapter.Count > 0 ? 0 : -1; reported = -1; Relayout(); }
        }
        public int SelectedItemPosition => selected;
        public void SetSelection(int position) { selected = position; Relayout(); }

        // As after Android's next layout pass: ItemSelected for a selection not yet reported.
        void Relayout()
        {
            HostHooks.Post(() =>
            {
                if (selected == reported || selected < 0 || adapter == null || selected >= adapter.Count) return;
                reported = selected;
                RaiseItemSelected(selected);
            });
        }
    }

    public class Spinner : AbsSpinner
    {
        public Spinner(Context context) : base(context) { }
    }

    public class PopupMenu : Java.Lang.Object
    {
        internal readonly Context context;
        readonly Android.Views.Menu menu = new Android.Views.Menu();
        public PopupMenu(Context context, View anchor) { this.context = context; }
        public IMenu Menu => menu;
        public IList<Android.Views.MenuItem> Items => menu.Items;
        public void Inflate(int menuRes) { Layouts.InflateMenu(menuRes, menu); }
        /// <summary>
        /// This only records this popup as the open one in HostHooks, and nothing is drawn. A later
        /// Show by another popup replaces it without raising this one's DismissEvent.
        /// </summary>
        public void Show() { HostHooks.Popup = this; }
        public void Dismiss()
        {
            if (HostHooks.Popup != this) return;
            HostHooks.Popup = null;
            DismissEvent?.Invoke(this, new DismissEventArgs());
        }

        /// <summary>The user chooses an item: the listener runs, then the popup closes.</summary>
        public void Choose(IMenuItem item)
        {
            MenuItemClick?.Invoke(this, new MenuItemClickEventArgs(item));
            Dismiss();
        }

        public event EventHandler<MenuItemClickEventArgs> MenuItemClick;
        public event EventHandler<DismissEventArgs> DismissEvent;

        public class MenuItemClickEventArgs : EventArgs
        {
            public MenuItemClickEventArgs(IMenuItem item) { Item = item; }
            public IMenuItem Item { get; }
        }

        public class DismissEventArgs : EventArgs { }
    }

    public class Toast : Java.Lang.Object
    {
        readonly string text;
        Toast(string text) { this.text = text; }
        public static Toast MakeText(Context context, string text, ToastLength duration) { return new Toast(text); }
        /// <summary>
        /// This does nothing, and the position is not kept.
        /// </summary>
        public void SetGravity(GravityFlags gravity, int xOffset, int yOffset) { }
        /// <summary>
        /// Nothing is shown: the text is appended to the shared HostHooks.Toasts list under that
        /// list's lock, and the context and length are dropped.
        /// </summary>
        public void Show() { lock (HostHooks.Toasts) HostHooks.Toasts.Add(text); }
    }
}
