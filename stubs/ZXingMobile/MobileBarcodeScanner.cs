// Stand-in of ZXing.Net.Mobile for Android (ZXing.Mobile): the scanner the app calls. Scanning starts the
// ZxingActivity, which shows the app's custom overlay; the camera is a device, so the codes it "sees" are
// typed on the host's keyboard (one code a line, as a keyboard-wedge scanner types them).
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Views;

namespace ZXing.Mobile
{
    public class MobileBarcodeScanner
    {
        private static readonly object padlock = new object();
        private static MobileBarcodeScanner scanning;
        private TaskCompletionSource<Result> single;
        private Action<Result> continuous;
        internal ZxingActivity Activity;

        public static void Initialize(Application application)
        {
        }

        public static void Uninitialize(Application application)
        {
            lock (padlock)
            {
                scanning?.Cancel();
            }
        }

        public bool UseCustomOverlay { get; set; }

        public View CustomOverlay { get; set; }

        /// <summary>
        /// The torch of the camera.
        /// </summary>
        internal bool IsTorchOn { get; private set; }

        public void Torch(bool on)
        {
            IsTorchOn = on;
        }

        /// <summary>
        /// Scans one code; the result is null when the scan is cancelled.
        /// </summary>
        public Task<Result> Scan()
        {
            single = new TaskCompletionSource<Result>(TaskCreationOptions.RunContinuationsAsynchronously);
            Start();
            return single.Task;
        }

        /// <summary>
        /// Hands every code scanned to the handler until the scan is cancelled.
        /// </summary>
        public void ScanContinuously(Action<Result> scanHandler)
        {
            continuous = scanHandler;
            Start();
        }

        public void Cancel()
        {
            ZxingActivity activity;
            lock (padlock)
            {
                if (scanning == this)
                {
                    scanning = null;
                }
                activity = Activity;
                Activity = null;
                continuous = null;
            }
            single?.TrySetResult(null);
            activity?.Finish();
        }

        private void Start()
        {
            lock (padlock)
            {
                scanning = this;
            }
            var context = Application.Context;
            context.StartActivity(new Intent(context, typeof(ZxingActivity)));
        }

        internal static MobileBarcodeScanner Scanning
        {
            get
            {
                lock (padlock)
                {
                    return scanning;
                }
            }
        }

        internal void Found(string text)
        {
            var result = new Result(text, null, null, BarcodeFormat.All_1D);
            if (single != null)
            {
                single.TrySetResult(result);
                return;
            }
            continuous?.Invoke(result);
        }
    }
}
