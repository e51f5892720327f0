// Stands in for Android's resource system as Xamarin's Mono.Android uses it: layout and menu XML under
// <app folder>/Resources, names matched to the numbers of the app's Resource class (what aapt would compile).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Widget;

namespace Android.Views
{
    public static class Layouts
    {
        static readonly XNamespace android = "http://schemas.android.com/apk/res/android";
        static Type resource;
        static Dictionary<int, string> idNames;

        /// <summary>The app's Resource class (com.dalviren.consumomasivo.Resource).</summary>
        public static Type Resource
        {
            get
            {
                if (resource == null)
                    resource = AppDomain.CurrentDomain.GetAssemblies()
                        .Select(a => a.GetType("com.dalviren.consumomasivo.Resource", false))
                        .FirstOrDefault(t => t != null)
                        ?? throw new InvalidOperationException("the app's Resource class is not loaded");
                return resource;
            }
        }

        // CodeBase: the app's own folder even when a test runner shadow-copies the assembly.
        static string Folder => Path.Combine(Path.GetDirectoryName(new Uri(Resource.Assembly.CodeBase).LocalPath), "Resources");

        static IEnumerable<FieldInfo> Constants(string kind)
        {
            var t = Resource.GetNestedType(kind);
            return t == null ? Enumerable.Empty<FieldInfo>() : t.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(int));
        }

        static string NameOf(string kind, int value)
        {
            var f = Constants(kind).FirstOrDefault(c => (int)c.GetValue(null) == value);
            return f?.Name ?? throw new InvalidOperationException("no Resource." + kind + " has the value " + value);
        }

        /// <summary>Resource.Id value for a name; 0 when there is none.</summary>
        public static int IdOf(string name)
        {
            var f = Constants("Id").FirstOrDefault(c => c.Name == name);
            return f == null ? 0 : (int)f.GetValue(null);
        }

        /// <summary>The name of a Resource.Id value (null when it has none, e.g. an id the app set in code).</summary>
        public static string IdName(int id)
        {
            if (idNames == null)
            {
                var d = new Dictionary<int, string>();
                foreach (var f in Constants("Id")) { var v = (int)f.GetValue(null); if (!d.ContainsKey(v)) d[v] = f.Name; }
                idNames = d;
            }
            return idNames.TryGetValue(id, out var n) ? n : null;
        }

        // aapt keeps file names as they are; the app's names may differ in case from the file.
        static string FindFile(string dir, string name, string ext)
        {
            var exact = Path.Combine(Folder, dir, name + ext);
            if (File.Exists(exact)) return exact;
            var d = Path.Combine(Folder, dir);
            var any = Directory.Exists(d) ? Directory.GetFiles(d).FirstOrDefault(f => string.Equals(Path.GetFileName(f), name + ext, StringComparison.OrdinalIgnoreCase)) : null;
            return any ?? throw new FileNotFoundException("layout resource missing", exact);
        }

        public static View Inflate(Context context, int layoutResId, ViewGroup root)
        {
            var name = NameOf("Layout", layoutResId);
            var doc = XDocument.Load(FindFile("layout", name, ".axml"));
            var view = Build(context, doc.Root);
            if (root != null) { root.AddView(view); return root; }
            return view;
        }

        static View Build(Context context, XElement e)
        {
            View v;
            switch (e.Name.LocalName)
            {
                case "TextView": case "Button": v = new TextView(context); break;
                case "EditText": case "AutoCompleteTextView": v = new EditText(context); break;
                case "ImageButton": v = new ImageButton(context); break;
                case "ImageView": v = new ImageView(context); break;
                case "CheckBox": v = new CheckBox(context); break;
                case "Switch": v = new Switch(context); break;
                case "RadioButton": v = new RadioButton(context); break;
                case "RadioGroup": v = new RadioGroup(context); break;
                case "Spinner": v = new Spinner(context); break;
                case "ListView": v = new ListView(context); break;
                case "Space": v = new Space(context); break;
                case "ScrollView": v = new ScrollView(context); break;
                case "TableRow": v = new TableRow(context); break;
                case "DatePicker": v = new DatePicker(context); break;
                case "LinearLayout": case "TableLayout": v = new LinearLayout(context); break;
                // Tags not listed, such as custom or fully qualified view classes, become a plain
                // ViewGroup or View here, where Android would instantiate the named class or fail
                // the inflation.
                default: v = e.HasElements ? new ViewGroup(context) : new View(context); break;
            }
            // Only id, text, checked, visibility and enabled are read; sizes, gravity and other
            // attributes are dropped. A text such as @string/name is kept literally rather than
            // looked up as Android does.
            var id = (string)e.Attribute(android + "id");
            if (id != null)
            {
                // An id name missing from Resource.Id gives Id 0 here.
                v.Id = IdOf(id.Substring(id.IndexOf('/') + 1));
            }
            if (v is TextView tv && e.Attribute(android + "text") != null) tv.Text = (string)e.Attribute(android + "text");
            if (v is CompoundButton cb && e.Attribute(android + "checked") != null) cb.Checked = (bool)e.Attribute(android + "checked");
            switch ((string)e.Attribute(android + "visibility"))
            {
                case "invisible": v.Visibility = ViewStates.Invisible; break;
                case "gone": v.Visibility = ViewStates.Gone; break;
            }
            if (e.Attribute(android + "enabled") != null) v.Enabled = (bool)e.Attribute(android + "enabled");
            if (v is ViewGroup g)
                foreach (var c in e.Elements()) g.AddView(Build(context, c));
            return v;
        }

        public static void InflateMenu(int menuRes, Menu menu)
        {
            var name = NameOf("Menu", menuRes);
            var doc = XDocument.Load(FindFile("menu", name, ".xml"));
            // Descendants flattens the items of nested submenus into this one menu, where Android
            // would build a submenu.
            foreach (var item in doc.Descendants("item"))
            {
                var id = (string)item.Attribute(android + "id");
                menu.Items.Add(new MenuItem
                {
                    ItemId = id == null ? 0 : IdOf(id.Substring(id.IndexOf('/') + 1)),
                    Title = (string)item.Attribute(android + "title") ?? "",
                    Visible = (bool?)item.Attribute(android + "visible") ?? true,
                });
            }
        }
    }
}
