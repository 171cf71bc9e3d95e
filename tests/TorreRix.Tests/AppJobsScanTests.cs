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
