// Stands in for Xamarin's Mono.Android: the Java.* bindings the app uses (Java.Lang, Java.IO),
// the namespaces it only imports, and System.Drawing.RectangleF (Mono.Android carried it).
using System;
using System.IO;
using System.Linq;

namespace Java.Lang
{
    public class Object : IDisposable
    {
        /// <summary>
        /// This releases nothing here; in Mono.Android it drops the handle to the Java object.
        /// </summary>
        public virtual void Dispose() { }

        // Android boxes a primitive into a java.lang.Integer; the value is kept for ToString/Equals.
        public static implicit operator Object(int value) { return new Boxed(value); }

        internal static Object Wrap(object value) { return value as Object ?? (value == null ? null : new Boxed(value)); }

        internal sealed class Boxed : Object
        {
            public readonly object Value;
            public Boxed(object value) { Value = value; }
            public override string ToString() { return Value.ToString(); }
            public override bool Equals(object o) { return o is Boxed b && Equals(Value, b.Value); }
            public override int GetHashCode() { return Value.GetHashCode(); }
        }
    }

    public class Exception : System.Exception
    {
        public Exception() { }
        public Exception(string message) : base(message) { }
    }

    public interface ICharSequence { }

    // A Java string as the app receives it (IMenuItem.TitleFormatted).
    internal sealed class JavaString : Object, ICharSequence
    {
        readonly string text;
        public JavaString(string text) { this.text = text; }
        public override string ToString() { return text; }
    }

    public class Thread : Object
    {
        [ThreadStatic] static Thread current;
        internal Thread() { }
        // One object per managed thread, so Looper.MainLooper.Thread compares by reference.
        public static Thread CurrentThread() { return current ?? (current = Android.App.HostHooks.ThreadFor(System.Threading.Thread.CurrentThread)); }
    }
}

namespace Java.IO
{
    public class File : Java.Lang.Object
    {
        public File(string path) { Path = path; }
        public File(File parent, string child) { Path = System.IO.Path.Combine(parent.Path, child); }
        public string Path { get; }
        /// <summary>
        /// GetFullPath also resolves ".." segments, which Java's getAbsolutePath leaves in place.
        /// </summary>
        public string AbsolutePath => System.IO.Path.GetFullPath(Path);
        public bool Exists() { return System.IO.File.Exists(Path) || Directory.Exists(Path); }
        public bool Mkdirs() { if (Exists()) return false; Directory.CreateDirectory(Path); return true; }
        public string[] List() { return Directory.Exists(Path) ? Directory.GetFileSystemEntries(Path).Select(System.IO.Path.GetFileName).ToArray() : null; }
        public bool Delete()
        {
            if (System.IO.File.Exists(Path)) { System.IO.File.Delete(Path); return true; }
            if (Directory.Exists(Path) && Directory.GetFileSystemEntries(Path).Length == 0) { Directory.Delete(Path); return true; }
            return false;
        }
        public override string ToString() { return Path; }
    }
}

namespace Java.Net { /* imported only: a type keeps the namespace in metadata */ internal static class NamespaceMarker { } }
namespace Java.Security { /* imported only: a type keeps the namespace in metadata */ internal static class NamespaceMarker { } }
namespace Java.Util.Concurrent { /* imported only: a type keeps the namespace in metadata */ internal static class NamespaceMarker { } }
namespace Java.Interop { /* imported only: a type keeps the namespace in metadata */ internal static class NamespaceMarker { } }
namespace Org.Json { /* imported only: a type keeps the namespace in metadata */ internal static class NamespaceMarker { } }

namespace System.Drawing
{
    public struct RectangleF
    {
        public RectangleF(float x, float y, float width, float height) { X = x; Y = y; Width = width; Height = height; }
        public float X { get; set; }
        public float Y { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }
    }
}
