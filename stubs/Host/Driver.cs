// The text host (the device's screen and fingers): starts the app's launcher activity on the Android stand-in,
// prints the top screen as text and carries out typed commands. Program.Main and the tests use it alike.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Host
{
    public sealed class Driver : IDisposable
    {
        int toastsSeen, outsideSeen, crashesSeen;

        /// <summary>How long a command may wait for the app to settle (pending SOAP calls included).</summary>
        public TimeSpan Timeout { get; set; } = TimeSpan.FromSeconds(30);

        public Driver() { HostHooks.Start(); }

        public void Dispose() { HostHooks.Stop(); }

        public Activity Top => HostHooks.Top;
        public IList<string> Toasts => HostHooks.Toasts;
        public IList<Intent> Outside => HostHooks.Outside;
        public IList<Exception> Crashes => HostHooks.Crashes;
        public Dialog Dialog => HostHooks.Dialogs.LastOrDefault();
        public PopupMenu Popup => HostHooks.Popup;

        /// <summary>The last toast shown, or null.</summary>
        public string LastToast => HostHooks.Toasts.LastOrDefault();

        /// <summary>Starts the [Activity(MainLauncher = true)] activity of the app and returns the first screen.</summary>
        public string Start()
        {
            var app = Assembly.Load("ConsumoMasivo");
            var launcher = app.GetTypes().First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            HostHooks.Invoke(() => Application.Context.StartActivity(new Intent(Application.Context, launcher)));
            Pump();
            return Screen();
        }

        /// <summary>Waits until the app is idle (UI queue empty, no pending calls); false on timeout.</summary>
        public bool Pump() { return HostHooks.WaitIdle(Timeout); }

        /// <summary>Runs one command as typed and returns the screen after it (or a one-line error).</summary>
        public string Run(string command)
        {
            var line = (command ?? "").Trim();
            if (line.Length == 0) return Screen();
            string error = null;
            var ex = HostHooks.Invoke(() => error = Execute(line));
            // An exception escaping the command is recorded in the crash list, and the host keeps
            // running. On Android, an uncaught exception on the UI thread ends the app's process.
            if (ex != null) HostHooks.Crash(ex);
            var idle = Pump();
            var screen = Screen();
            if (error != null) screen = error + System.Environment.NewLine + screen;
            if (!idle) screen = "(still busy after " + Timeout.TotalSeconds + " s)" + System.Environment.NewLine + screen;
            return screen;
        }

        // Runs on the UI thread. Returns an error message for a command that cannot be done, or null.
        string Execute(string line)
        {
            var parts = line.Split(new[] { ' ' }, 2);
            var verb = parts[0].ToLowerInvariant();
            var rest = parts.Length > 1 ? parts[1].Trim() : "";
            var args = rest.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            var top = Top;
            switch (verb)
            {
                case "screen": return null;
                case "tap":
                {
                    var v = Find(Arg(args, 0), out var err);
                    if (v == null) return err;
                    // The view is clicked directly rather than through a touch at a screen
                    // position. Find has already refused a hidden or disabled view with an error,
                    // whereas a touch on a device would fall through or do nothing.
                    v.PerformClick();
                    return null;
                }
                case "type":
                {
                    var p = rest.Split(new[] { ' ' }, 2);
                    var v = Find(p[0], out var err);
                    if (v == null) return err;
                    if (!(v is EditText t)) return p[0] + " is not a text field";
                    t.Text = p.Length > 1 ? p[1] : "";
                    return null;
                }
                case "check":
                {
                    var v = Find(Arg(args, 0), out var err);
                    if (v == null) return err;
                    if (!(v is CompoundButton)) return args[0] + " is not a check box, switch or radio button";
                    v.PerformClick();
                    return null;
                }
                case "pick":
                {
                    var v = Find(Arg(args, 0), out var err);
                    if (v == null) return err;
                    if (!int.TryParse(Arg(args, 1), out var n)) return "usage: pick ID N";
                    var a = v as AdapterView;
                    if (a?.RawAdapter == null) return args[0] + " is not a list or spinner with items";
                    if (n < 0 || n >= a.RawAdapter.Count) return "no item " + n + " in " + args[0];
                    if (a is AbsSpinner s) s.SetSelection(n); else a.PerformItemClick(n);
                    return null;
                }
                case "row":
                {
                    var v = Find(Arg(args, 0), out var err);
                    if (v == null) return err;
                    var a = v as AdapterView;
                    if (a?.RawAdapter == null || !int.TryParse(Arg(args, 1), out var n) || args.Length < 3) return "usage: row LIST-ID N CHILD-ID";
                    if (n < 0 || n >= a.RawAdapter.Count) return "no row " + n + " in " + args[0];
                    // The adapter builds a fresh row (no view to reuse is passed), and the click
                    // goes to that new view rather than to a row already laid out on screen as on
                    // a device. A row listener that relies on state held by the displayed row view
                    // will not see it.
                    var rowView = a.RawAdapter.GetView(n, null, a);
                    var child = Lookup(rowView, args[2]);
                    if (child == null || !Shown(child, rowView)) return "no " + args[2] + " in row " + n;
                    if (!child.Enabled) return args[2] + " is disabled";
                    child.PerformClick();
                    return null;
                }
                case "menu":
                {
                    if (rest.Length == 0) return MenuText(top);
                    var popup = HostHooks.Popup;
                    if (popup != null)
                    {
                        var pi = popup.Items.FirstOrDefault(i => i.Visible && Names(i, rest));
                        if (pi == null) return "no item \"" + rest + "\" in the popup menu";
                        popup.Choose(pi);
                        return null;
                    }
                    var item = top?.OptionsMenu?.Items.FirstOrDefault(i => i.Visible && Names(i, rest));
                    if (item == null) return "no item \"" + rest + "\" in the menu";
                    top.OnOptionsItemSelected(item);
                    return null;
                }
                case "up":
                    top?.OnOptionsItemSelected(new Android.Views.MenuItem { ItemId = Android.Resource.Id.Home });
                    return null;
                case "dialog":
                {
                    if (!(Dialog is AlertDialog d)) return "no dialog is open";
                    int index = int.TryParse(rest, out var n) ? n - 1 : d.Buttons.FindIndex(b => Same(b.Key, rest));
                    if (index < 0 || index >= d.Buttons.Count) return "the dialog has no button \"" + rest + "\"";
                    d.Press(index);
                    return null;
                }
                case "date":
                {
                    if (!(Dialog is DatePickerDialog d)) return "no date picker is open";
                    if (!DateTime.TryParseExact(rest, "d/M/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out var date)) return "usage: date DD/MM/YYYY";
                    d.SetDate(date);
                    return null;
                }
                case "back":
                    if (HostHooks.Popup != null) { HostHooks.Popup.Dismiss(); return null; }
                    if (Dialog != null) { if (Dialog.Cancelable) Dialog.Dismiss(); return null; }
                    // With the camera app in front, back returns Result.Canceled to the caller
                    // through CameraReturn(false) and takes no photo. The popup and dialog checks
                    // come first, so back closes those before it reaches the camera.
                    if (HostHooks.CameraOpen) { HostHooks.CameraReturn(false); return null; }
                    top?.OnBackPressed();
                    return null;
                case "scan":
                    if (rest.Length == 0) return "usage: scan CODE";
                    // The scanner opened last (the one in front) reads first.
                    foreach (var s in HostHooks.Scanners.AsEnumerable().Reverse().ToList()) if (s(rest)) return null;
                    return "no scanner is reading";
                case "photo":
                    return HostHooks.TakePhoto() == null ? "the camera is not open" : null;
                default:
                    return "unknown command: " + verb;
            }
        }

        // A menu item is named by its title or its id name.
        static bool Names(Android.Views.MenuItem i, string name) { return Same(i.Title, name) || Layouts.IdName(i.ItemId) == name; }

        static string Arg(string[] args, int i) { return i < args.Length ? args[i] : ""; }
        static bool Same(string a, string b) { return string.Equals((a ?? "").Trim(), b.Trim(), StringComparison.OrdinalIgnoreCase); }

        // A view by id name (Resource.Id) or number (ids the app sets in code): in the open dialog first, then the screen.
        View Find(string name, out string error)
        {
            error = null;
            if (name.Length == 0) { error = "which view?"; return null; }
            foreach (var root in Roots())
            {
                var v = Lookup(root, name);
                if (v == null) continue;
                if (!Shown(v, root)) { error = name + " is not visible"; return null; }
                if (!v.Enabled) { error = name + " is disabled"; return null; }
                return v;
            }
            error = "no view " + name + " on the screen";
            return null;
        }

        static View Lookup(View root, string name)
        {
            int id = Layouts.IdOf(name);
            if (id == 0 && !int.TryParse(name, out id)) return null;
            return id == 0 ? null : root?.FindViewById(id);
        }

        static bool Shown(View v, View root)
        {
            for (; v != null; v = v.Parent)
            {
                if (v.Visibility != ViewStates.Visible) return false;
                if (v == root) return true;
            }
            return true;
        }

        IEnumerable<View> Roots()
        {
            var d = Dialog as AlertDialog;
            if (d?.View != null) yield return d.View;
            if (Dialog == null && Top?.ContentView != null) yield return Top.ContentView;
        }

        static string MenuText(Activity a)
        {
            var items = a?.OptionsMenu?.Items.Where(i => i.Visible).Select(i => i.Title).ToList();
            return items == null || items.Count == 0 ? "(no options menu)" : "menu: " + string.Join(" | ", items);
        }

        /// <summary>The top screen as text, with what happened since the last screen (toasts, outside intents, crashes).</summary>
        public string Screen()
        {
            string text = null;
            var ex = HostHooks.Invoke(() => text = Render());
            return ex == null ? text : "CRASH while drawing the screen: " + ex;
        }

        string Render()
        {
            var sb = new StringBuilder();
            var top = Top;
            if (top == null) sb.AppendLine("== (no activity: the app has ended) ==");
            else
            {
                var label = top.GetType().GetCustomAttribute<ActivityAttribute>()?.Label;
                sb.AppendLine("== " + (label ?? top.GetType().Name) + " (" + top.GetType().Name + ") ==");
                if (top.ContentView != null) Views(sb, top.ContentView, "");
                var menu = MenuText(top);
                if (top.OptionsMenu != null && menu.StartsWith("menu")) sb.AppendLine(menu);
            }
            foreach (var d in HostHooks.Dialogs)
            {
                var a = d as AlertDialog;
                var kind = d is ProgressDialog ? "progress" : d is DatePickerDialog ? "date picker" : "dialog";
                sb.AppendLine("-- " + kind + (a?.Title != null ? " \"" + a.Title + "\"" : "") + " --");
                if (!string.IsNullOrEmpty(a?.Message)) sb.AppendLine("  " + a.Message.Replace("\n", "\n  "));
                if (d is DatePickerDialog dp) sb.AppendLine("  date " + dp.DatePicker.DateTime.ToString("dd/MM/yyyy") + "  (answer: date DD/MM/YYYY)");
                if (a?.View != null) Views(sb, a.View, "  ");
                if (a != null && a.Buttons.Count > 0)
                    sb.AppendLine("  " + string.Join(" ", a.Buttons.Select((b, i) => "[" + (i + 1) + ":" + b.Key + "]")));
            }
            if (HostHooks.Popup != null)
                sb.AppendLine("-- popup menu: " + string.Join(" | ", HostHooks.Popup.Items.Where(i => i.Visible).Select(i => i.Title)) + " --");
            if (MWBarcodeScanner.Scanner.IsOpen) sb.AppendLine("(camera scanner open: scan CODE)");
            lock (HostHooks.Toasts)
                for (; toastsSeen < HostHooks.Toasts.Count; toastsSeen++) sb.AppendLine("toast: " + HostHooks.Toasts[toastsSeen]);
            for (; outsideSeen < HostHooks.Outside.Count; outsideSeen++)
            {
                var i = HostHooks.Outside[outsideSeen];
                if (i.Action == Android.Provider.MediaStore.ActionImageCapture) sb.AppendLine("sent outside: camera, picture to " + i.Extras.Where(e => e.Key == Android.Provider.MediaStore.ExtraOutput).Select(e => e.Value).FirstOrDefault() + "  (answer: photo | back)");
                else sb.AppendLine("sent outside: " + i.Action + " " + i.Data);
            }
            lock (HostHooks.Crashes)
                for (; crashesSeen < HostHooks.Crashes.Count; crashesSeen++) sb.AppendLine("CRASH: " + HostHooks.Crashes[crashesSeen]);
            return sb.ToString().TrimEnd();
        }

        static void Views(StringBuilder sb, View v, string indent)
        {
            if (v.Visibility != ViewStates.Visible) return;
            var name = v.Id == 0 ? null : Layouts.IdName(v.Id) ?? "#" + v.Id;
            if (name != null && !(v is Space) && (!(v is ViewGroup) || v is AdapterView || v is RadioGroup))
                sb.AppendLine(indent + name + " " + v.GetType().Name + State(v));
            if (v is AdapterView a)
            {
                var ad = a.RawAdapter;
                int selected = (a as AbsSpinner)?.SelectedItemPosition ?? -1;
                for (int i = 0; ad != null && i < ad.Count; i++)
                {
                    var row = ad.GetView(i, null, a);
                    var texts = new List<string>();
                    if (row != null) RowTexts(row, texts);
                    sb.AppendLine(indent + "  " + (i == selected ? "*" : " ") + i + ": " + string.Join(" | ", texts));
                }
                return;
            }
            if (v is ViewGroup g)
                foreach (var c in g.Children) Views(sb, c, indent);
        }

        static void RowTexts(View v, List<string> texts)
        {
            if (v.Visibility != ViewStates.Visible) return;
            var name = v.Id == 0 ? null : Layouts.IdName(v.Id);
            if (v is TextView t) texts.Add((name != null ? name + "=" : "") + "\"" + t.Text + "\"" + (v is CompoundButton c && c.Checked ? " [x]" : ""));
            else if (name != null && !(v is ViewGroup) && !(v is Space)) texts.Add(name + (v.Enabled ? "" : " (disabled)"));
            if (v is ViewGroup g) foreach (var ch in g.Children) RowTexts(ch, texts);
        }

        static string State(View v)
        {
            var s = "";
            if (v is CompoundButton c) s += c.Checked ? " [x]" : " [ ]";
            if (v is TextView t && !string.IsNullOrEmpty(t.Text)) s += " \"" + t.Text + "\"";
            if (v is ImageView i && i.Bitmap != null) s += " [picture " + i.Bitmap.Width + "x" + i.Bitmap.Height + "]";
            if (!v.Enabled) s += " (disabled)";
            return s;
        }
    }
}
