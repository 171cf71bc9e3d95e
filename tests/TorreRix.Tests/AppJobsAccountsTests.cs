using Xunit;

namespace TorreRix.Tests
{
    /// <summary>
    /// From the start: the hidden menu (a long press on the sign-in logo, the account screen in its hidden-menu
    /// mode, behind the sample workflow's menu password 4321) and the log upload (the sample's "Send logs" button).
    /// </summary>
    [Collection("App")]
    public class AppJobsAccountsTests
    {
        [Fact]
        public void HiddenMenuSavesTheDefaultCredentials()
        {
            using var app = AppSession.Start();
            app.Send("hold imgicon");
            app.WaitFor("EditText \"\"");
            app.Type("EditText", "4321");
            app.Tap("button1");
            Assert.Contains("#licenceCodeEditText \"TRXDEMO\"", app.WaitFor("#loginEditText"));
            app.Type("loginEditText", "driver");
            app.Type("passwordEditText", "driver123");
            app.Back();
            app.WaitFor("#userEditText \"driver\"", 60);
            app.Tap("authButton");
            app.WaitFor("5001", 60);
        }

        [Fact]
        public void SendLogsUploadsTheLogs()
        {
            using var app = AppSession.Start();
            app.SignIn();
            app.WaitFor("Send logs");
            app.Tap("Send logs");
            app.WaitFor("Logs sent");
            Assert.Contains("POST /DispatchStore/SendLogs 200", app.ServerLog);
        }

        [Fact]
        public void HiddenMenuRefusesAWrongPassword()
        {
            using var app = AppSession.Start();
            app.Send("hold imgicon");
            app.WaitFor("EditText \"\"");
            app.Type("EditText", "1111");
            app.Tap("button1");
            Assert.DoesNotContain("#licenceCodeEditText", app.WaitFor("-2038065351"));
        }
    }
}
