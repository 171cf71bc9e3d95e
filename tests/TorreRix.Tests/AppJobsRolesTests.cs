using System;
using System.IO;
using Xunit;

namespace TorreRix.Tests
{
    /// <summary>
    /// From the start, on the sample's "Other roles" form: one action of each other role against the
    /// server stand-in (DispatchWeb points of interest, DispatchUser plannings, DispatchOrderer reservations,
    /// DispatchQuai dock scan), and the dock scan of a barcode no transport carries.
    /// </summary>
    [Collection("App")]
    public class AppJobsRolesTests
    {
        [Fact]
        public void EachRoleAnswersOnTheRolesForm()
        {
            using var app = AppSession.Start();
            app.SignIn();
            app.WaitFor("Roles");
            app.Tap("Roles");
            string screen = app.WaitFor("Dock 5001");
            Assert.Contains("Bakery depots", screen);
            Assert.DoesNotContain("Cafe terraces", screen);
            Assert.Contains("Deliveries Paris 11", screen);
            Assert.DoesNotContain("Old planning", screen);
            Assert.Contains("RES-1", screen);
            Assert.DoesNotContain("RES-2", screen);
            Assert.Contains("POST /DispatchScan/Scan 200", app.ServerLog);
        }

        [Fact]
        public void ADockScanThatMatchesNoTransportIsRefused()
        {
            string root = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "TorreRix.sln")))
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            string seed = Path.Combine(Path.GetTempPath(), "torrerix-roles-seed-" + Guid.NewGuid().ToString("N") + ".json");
            File.WriteAllText(seed, File.ReadAllText(Path.Combine(root, "stubs", "DispatchServer", "seed.json")).Replace("\"3760000001001\"", "\"3760000009999\""));
            using var app = AppSession.Start("--seed " + seed);
            app.SignIn();
            app.WaitFor("Roles");
            app.Tap("Roles");
            app.WaitFor("Mission introuvable");
            Assert.Contains("> vibrate: 500", app.Output);
        }
    }
}
