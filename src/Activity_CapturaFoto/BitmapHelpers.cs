using System;
using Android.Graphics;

namespace com.dalviren.consumomasivo.Activity_CapturaFoto
{
    /// <summary>
    /// The photo just taken, loaded for the preview of the photo screen.
    /// </summary>
    public static class BitmapHelpers
    {
        /// <summary>
        /// Decodes the picture at fileName, keeping one pixel in every "paso" so that it is not
        /// larger than width x height needs; null when the file is not a picture.
        /// </summary>
        public static Bitmap LoadAndResizeBitmap(string fileName, int width, int height)
        {
            BitmapFactory.Options opciones = new BitmapFactory.Options { InJustDecodeBounds = true };
            BitmapFactory.DecodeFile(fileName, opciones);

            int paso = Math.Min(opciones.OutWidth / Math.Max(width, 1), opciones.OutHeight / Math.Max(height, 1));
            opciones.InSampleSize = Math.Max(paso, 1);
            opciones.InJustDecodeBounds = false;
            return BitmapFactory.DecodeFile(fileName, opciones);
        }
    }
}
