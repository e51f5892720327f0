using Android.App;

namespace com.dalviren.consumomasivo.Activity_CapturaFoto
{
    /// <summary>
    /// Photo screen of the devices without a hardware scanner (CELULAR, TABLET). Taking the
    /// picture does not depend on the scanner, so it is CapturaFoltoActivity_TC25 itself: same
    /// extras, layout, file names, folders and storage.
    /// </summary>
    [Activity(Label = "Consumo Masivo", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class CapturaFotoActivity : CapturaFoltoActivity_TC25
    {
    }
}
