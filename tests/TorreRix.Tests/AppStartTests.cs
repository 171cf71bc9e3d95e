#if TORRERIX_APP
using System;
using System.IO;
using System.Threading;
using Android.App;
using TorreRix.AndroidMobile;
using TorreRix.Engine;
using Xunit;

namespace TorreRix.Tests
{
    /// <summary>
    /// The app, started from its MainLauncher activity through the Android host stand-in on a fresh install
    /// (an empty HOME), loads the embedded sample workflow, compiles it and starts the first launch (its permission notice;
    /// the built-in workflow carries no licence code).
    /// </summary>
    [Collection("WorkflowEngine")]
    public class AppStartTests
    {
        [Fact]
        public void FreshInstallShowsTheFirstLaunchScreen()
        {
            string home = Environment.GetEnvironmentVariable("HOME");
            Environment.SetEnvironmentVariable("HOME", Path.Combine(Path.GetTempPath(), "torrerix-start-" + Guid.NewGuid().ToString("N")));
            try
            {
                string appDirectory = Path.GetDirectoryName(typeof(MainActivity).Assembly.Location);
                AndroidHost.RegisterResources(typeof(Resource), Path.Combine(appDirectory, "Resources"));
                AndroidHost.ReadManifest(Path.Combine(appDirectory, "AndroidManifest.xml"));
                AndroidHost.Launch(AndroidHost.FindMainLauncher(typeof(MainActivity).Assembly));

                // The workflow starts on a background task; the first launch's notice comes when it is compiled.
                string screen = string.Empty;
                for (int i = 0; i < 300 && !screen.Contains("PermissionDisclosure"); i++)
                {
                    Thread.Sleep(200);
                    AndroidHost.WaitForIdle();
                    screen = AndroidHost.DescribeScreen();
                }
                Assert.Contains("TextView \"TorreRixSample\"", screen);
                Assert.Contains("Permission.Android.PermissionDisclosure", screen);
            }
            finally
            {
                WorkflowManager.Destroy();
                Environment.SetEnvironmentVariable("HOME", home);
            }
        }
    }
}
#endif
