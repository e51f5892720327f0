using System;
using System.Collections.Generic;

using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using com.dalviren.consumomasivo.Activity_CapturaFoto;
using Symbol.XamarinEMDK;
using Symbol.XamarinEMDK.Barcode;
using IScanSuccessCallback = MWBarcodeScanner.IScanSuccessCallback;
using MWResult = MWBarcodeScanner.MWResult;

namespace com.dalviren.consumomasivo.Activity_1Relevamiento
{
    /// <summary>
    /// First check on a TC25: the same screen as Relevamiento1Activity, but codes come from the
    /// Zebra scanner (EMDK) instead of the camera, and photos go to CapturaFoltoActivity_TC25.
    /// Each code read is handed to the camera scanner's result handling, so a scan does exactly
    /// what it does on a phone.
    /// </summary>
    [Activity(Label = "Consumo Masivo", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class Relevamiento1Activity_tc25 : Relevamiento1Activity, EMDKManager.IEMDKListener
    {
        EMDKManager emdkManager;
        BarcodeManager barcodeManager;
        Scanner scanner;

        protected override Type PantallaFoto { get { return typeof(CapturaFoltoActivity_TC25); } }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // The TC25 has no camera scanner to turn on or off.
            FindViewById<ImageButton>(Resource.Id.buttonScanner).Visibility = ViewStates.Gone;

            // On success OnOpened arrives later with the manager.
            EMDKResults resultado = EMDKManager.GetEMDKManager(Android.App.Application.Context, this);
            if (resultado.StatusCode != EMDKResults.STATUS_CODE.Success)
            {
                AvisoError("No está inicializado el Scanner.");
            }
        }

        /// <summary>
        /// The camera scanner is never started on a TC25; the Zebra scanner reads instead.
        /// </summary>
        protected override void startScanner(bool scanFullScreen)
        {
        }

        //EVENTO QUE PERMITE RELEER EL BARRIDO. (ZEBRA)
        protected override void OnResume()
        {
            base.OnResume();
            InitScanner();
        }

        //EVENTO QUE PERMITE PARAR EL BARRIDO (ZEBRA)
        protected override void OnPause()
        {
            base.OnPause();
            DeinitScanner();
        }

        //EVENTO QUE DESTRUYE EL OBJETO DE LECTURA DE CODIGOS DE BARRA (ZEBRA)
        protected override void OnDestroy()
        {
            base.OnDestroy();
            if (emdkManager != null)
            {
                emdkManager.Release();
                emdkManager = null;
            }
        }

        void EMDKManager.IEMDKListener.OnOpened(EMDKManager emdkManager)
        {
            this.emdkManager = emdkManager;
            InitScanner();
        }

        void EMDKManager.IEMDKListener.OnClosed()
        {
            if (emdkManager != null)
            {
                emdkManager.Release();
                emdkManager = null;
            }
        }

        /// <summary>
        /// Needs the manager from OnOpened and does nothing while a BarcodeManager is held, so
        /// OnResume and OnOpened can both call it.
        /// </summary>
        private void InitScanner()
        {
            if (emdkManager != null && barcodeManager == null)
            {
                try
                {
                    barcodeManager = (BarcodeManager)emdkManager.GetInstance(EMDKManager.FEATURE_TYPE.Barcode);
                    scanner = barcodeManager.GetDevice(BarcodeManager.DeviceIdentifier.Default);

                    if (scanner != null)
                    {
                        scanner.Data += scanner_Data;
                        scanner.Status += scanner_Status;
                        scanner.Enable();
                    }
                }
                catch (Exception e)
                {
                    AvisoError(e.Message.ToString());
                }
            }
        }

        private void DeinitScanner()
        {
            if (emdkManager != null)
            {
                if (scanner != null)
                {
                    try
                    {
                        scanner.Data -= scanner_Data;
                        scanner.Status -= scanner_Status;
                        scanner.Disable();
                    }
                    catch (ScannerException)
                    {

                    }
                }

                if (barcodeManager != null)
                {
                    emdkManager.Release(EMDKManager.FEATURE_TYPE.Barcode);
                }

                barcodeManager = null;
                scanner = null;
            }
        }

        /// <summary>
        /// Each time the scanner returns to Idle a new Read is queued, so scanning stays
        /// continuous without a trigger handler.
        /// </summary>
        void scanner_Status(object sender, Scanner.StatusEventArgs e)
        {
            if (e.P0.State == StatusData.ScannerStates.Idle)
            {
                try
                {
                    if (scanner.IsEnabled && !scanner.IsReadPending)
                    {
                        scanner.Read();
                    }
                }
                catch (ScannerException)
                {
                }
            }
        }

        /// <summary>
        /// Scanner events arrive on a worker thread; each code is handed on the UI thread to the
        /// same handling as a camera scan.
        /// </summary>
        void scanner_Data(object sender, Scanner.DataEventArgs e)
        {
            var scanDataCollection = e.P0;

            if (scanDataCollection != null && scanDataCollection.Result == ScannerResults.Success)
            {
                IList<ScanDataCollection.ScanData> scanData = scanDataCollection.GetScanData();
                foreach (var data in scanData)
                {
                    string codigo = data.Data;
                    RunOnUiThread(() =>
                    {
                        ((IScanSuccessCallback)this).barcodeDetected(new MWResult { text = codigo });
                    });
                }
            }
        }
    }
}
