using Xunit;

namespace TorreRix.Tests
{
    /// <summary>
    /// Through the app host and the server stand-in: the sample workflow's "Scan" form (from Transports).
    /// </summary>
    [Collection("App")]
    public class AppJobsScanTests
    {
        // The app with the camera's picture (a file the test makes) given to the host, or the page in the scanner's feeder.
        private static AppSession OpenScan(string picture = null, string device = "ANDROID_HOST_CAMERA_PICTURE")
        {
            System.Environment.SetEnvironmentVariable(device, picture);
            var app = AppSession.Start();
            System.Environment.SetEnvironmentVariable(device, null);
            app.SignIn();
            app.WaitFor("\"Scan\"", 60);
            app.Tap("Scan");
            app.WaitFor("Camera scan");
            return app;
        }

        // The server got that request (the transaction's operations are sent in the background).
        private static void ServerGot(AppSession app, string request)
        {
            for (int i = 0; i < 50 && !app.ServerLog.Contains(request); i++)
                System.Threading.Thread.Sleep(200);
            Assert.Contains(request, app.ServerLog);
        }

        // A wedge scan of a package's barcode runs the form's OnScan: BarcodeToEntities, FindPackage, ChangePackageState.
        [Fact]
        public void WedgeScanChangesThePackageState()
        {
            using var app = OpenScan();
            app.Key("3760000001001");
            app.WaitFor("Package 1001 scanned");
            ServerGot(app, "POST /DispatchMobile/ChangePackageState 200");
        }

        // By camera: Syscall ReadBarcode opens the scanner activity, whose camera reads the typed code.
        [Fact]
        public void CameraScanChangesThePackageState()
        {
            using var app = OpenScan();
            app.Tap("Camera scan");
            app.WaitFor("ZxingActivity");
            app.Key("3760000001002");
            app.WaitFor("Package 1002 scanned");
            ServerGot(app, "POST /DispatchMobile/ChangePackageState 200");
        }

        // On the scanned package's transport, a Photo (the camera's picture, a file the test makes), a Signature (a touch
        // on the pad) and a FileUpload (the file picker's file), each in its transaction, are uploaded (MissionUploadFile).
        [Fact]
        public void PhotoSignatureAndFileOfTheScannedTransportAreUploaded()
        {
            string picture = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllBytes(picture, System.Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8z8BQDwAEhQGAhKmMIQAAAABJRU5ErkJggg=="));
            System.Environment.SetEnvironmentVariable("ANDROID_HOST_PICKED_FILE", picture);
            using var app = OpenScan(picture);
            System.Environment.SetEnvironmentVariable("ANDROID_HOST_PICKED_FILE", null);
            app.Key("3760000001001");
            app.WaitFor("Package 1001 scanned");
            app.Tap("button1");
            app.Tap("Proof");
            app.WaitFor("Send proof");
            app.Back(); // cancels its transaction: nothing is uploaded
            app.WaitFor("Remote scan");
            foreach (var (form, control, send) in new[] { ("Proof", "ImageView", "Send proof"), ("Sign", "SignatureView", "Send signature"), ("File", "ImageView", "Send file") })
            {
                app.Tap(form);
                app.WaitFor(send);
                Assert.Contains(control == "SignatureView" ? "touched" : "startActivityForResult", control == "SignatureView" ? app.Send("touch SignatureView 300 150") : app.Tap(control));
                app.Tap(send);
                app.WaitFor("Proof sent");
                app.Tap("button1");
                app.WaitFor("Remote scan");
            }
            for (int i = 0; i < 50 && app.ServerLog.Split("POST /DispatchMobile/MissionUploadFile 200").Length < 4; i++)
                System.Threading.Thread.Sleep(200);
            Assert.Equal(4, app.ServerLog.Split("POST /DispatchMobile/MissionUploadFile 200").Length);
        }

        // A Photo in document mode opens PhotoDocumentFragment; the camera previews a page on a dark table (a picture
        // the test draws), a tap takes it, the document scanner finds its corners, a touch on the confirm band crops it; the transaction uploads it.
        [Fact]
        public void ScannedDocumentIsUploaded()
        {
            var page = Android.Graphics.Bitmap.CreateBitmap(500, 400, Android.Graphics.Bitmap.Config.Argb8888);
            for (int y = 0; y < 400; y++)
                for (int x = 0; x < 500; x++)
                    page.SetPixel(x, y, x > 100 && x < 400 && y > 80 && y < 320 ? unchecked((int)0xFFEBEBE6) : unchecked((int)0xFF322D28));
            string picture = System.IO.Path.GetTempFileName() + ".png";
            using (var file = System.IO.File.Create(picture))
                page.Compress(Android.Graphics.Bitmap.CompressFormat.Png, 100, file);
            using var app = OpenScan(picture);
            app.Key("3760000001003");
            app.WaitFor("Package 1003 scanned");
            app.Tap("button1");
            app.Tap("Document");
            app.WaitFor("Send document");
            app.Tap("ImageView");
            app.WaitFor("TextureView");
            System.Threading.Thread.Sleep(3000);
            app.Tap("DocumentOverlayView");
            System.Threading.Thread.Sleep(3000);
            Assert.Contains("touched", app.Send("touch DocumentOverlayView 540 1850"));
            app.WaitUntil(s => !s.Contains("TextureView"));
            System.Threading.Thread.Sleep(2000);
            app.Tap("Send document");
            app.WaitFor("Proof sent");
            ServerGot(app, "POST /DispatchMobile/MissionUploadFile 200");
        }

        // Syscall RemoteScanDocument -> RendatixScanJobController -> Com.Rendatix.Sdk -> the scanner stand-in scans the page in its
        // feeder (a file the test makes); OnDocumentScanned puts the page file in the transaction, which uploads it.
        [Fact]
        public void RemoteScannedDocumentIsUploaded()
        {
            string page = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllBytes(page, System.Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8z8BQDwAEhQGAhKmMIQAAAABJRU5ErkJggg=="));
            using var app = OpenScan(page, "ANDROID_HOST_SCANNER_PAGE");
            app.Key("3760000001001");
            app.WaitFor("Package 1001 scanned");
            app.Tap("button1");
            Assert.Contains("> scanner: scan", app.Tap("Remote scan"));
            app.WaitFor("Document sent");
            ServerGot(app, "POST /DispatchMobile/MissionUploadFile 200");
        }

        // Rule: a barcode of no package of the driver's transports takes FindPackage's not-found way; no state is sent.
        [Fact]
        public void UnknownBarcodeChangesNoPackage()
        {
            using var app = OpenScan();
            app.Key("999999");
            app.WaitFor("No package 999999");
            Assert.DoesNotContain("ChangePackageState", app.ServerLog);
        }
    }
}
