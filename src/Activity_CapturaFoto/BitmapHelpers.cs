using Android.Graphics;

namespace com.dalviren.consumomasivo.Activity_CapturaFoto
{
    /// <summary>
    /// Loads a photo from disk already reduced close to the size it is shown at.
    /// </summary>
    public static class BitmapHelpers
    {
        /// <summary>
        /// Reads only the image bounds first, works out how many times to shrink the image
        /// (InSampleSize) to fit width x height, then decodes the file with that sample size.
        /// Returns null when the file cannot be decoded.
        /// </summary>
        public static Bitmap LoadAndResizeBitmap(string fileName, int width, int height)
        {
            // First we get the dimensions of the file on disk
            BitmapFactory.Options options = new BitmapFactory.Options { InJustDecodeBounds = true };
            BitmapFactory.DecodeFile(fileName, options);

            // Next we calculate the ratio that we need to resize the image by
            // in order to fit the requested dimensions.
            int outHeight = options.OutHeight;
            int outWidth = options.OutWidth;
            int inSampleSize = 1;

            if (outHeight > height || outWidth > width)
            {
                inSampleSize = outWidth > outHeight
                                   ? outHeight / height
                                   : outWidth / width;
            }

            // Now we will load the image and have BitmapFactory resize it for us.
            options.InSampleSize = inSampleSize;
            options.InJustDecodeBounds = false;
            Bitmap resizedBitmap = BitmapFactory.DecodeFile(fileName, options);

            return resizedBitmap;
        }
    }
}
