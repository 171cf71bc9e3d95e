using Xunit;

namespace TorreRix.Tests
{
    /// <summary>
    /// Jobs 10-13 through the app host and the server stand-in: the sample workflow's "Scan" form (from Transports).
    /// </summary>
    [Collection("App")]
    public class AppJobsScanTests
    {
        private static AppSession OpenScan()
        {
            var app = AppSession.Start();
            app.SignIn();
            app.WaitFor("\"Scan\"", 60);
            app.Tap("Scan");
            app.WaitFor("Camera scan");
            return app;
        }

        // Job 10: a wedge scan of a package's barcode runs the form's OnScan: BarcodeToEntities, FindPackage, ChangePackageState.
        [Fact]
        public void WedgeScanChangesThePackageState()
        {
            using var app = OpenScan();
            app.Key("3760000001001");
            app.WaitFor("Package 1001 scanned");
            Assert.Contains("POST /DispatchMobile/ChangePackageState 200", app.ServerLog);
        }

        // Job 10 by camera: Syscall ReadBarcode opens the scanner activity, whose camera reads the typed code.
        [Fact]
        public void CameraScanChangesThePackageState()
        {
            using var app = OpenScan();
            app.Tap("Camera scan");
            app.WaitFor("ZxingActivity");
            app.Key("3760000001002");
            app.WaitFor("Package 1002 scanned");
            Assert.Contains("POST /DispatchMobile/ChangePackageState 200", app.ServerLog);
        }

        // Job 11: the Photo control of a transaction on the scanned package's transport takes the camera's picture (a file
        // the test makes); the transaction sends it to the server (MissionUploadFile).
        [Fact]
        public void PhotoOfTheScannedTransportIsUploaded()
        {
            string picture = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllBytes(picture, System.Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8z8BQDwAEhQGAhKmMIQAAAABJRU5ErkJggg=="));
            System.Environment.SetEnvironmentVariable("ANDROID_HOST_CAMERA_PICTURE", picture);
            using var app = OpenScan();
            System.Environment.SetEnvironmentVariable("ANDROID_HOST_CAMERA_PICTURE", null);
            app.Key("3760000001001");
            app.WaitFor("Package 1001 scanned");
            app.Tap("button1");
            app.Tap("Proof");
            app.WaitFor("Send proof");
            Assert.Contains("IMAGE_CAPTURE", app.Tap("ImageView"));
            app.Tap("Send proof");
            app.WaitFor("Proof sent");
            Assert.Contains("POST /DispatchMobile/MissionUploadFile 200", app.ServerLog);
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
