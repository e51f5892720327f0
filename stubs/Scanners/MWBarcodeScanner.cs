// Stands in for the Manatee Works barcode SDK (MWBarcodeScanner, camera scanner). The camera is the host:
// a code typed at it (`scan CODE`) is decoded by the scanner that is open in a view.
using System;
using System.Drawing;
using Android.App;
using Android.Content;

namespace MWBarcodeScanner
{
    // Decoder masks as the SDK's flags (placeholder values: the app only combines and passes them).
    public static class BarcodeConfig
    {
        public const int MWB_CODE_MASK_25 = 1, MWB_CODE_MASK_39 = 2, MWB_CODE_MASK_93 = 3, MWB_CODE_MASK_128 = 4,
            MWB_CODE_MASK_AZTEC = 5, MWB_CODE_MASK_DM = 6, MWB_CODE_MASK_EANUPC = 7, MWB_CODE_MASK_PDF = 8,
            MWB_CODE_MASK_QR = 9, MWB_CODE_MASK_CODABAR = 10, MWB_CODE_MASK_RSS = 11, MWB_CODE_MASK_MAXICODE = 12,
            MWB_CODE_MASK_POSTAL = 13, MWB_CODE_MASK_MSI = 14, MWB_CODE_MASK_11 = 15, MWB_SCANDIRECTION_VERTICAL = 16;

        // The SDK's licence registration: the stand-in has no licence server and always refuses
        // (-1 = invalid key). The decoder settings have no effect on codes typed at the host.
        public static int MWB_registerSDK(string key, Context context) { return -1; }
        public static int MWB_setActiveCodes(int codeMask) { return 0; }
        public static int MWB_setDirection(int direction) { return 0; }
        public static int MWB_setMinLength(int codeMask, int minLength) { return 0; }
        public static int MWB_setLevel(int level) { return 0; }
        public static int MWB_getLibVersion() { return 0x030000; }
    }

    public interface IScanSuccessCallback
    {
        void barcodeDetected(MWResult result);
    }

    public class MWResult
    {
        public string text;
    }

    public class ScannerActivity
    {
        public static void setParserMask(int mask) { }
    }

    public class Scanner
    {
        static Scanner open;
        IScanSuccessCallback callback;
        public bool closeScannerOnDecode = true;

        public Scanner(Context context) { }

        /// <summary>True while a camera scanner is shown (host use). A host restart (HostHooks.Start) forgets
        /// the registration, so a scanner left open by an earlier run does not count.</summary>
        public static bool IsOpen => open != null && HostHooks.Scanners.Contains(Deliver);

        public void ScanInView(IScanSuccessCallback callback, RectangleF rect)
        {
            this.callback = callback;
            if (!HostHooks.Scanners.Contains(Deliver)) HostHooks.Scanners.Add(Deliver);
            open = this;
        }

        public void closeScanner()
        {
            if (open != this) return;
            open = null;
            HostHooks.Scanners.Remove(Deliver);
        }

        // The decode is reported on the UI thread.
        static bool Deliver(string code)
        {
            var s = open;
            if (s == null) return false;
            if (s.closeScannerOnDecode) s.closeScanner();
            HostHooks.Post(() => s.callback.barcodeDetected(new MWResult { text = code }));
            return true;
        }
    }

    public class Resource
    {
        public class Drawable { public static int flashbuttonoff, flashbuttonon, overlay, pausebutton, playbutton, zoom; }
        public class Id { public static int RelativeLayout1, flashButton, overlayImage, pauseButton, preview_view, zoomButton; }
        public class Layout { public static int scanner; }
        public class Raw { public static int scanner_beep; }
        public class String { public static int library_name; }
    }
}
