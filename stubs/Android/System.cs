// Stands in for the Android system around Xamarin's Mono.Android: the main looper (one UI thread with its
// SynchronizationContext), the activity manager (activity stack, results), the window manager (open dialogs,
// popup menus, toasts) and intents that leave the app. The text host reads and drives this state.
using System;
using System.Collections.Generic;
using System.Threading;
using Android.Content;

namespace Android.App
{
    public static class HostHooks
    {
        // ---- main looper -------------------------------------------------------------------------
        static readonly object gate = new object();
        static readonly Queue<Action> queue = new Queue<Action>();
        static readonly List<KeyValuePair<DateTime, Action>> delayed = new List<KeyValuePair<DateTime, Action>>();
        static int pendingOperations, running;
        static System.Threading.Thread uiThread;
        static bool stopping;
        static readonly Dictionary<System.Threading.Thread, Java.Lang.Thread> javaThreads = new Dictionary<System.Threading.Thread, Java.Lang.Thread>();

        public static System.Threading.Thread UiThread => uiThread;
        public static bool OnUiThread => System.Threading.Thread.CurrentThread == uiThread;

        /// <summary>Exceptions the app let escape from work run on the UI thread (a crash on Android).</summary>
        public static readonly List<Exception> Crashes = new List<Exception>();
        /// <summary>Texts of toasts shown, in order.</summary>
        public static readonly List<string> Toasts = new List<string>();
        /// <summary>Intents the app sent outside itself (browser link, camera, broadcasts are not kept).</summary>
        public static readonly List<Intent> Outside = new List<Intent>();
        /// <summary>Open dialogs, last shown last.</summary>
        public static readonly List<Dialog> Dialogs = new List<Dialog>();
        public static Android.Widget.PopupMenu Popup;
        /// <summary>Activity stack, bottom first.</summary>
        public static readonly List<Activity> Stack = new List<Activity>();
        /// <summary>Who may take a typed barcode (open scanners register here); returns true when taken.</summary>
        public static readonly List<Func<string, bool>> Scanners = new List<Func<string, bool>>();
        /// <summary>The caller waiting for the camera app (ActionImageCapture), with its request.</summary>
        internal static Activity cameraCaller; internal static int cameraRequest; internal static Intent cameraIntent;

        public static void Start()
        {
            lock (gate)
            {
                queue.Clear(); delayed.Clear(); pendingOperations = 0; running = 0; stopping = false;
                Crashes.Clear(); Toasts.Clear(); Outside.Clear(); Dialogs.Clear(); Popup = null; Stack.Clear(); Scanners.Clear();
                pendingLaunches.Clear(); cameraCaller = null; cameraIntent = null;
            }
            var ready = new ManualResetEventSlim();
            uiThread = new System.Threading.Thread(() =>
            {
                SynchronizationContext.SetSynchronizationContext(new UiContext());
                ready.Set();
                Loop();
            }) { IsBackground = true, Name = "main" };
            uiThread.Start();
            ready.Wait();
        }

        public static void Stop()
        {
            lock (gate) { stopping = true; Monitor.PulseAll(gate); }
            if (uiThread != null && !OnUiThread) uiThread.Join(5000);
        }

        static void Loop()
        {
            while (true)
            {
                Action work;
                lock (gate)
                {
                    while (!stopping && queue.Count == 0) Monitor.Wait(gate, 50);
                    if (stopping) return;
                    work = queue.Dequeue();
                    running++;
                }
                try { work(); }
                catch (Exception e) { lock (gate) Crashes.Add(e); }
                finally { lock (gate) { running--; Monitor.PulseAll(gate); } }
            }
        }

        public static void Post(Action work)
        {
            lock (gate) { queue.Enqueue(work); Monitor.PulseAll(gate); }
        }

        public static void PostDelayed(Action work, long millis)
        {
            lock (gate) { delayed.Add(new KeyValuePair<DateTime, Action>(DateTime.UtcNow.AddMilliseconds(millis), work)); Monitor.PulseAll(gate); }
        }

        /// <summary>Runs work on the UI thread and waits for it; an exception escaping it is returned (not thrown).</summary>
        public static Exception Invoke(Action work)
        {
            if (OnUiThread) { try { work(); return null; } catch (Exception e) { return e; } }
            Exception error = null;
            var done = new ManualResetEventSlim();
            Post(() => { try { work(); } catch (Exception e) { error = e; } finally { done.Set(); } });
            done.Wait();
            return error;
        }

        /// <summary>Waits until the UI queue is empty, no asynchronous operation is pending and no delayed post is left
        /// (delayed posts are run as soon as everything else is idle). False when the time ran out.</summary>
        public static bool WaitIdle(TimeSpan timeout)
        {
            var end = DateTime.UtcNow + timeout;
            lock (gate)
            {
                while (true)
                {
                    if (queue.Count == 0 && running == 0)
                    {
                        if (pendingOperations == 0 && delayed.Count == 0) return true;
                        if (pendingOperations == 0 || delayed.Exists(d => d.Key <= DateTime.UtcNow))
                        {
                            // A delayed post falls due now: earliest first.
                            delayed.Sort((a, b) => a.Key.CompareTo(b.Key));
                            queue.Enqueue(delayed[0].Value);
                            delayed.RemoveAt(0);
                            Monitor.PulseAll(gate);
                            continue;
                        }
                    }
                    var left = end - DateTime.UtcNow;
                    if (left <= TimeSpan.Zero) return false;
                    Monitor.Wait(gate, left < TimeSpan.FromMilliseconds(50) ? left : TimeSpan.FromMilliseconds(50));
                }
            }
        }

        internal static Java.Lang.Thread ThreadFor(System.Threading.Thread thread)
        {
            lock (javaThreads)
            {
                if (!javaThreads.TryGetValue(thread, out var t)) javaThreads[thread] = t = new Java.Lang.Thread();
                return t;
            }
        }

        /// <summary>Asynchronous work outside the UI thread (scanner events) that the host waits for.</summary>
        public static void OperationStarted() { lock (gate) pendingOperations++; }
        public static void OperationCompleted() { lock (gate) { pendingOperations--; Monitor.PulseAll(gate); } }
        /// <summary>An exception escaped app code on a worker thread (a crash on Android).</summary>
        public static void Crash(Exception e) { lock (gate) Crashes.Add(e); }

        sealed class UiContext : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object state) { HostHooks.Post(() => d(state)); }
            public override void Send(SendOrPostCallback d, object state)
            {
                if (OnUiThread) { d(state); return; }
                var e = Invoke(() => d(state));
                if (e != null) throw new System.Reflection.TargetInvocationException(e);
            }
            public override SynchronizationContext CreateCopy() { return this; }
            public override void OperationStarted() { HostHooks.OperationStarted(); }
            public override void OperationCompleted() { HostHooks.OperationCompleted(); }
        }

        // ---- activity manager --------------------------------------------------------------------
        sealed class Launch { public Intent Intent; public Activity Caller; public int RequestCode; }
        static readonly List<Launch> pendingLaunches = new List<Launch>();

        public static Activity Top => Stack.Count == 0 ? null : Stack[Stack.Count - 1];

        internal static void StartActivity(Context from, Intent intent, int requestCode)
        {
            var caller = from as Activity;
            if (intent.Component == null)
            {
                // Not one of the app's screens: another app takes it (browser, camera).
                Outside.Add(intent);
                if (intent.Action == Android.Provider.MediaStore.ActionImageCapture && caller != null)
                {
                    cameraCaller = caller; cameraRequest = requestCode; cameraIntent = intent;
                    Post(() => { if (caller.resumed) { caller.resumed = false; caller.CallOnPause(); } });
                }
                return;
            }
            pendingLaunches.Add(new Launch { Intent = intent, Caller = caller, RequestCode = requestCode });
            Post(Settle);
        }

        internal static void Finishing() { Post(Settle); }

        public static bool CameraOpen => cameraCaller != null;

        /// <summary>The camera app saved its picture (or was left with back): the caller gets its result.</summary>
        public static void CameraReturn(bool ok)
        {
            var caller = cameraCaller;
            cameraCaller = null;
            if (caller == null) return;
            caller.pendingResults.Add(Tuple.Create(cameraRequest, ok ? Result.Ok : Result.Canceled, (Intent)null));
            Settle();
        }

        /// <summary>The camera app takes a picture: a real PNG is written to the file the caller asked for
        /// (MediaStore.ExtraOutput) and the caller gets Result.Ok. Returns the file, or null when no camera is open.</summary>
        public static string TakePhoto()
        {
            if (cameraCaller == null) return null;
            object output = null;
            cameraIntent.Extras.TryGetValue(Android.Provider.MediaStore.ExtraOutput, out output);
            var path = (output as Android.Net.Uri)?.LocalPath;
            if (path != null)
            {
                const int w = 640, h = 480;
                var png = BigGustave.PngBuilder.Create(w, h, false);
                for (int y = 0; y < h; y++)
                    for (int x = 0; x < w; x++)
                        png.SetPixel((byte)(x * 255 / w), (byte)(y * 255 / h), 128, x, y);
                System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(path));
                using (var f = System.IO.File.Create(path)) png.Save(f);
            }
            CameraReturn(true);
            return path ?? "";
        }

        // Applies pending launches and finishes, then resumes the top, the way the activity manager orders them.
        static void Settle()
        {
            while (pendingLaunches.Count > 0)
            {
                var l = pendingLaunches[0];
                pendingLaunches.RemoveAt(0);
                var top = Top;
                if (top != null && top.resumed) { top.resumed = false; top.CallOnPause(); }
                var a = (Activity)Activator.CreateInstance(l.Intent.Component);
                a.intent = l.Intent;
                a.resultTo = l.Caller;
                a.requestCode = l.RequestCode;
                Stack.Add(a);
                a.CallOnCreate(null);
            }
            for (int i = Stack.Count - 1; i >= 0; i--)
            {
                var a = Stack[i];
                if (!a.finishing) continue;
                if (a.resumed) { a.resumed = false; a.CallOnPause(); }
                if (!a.stopped) { a.stopped = true; a.CallOnStop(); }
                Stack.Remove(a);
                Dialogs.RemoveAll(d => d.context == a);
                if (Popup != null && Popup.context == a) Popup = null;
                a.CallOnDestroy();
                if (a.resultTo != null && a.requestCode >= 0)
                    a.resultTo.pendingResults.Add(Tuple.Create(a.requestCode, Result.Canceled, (Intent)null));
            }
            var t = Top;
            if (t != null && !t.resumed && cameraCaller != t)
            {
                var results = new List<Tuple<int, Result, Intent>>(t.pendingResults);
                t.pendingResults.Clear();
                foreach (var r in results) t.CallOnActivityResult(r.Item1, r.Item2, r.Item3);
                t.resumed = true; t.stopped = false;
                t.CallOnResume();
                if (t.OptionsMenu == null) Post(t.CreateOptionsMenu);
            }
            foreach (var a in Stack)
                if (a != Top && !a.stopped && !a.resumed) { a.stopped = true; a.CallOnStop(); }
        }
    }
}
