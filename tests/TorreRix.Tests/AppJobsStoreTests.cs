// Rounds, store updates and device events as a user runs them (README, Start): form "Rounds and store" of the sample workflow, the link and the
// device events, through the host and the server stand-ins.
#if TORRERIX_APP
using System;
using System.IO;
using Xunit;

namespace TorreRix.Tests
{
    [Collection("App")]
    public class AppJobsStoreTests
    {
        private static AppSession SignedInOnStoreForm(string serverArguments = "")
        {
            var app = AppSession.Start(serverArguments);
            app.SignIn();
            app.WaitFor("Rounds and store");
            app.Tap("Rounds and store");
            app.WaitFor("Create round");
            return app;
        }

        [Fact]
        public void RoundAndLinehaulAreCreatedOnTheServer()
        {
            using var app = SignedInOnStoreForm();
            Assert.Contains("Round n° : NORTH-AM", app.Screen);
            app.Tap("Create round");
            Assert.Matches("Round [1-9][0-9]* created", app.WaitFor("created"));
            app.Tap("button1");
            app.Tap("Create linehaul");
            Assert.Matches("Linehaul [1-9][0-9]* created", app.WaitFor("Linehaul "));
            Assert.Contains("POST /DispatchMobile/CreateRound 200", app.ServerLog);
            Assert.Contains("POST /DispatchMobile/CreateLinehaul 200", app.ServerLog);
        }

        [Fact]
        public void NewerWorkflowInTheStoreIsLoadedAndAppUpdateOffered()
        {
            string store = Path.Combine(Path.GetTempPath(), "torrerix-store-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(store, "2"));
            try
            {
                using var app = SignedInOnStoreForm("--store " + store);
                app.Tap("Application update");
                app.WaitFor("An application update is available");
                app.Tap("button1");
                // The store's revision of the customer's workflow, with its licence code as on the provisioned device.
                string root = AppContext.BaseDirectory;
                while (!File.Exists(Path.Combine(root, "TorreRix.sln")))
                    root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
                File.WriteAllText(Path.Combine(store, "2", "Workflow.xml"), File.ReadAllText(Path.Combine(root, "TorreRix.AndroidMobile", "Assets", "Workflow.xml")).Replace("IdRevision=\"1\"", "IdRevision=\"2\"")
                    .Replace("<Options ", "<Options CodeLicence=\"TRXDEMO\" "));
                app.Tap("Workflow update");
                app.WaitFor("Workflow checked", 60);
                app.Tap("button1");
                app.WaitFor("v 1.0/2");
                Assert.Contains("GET /DispatchStore/Workflows/2/Workflow.xml 200", app.ServerLog);
            }
            finally
            {
                Directory.Delete(store, true);
            }
        }

        [Fact]
        public void NoNewerWorkflowReplacesNothing()
        {
            using var app = SignedInOnStoreForm();
            app.Tap("Workflow update");
            app.WaitFor("Workflow checked");
            Assert.Contains("POST /DispatchStore/CheckWorkflowUpdate 200", app.ServerLog);
            Assert.DoesNotContain("GET /DispatchStore/Workflows", app.ServerLog);
        }

        [Fact]
        public void SoundSpeechAndVibrationReachTheDevice()
        {
            using var app = SignedInOnStoreForm();
            app.Tap("Beep");
            app.Tap("Speak");
            app.Tap("Vibrate");
            Assert.Contains("> sound: ", app.Output);
            Assert.Contains("> speak: Next stop: Cafe du Parc", app.Output);
            Assert.Contains("> vibrate: 300", app.Output);
        }

        [Fact]
        public void LinkCradleAndScheduledLaunchRunTheirFunctions()
        {
            using var app = AppSession.Start(hostArguments: "--url http://dispatch.example/token-2037945078TRXDEMO/tok123/driver");
            app.WaitUntil(s => app.Output.Contains("> speak: Signed in by link"));
            app.Send("broadcast android.hardware.usb.action.USB_STATE connected=true");
            app.WaitFor("Cradle connected");
            app.Send("alarm");
            Assert.Contains("Notification { channel=Reminder title=TorreRixSample text=Time to start the round }", app.Output);
        }
    }
}
#endif
