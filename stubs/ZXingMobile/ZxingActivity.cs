// Stand-in of ZXing.Net.Mobile for Android (ZXing.Mobile): the scanning activity. It shows the scanner's
// custom overlay and reads the codes the camera would decode from the keys typed to it (a line a code).
using System.Text;
using Android.App;
using Android.OS;
using Android.Views;

namespace ZXing.Mobile
{
    public class ZxingActivity : Activity
    {
        private readonly StringBuilder typed = new StringBuilder();
        private MobileBarcodeScanner scanner;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            scanner = MobileBarcodeScanner.Scanning;
            if (scanner == null)
            {
                Finish();
                return;
            }
            scanner.Activity = this;
            if (scanner.UseCustomOverlay && scanner.CustomOverlay != null)
            {
                SetContentView(scanner.CustomOverlay);
            }
        }

        public override bool DispatchKeyEvent(KeyEvent e)
        {
            if (e.Action != KeyEventActions.Down || scanner == null)
            {
                return base.DispatchKeyEvent(e);
            }
            if (e.KeyCode == Keycode.Enter)
            {
                var text = typed.ToString();
                typed.Clear();
                if (text.Length > 0)
                {
                    scanner.Found(text);
                }
                return true;
            }
            if (e.UnicodeChar != 0)
            {
                typed.Append((char)e.UnicodeChar);
            }
            return true;
        }

        public override void OnBackPressed()
        {
            scanner?.Cancel();
            base.OnBackPressed();
        }
    }
}
