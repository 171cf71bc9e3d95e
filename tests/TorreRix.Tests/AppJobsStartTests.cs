using System;
using System.Diagnostics;
using System.Threading;
using Xunit;

namespace TorreRix.Tests
{
    /// <summary>
    /// Sign-in, first launch, transports and state changes as a user runs them: README, Start.
    /// </summary>
    [Collection("App")]
    public class AppJobsStartTests
    {
        [Fact]
        public void SignInRefusesAWrongPasswordThenShowsTheTransports()
        {
            using var app = AppSession.Start();
            Assert.Contains("Wrong login or password.", app.SignIn("driver", "wrong"));
            app.Tap("button1");
            app.SignIn();
            Assert.Contains("#mission_number \"5002\"", app.WaitFor("#mission_number \"5001\""));
        }

        [Fact]
        public void SignInWithoutTheServerShowsTheHostError()
        {
            // The server stand-in listens elsewhere: nothing answers at the workflow's address.
            using var app = AppSession.Start("--urls http://127.0.0.1:5081");
            Assert.Contains("exp_err_host", app.SignIn());
        }

        [Fact]
        public void FirstLaunchEndsAtTheStoreRefusal()
        {
            // A fresh install: the built-in workflow carries no licence code (Options CodeLicence).
            using var app = AppSession.Start(fresh: true, waitFor: "PermissionDisclosure");
            app.Tap("button1");
            app.WaitFor("#licenceCodeEditText");
            app.Type("licenceCodeEditText", "TRXDEMO");
            app.Type("loginEditText", "driver");
            app.Type("passwordEditText", "driver123");
            app.Tap("createAccountButton");
            Assert.Contains("The store refuses the licence 'TRXDEMO'.", app.WaitFor("/ dialog"));
            Assert.Contains("POST /DispatchStore/GetWorkflowInformations 200", app.ServerLog);
        }

        [Fact]
        public void TransportDetailShowsItsPointsAndPackages()
        {
            using var app = AppSession.Start();
            app.SignIn();
            app.WaitFor("#mission_number \"5001\"");
            app.Tap("5001");
            string screen = app.WaitFor("\"5001 Bakery Lenoir\"");
            Assert.Contains("\"12 Rue des Lilas\"", screen);
            Assert.Contains("\"3 Avenue du Parc\"", screen);
            Assert.Contains("\"1 x BOX 3760000001002\"", screen);
        }

        [Fact]
        public void PickUpReachesTheServerAndRefreshShowsIt()
        {
            using var app = AppSession.Start();
            app.SignIn();
            app.WaitFor("#mission_number \"5001\"");
            app.Tap("5001");
            app.WaitFor("\"Pick up\"");
            app.Tap("Pick up");
            var clock = Stopwatch.StartNew();
            while (!app.ServerLog.Contains("POST /DispatchMobile/MissionSetAction 200") && clock.Elapsed.TotalSeconds < 30)
                Thread.Sleep(300);
            Assert.Contains("POST /DispatchMobile/MissionSetAction 200", app.ServerLog);
            app.Tap("Back");
            app.WaitFor("#mission_number \"5003\"");
            app.Tap("Refresh");
            // Picked up, 5001 shows its delivery point alone and the delivery state.
            Assert.Matches("\"3 Avenue du Parc \\(Paris\\)\"\\s+TextView #mission_state \"DeliveryValue\"", app.WaitFor("#address \"3 Avenue du Parc (Paris)\""));
        }
    }
}
