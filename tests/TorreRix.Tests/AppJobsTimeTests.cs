using System.Threading;
using Xunit;

namespace TorreRix.Tests
{
    /// <summary>
    /// From the start: the sample's "Working time" form (a working-time event and an absence
    /// declared to the server) and its "Messages" form (a message sent; the dispatch message the server
    /// holds, found by Alerting, downloaded and shown; the transport alert notified).
    /// </summary>
    [Collection("App")]
    public class AppJobsTimeTests
    {
        private static AppSession OpenWorkingTime()
        {
            var app = AppSession.Start();
            app.SignIn();
            app.WaitFor("Working time");
            app.Tap("Working time");
            app.WaitFor("Start work");
            return app;
        }

        [Fact]
        public void WorkingTimeAndAbsenceAreDeclared()
        {
            using var app = OpenWorkingTime();
            app.Tap("Start work");
            app.WaitFor("#txtDeclaration");
            app.Tap("Absence");
            app.WaitFor("Sick leave");
            app.Back();
            app.WaitFor("Start work");
            app.Tap("Absence");
            app.WaitFor("Sick leave");
            app.Tap("Sick leave");
            app.Tap("Declare");
            app.WaitFor("Start work");
            for (int i = 0; i < 40 && !app.ServerLog.Contains("POST /DispatchMobile/SetAbsence 200"); i++)
                Thread.Sleep(500);
            Assert.Contains("POST /DispatchMobile/SetWorkingTimesDeclaration 200", app.ServerLog);
            Assert.Contains("POST /DispatchMobile/SetAbsence 200", app.ServerLog);
        }

        [Fact]
        public void MessageIsSentAndDispatchMessageAlerted()
        {
            using var app = OpenWorkingTime();
            app.Tap("Messages");
            app.WaitFor("(Message)");
            app.Tap("Check");
            app.WaitFor("#tvContactname \"Dispatch desk\"");
            Assert.Contains("> notify:", app.Output);
            app.Tap("Dispatch desk");
            app.WaitFor("#lMessageLabel \"Call the depot before noon\"");
            app.Tap("Back");
            app.WaitFor("Dispatch desk");
            app.Tap("Back");
            app.WaitFor("(Message)");
            app.Type("(Message)", "Hello dispatch");
            app.Tap("Send");
            app.WaitFor("Alex Martin");
            Assert.Contains("POST /DispatchMobile/SendMessage 200", app.ServerLog);
        }

        [Fact]
        public void EmptyMessageIsNotSent()
        {
            using var app = OpenWorkingTime();
            app.Tap("Messages");
            app.WaitFor("(Message)");
            app.Tap("Send");
            Assert.Contains("'Message'", app.WaitFor("/ dialog"));
            Assert.DoesNotContain("/SendMessage", app.ServerLog);
        }
    }
}
