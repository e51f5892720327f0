// Stands in for Zebra's Symbol.XamarinEMDK (EMDK for Xamarin: the TC25's built-in barcode scanner).
// A code typed at the host (`scan CODE`) is read by the enabled scanner with a read pending; Data and Status
// events arrive on a worker thread, as the EMDK delivers them.
using System;
using System.Collections.Generic;
using System.Threading;
using Android.App;
using Android.Content;

namespace Symbol.XamarinEMDK
{
    public class EMDKResults : Java.Lang.Object
    {
        public STATUS_CODE StatusCode { get; internal set; }

        public class STATUS_CODE : Java.Lang.Object
        {
            STATUS_CODE() { }
            public static STATUS_CODE Success { get; } = new STATUS_CODE();
        }
    }

    public class EMDKManager : Java.Lang.Object
    {
        Barcode.BarcodeManager barcode;

        // The manager is handed to the listener later, on the UI thread.
        public static EMDKResults GetEMDKManager(Context context, IEMDKListener listener)
        {
            var manager = new EMDKManager();
            HostHooks.Post(() => listener.OnOpened(manager));
            return new EMDKResults { StatusCode = EMDKResults.STATUS_CODE.Success };
        }

        public Java.Lang.Object GetInstance(FEATURE_TYPE type) { return barcode ?? (barcode = new Barcode.BarcodeManager()); }

        public void Release() { Release(FEATURE_TYPE.Barcode); }

        public void Release(FEATURE_TYPE type)
        {
            barcode?.Release();
            barcode = null;
        }

        public class FEATURE_TYPE : Java.Lang.Object
        {
            FEATURE_TYPE() { }
            public static FEATURE_TYPE Barcode { get; } = new FEATURE_TYPE();
        }

        public interface IEMDKListener
        {
            void OnOpened(EMDKManager emdkManager);
            void OnClosed();
        }
    }
}

namespace Symbol.XamarinEMDK.Barcode
{
    public class ScannerException : Java.Lang.Exception
    {
        public ScannerException(string message) : base(message) { }
    }

    public class ScannerInfo : Java.Lang.Object
    {
        public bool IsDefaultScanner { get; internal set; }
        public string FriendlyName { get; internal set; }
    }

    public class ScannerResults : Java.Lang.Object
    {
        ScannerResults() { }
        public static ScannerResults Success { get; } = new ScannerResults();
    }

    public class StatusData : Java.Lang.Object
    {
        internal StatusData(ScannerStates state) { State = state; }
        public ScannerStates State { get; }

        public class ScannerStates : Java.Lang.Object
        {
            ScannerStates() { }
            public static ScannerStates Idle { get; } = new ScannerStates();
        }
    }

    public class ScanDataCollection : Java.Lang.Object
    {
        readonly List<ScanData> data = new List<ScanData>();
        internal ScanDataCollection(string code) { data.Add(new ScanData { Data = code }); }
        public ScannerResults Result => ScannerResults.Success;
        public IList<ScanData> GetScanData() { return data; }

        public class ScanData : Java.Lang.Object
        {
            public string Data { get; internal set; }
        }
    }

    public class ScannerConfig : Java.Lang.Object
    {
        public DecoderParamsSet DecoderParams { get; } = new DecoderParamsSet();

        public class Decoder : Java.Lang.Object
        {
            public bool Enabled { get; set; }
        }

        public class DecoderParamsSet : Java.Lang.Object
        {
            public Decoder Ean8 { get; } = new Decoder();
            public Decoder Ean13 { get; } = new Decoder();
            public Decoder Code39 { get; } = new Decoder();
            public Decoder Code128 { get; } = new Decoder();
        }
    }

    public class BarcodeManager : Java.Lang.Object
    {
        readonly List<Scanner> devices = new List<Scanner>();

        public class DeviceIdentifier : Java.Lang.Object
        {
            DeviceIdentifier() { }
            public static DeviceIdentifier Default { get; } = new DeviceIdentifier();
        }

        /// <summary>
        /// The list is fixed to one default imager, built anew on each read, while the EMDK lists
        /// the scanners the device actually has.
        /// </summary>
        public IList<ScannerInfo> SupportedDevicesInfo =>
            new List<ScannerInfo> { new ScannerInfo { IsDefaultScanner = true, FriendlyName = "2D Barcode Imager" } };

        /// <summary>
        /// The identifier is ignored here and every call adds a new scanner, while the EMDK returns
        /// the device that the identifier names.
        /// </summary>
        public Scanner GetDevice(DeviceIdentifier id)
        {
            var s = new Scanner();
            devices.Add(s);
            return s;
        }

        internal void Release()
        {
            foreach (var s in devices) if (s.IsEnabled) s.Disable();
            devices.Clear();
        }
    }

    public class Scanner : Java.Lang.Object
    {
        ScannerConfig config = new ScannerConfig();
        readonly Func<string, bool> deliver;

        internal Scanner() { deliver = Deliver; }

        public bool IsEnabled { get; private set; }
        public bool IsReadPending { get; private set; }

        public event EventHandler<DataEventArgs> Data;
        public event EventHandler<StatusEventArgs> Status;

        public void Enable()
        {
            if (IsEnabled) return;
            IsEnabled = true;
            HostHooks.Scanners.Add(deliver);
            // This stub only ever reports the Idle state, here and after each read; the EMDK also
            // reports states such as Waiting and Scanning around a read.
            Raise(() => Status?.Invoke(this, new StatusEventArgs(new StatusData(StatusData.ScannerStates.Idle))));
        }

        public void Disable()
        {
            IsEnabled = false;
            IsReadPending = false;
            HostHooks.Scanners.Remove(deliver);
        }

        public void Read()
        {
            if (!IsEnabled) throw new ScannerException("Scanner is not enabled");
            if (IsReadPending) throw new ScannerException("A read is already pending");
            IsReadPending = true;
        }

        public ScannerConfig GetConfig() { return config; }
        /// <summary>
        /// The config is only stored, and its decoder flags never limit which typed codes reach
        /// Data, unlike the EMDK, which does not decode symbologies that are disabled.
        /// </summary>
        public void SetConfig(ScannerConfig config) { this.config = config; }

        bool Deliver(string code)
        {
            if (!IsEnabled || !IsReadPending) return false;
            IsReadPending = false;
            Raise(() =>
            {
                Data?.Invoke(this, new DataEventArgs(new ScanDataCollection(code)));
                Status?.Invoke(this, new StatusEventArgs(new StatusData(StatusData.ScannerStates.Idle)));
            });
            return true;
        }

        // Events come from a worker thread; the host waits for them like for any pending operation.
        static void Raise(Action events)
        {
            HostHooks.OperationStarted();
            ThreadPool.QueueUserWorkItem(_ =>
            {
                try { events(); }
                catch (Exception e) { HostHooks.Crash(e); }
                finally { HostHooks.OperationCompleted(); }
            });
        }

        public class DataEventArgs : EventArgs
        {
            public DataEventArgs(ScanDataCollection p0) { P0 = p0; }
            public ScanDataCollection P0 { get; }
        }

        public class StatusEventArgs : EventArgs
        {
            public StatusEventArgs(StatusData p0) { P0 = p0; }
            public StatusData P0 { get; }
        }
    }
}
