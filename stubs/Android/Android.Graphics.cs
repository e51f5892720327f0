// Stands in for Xamarin's Mono.Android: Android.Graphics (Bitmap, BitmapFactory, Color, PorterDuff) and
// Android.Graphics.Drawables. Bitmaps are real pixels; PNG is decoded and encoded with BigGustave.
using System;
using System.IO;
using BigGustave;

namespace Android.Graphics
{
    public class Bitmap : Java.Lang.Object
    {
        internal readonly Pixel[] pixels;
        internal Bitmap(int width, int height, Pixel[] pixels) { Width = width; Height = height; this.pixels = pixels; }
        public int Width { get; }
        public int Height { get; }

        /// <summary>
        /// The filter argument is ignored, so scaling always takes the nearest source pixel,
        /// whereas Android smooths the result when filter is true.
        /// </summary>
        public static Bitmap CreateScaledBitmap(Bitmap src, int dstWidth, int dstHeight, bool filter)
        {
            var p = new Pixel[dstWidth * dstHeight];
            for (int y = 0; y < dstHeight; y++)
                for (int x = 0; x < dstWidth; x++)
                    p[y * dstWidth + x] = src.pixels[(y * src.Height / dstHeight) * src.Width + x * src.Width / dstWidth];
            return new Bitmap(dstWidth, dstHeight, p);
        }

        // PNG is lossless: quality is ignored, as on Android.
        public bool Compress(CompressFormat format, int quality, Stream stream)
        {
            var b = PngBuilder.Create(Width, Height, true);
            for (int y = 0; y < Height; y++)
                for (int x = 0; x < Width; x++)
                    b.SetPixel(pixels[y * Width + x], x, y);
            b.Save(stream);
            return true;
        }

        /// <summary>
        /// The body is empty, so the pixels stay usable, unlike Android, which frees them and marks
        /// the bitmap recycled.
        /// </summary>
        public void Recycle() { }

        public class CompressFormat : Java.Lang.Object
        {
            CompressFormat() { }
            public static CompressFormat Png { get; } = new CompressFormat();
        }
    }

    public class BitmapFactory : Java.Lang.Object
    {
        public class Options : Java.Lang.Object
        {
            public bool InPurgeable { get; set; }
            public bool InJustDecodeBounds { get; set; }
            public int InSampleSize { get; set; }
            public int OutWidth { get; set; }
            public int OutHeight { get; set; }
        }

        public static Bitmap DecodeByteArray(byte[] data, int offset, int length, Options opts)
        {
            using (var s = new MemoryStream(data, offset, length)) return Decode(s, opts);
        }

        public static Bitmap DecodeFile(string pathName, Options opts)
        {
            if (!File.Exists(pathName)) return null;
            using (var s = File.OpenRead(pathName)) return Decode(s, opts);
        }

        // Returns null for data that is not an image, as Android does; InSampleSize keeps every n-th pixel.
        static Bitmap Decode(Stream s, Options opts)
        {
            Png png;
            try { png = Png.Open(s); } catch (Exception) { return null; }
            int n = opts != null && opts.InSampleSize > 1 ? opts.InSampleSize : 1;
            int w = Math.Max(1, png.Width / n), h = Math.Max(1, png.Height / n);
            // Bounds only: the size of the image itself, without the sampling.
            if (opts != null && opts.InJustDecodeBounds) { opts.OutWidth = png.Width; opts.OutHeight = png.Height; return null; }
            if (opts != null) { opts.OutWidth = w; opts.OutHeight = h; }
            var p = new Pixel[w * h];
            for (int y = 0; y < h; y++)
                for (int x = 0; x < w; x++)
                    p[y * w + x] = png.GetPixel(x * n, y * n);
            return new Bitmap(w, h, p);
        }
    }

    public struct Color
    {
        public Color(int r, int g, int b) : this(255, r, g, b) { }
        Color(int a, int r, int g, int b) { A = (byte)a; R = (byte)r; G = (byte)g; B = (byte)b; }
        public byte A { get; }
        public byte R { get; }
        public byte G { get; }
        public byte B { get; }

        // "#RRGGBB" or "#AARRGGBB".
        public static Color ParseColor(string colorString)
        {
            var v = Convert.ToUInt32(colorString.TrimStart('#'), 16);
            if (colorString.Length == 7) v |= 0xFF000000;
            return new Color((int)(v >> 24), (int)(v >> 16) & 255, (int)(v >> 8) & 255, (int)v & 255);
        }

        public static Color Black => new Color(0, 0, 0);
        public static Color White => new Color(255, 255, 255);
        public static Color Red => new Color(255, 0, 0);
        public static Color Green => new Color(0, 128, 0);
        public static Color Blue => new Color(0, 0, 255);
        public static Color DarkGreen => new Color(0, 100, 0);
        public static Color Goldenrod => new Color(218, 165, 32);
        public static Color Purple => new Color(128, 0, 128);
        public override string ToString() { return string.Format("#{0:X2}{1:X2}{2:X2}{3:X2}", A, R, G, B); }
    }

    public class PorterDuff : Java.Lang.Object
    {
        public class Mode : Java.Lang.Object
        {
            Mode() { }
            public static Mode SrcAtop { get; } = new Mode();
        }
    }
}

namespace Android.Graphics.Drawables
{
    public class Drawable : Java.Lang.Object
    {
        /// <summary>
        /// The body is empty, so the drawable keeps its colors, whereas Android tints it with the
        /// given color and mode.
        /// </summary>
        public void SetColorFilter(Color color, PorterDuff.Mode mode) { }
    }

    public class ColorDrawable : Drawable
    {
        public ColorDrawable(Color color) { Color = color; }
        public Color Color { get; }
    }
}
