using Xunit;

namespace TorreRix.Tests
{
    /// <summary>
    /// Through the host: the sample workflow's "Form demo" (generic controls bound to context values, generic actions).
    /// </summary>
    [Collection("App")]
    public class AppJobsFormsTests
    {
        private static AppSession OpenFormDemo()
        {
            var app = AppSession.Start();
            app.SignIn();
            app.WaitFor("Form demo");
            app.Tap("Form demo");
            app.WaitFor("Echo");
            return app;
        }

        [Fact]
        public void TypedValues_ReachTheFunction_TheBranchAndTheServer()
        {
            using var app = OpenFormDemo();
            app.Type("(Name)", "Alice");
            app.Type("1", "42");
            app.Tap("[ ] Truck");
            app.Tap("South");
            app.Tap("Check");
            Assert.Contains("Hello Alice: 42 x a truck (a big load), normal, south", app.WaitFor("Hello"));
            app.Tap("button1");
            Assert.Contains("Last name: Alice", app.WaitFor("Last name: Alice"));

            app.Tap("Echo");
            Assert.Contains("Server answered 200 OK: \"Alice\"", app.WaitFor("Server answered"));
            Assert.Contains("POST /FormDemo/Echo 200", app.ServerLog);
            app.Tap("button1");
            app.Back();
            app.WaitFor("#mission_number \"5001\"");
        }

        [Fact]
        public void NumericTextBox_RefusesText_AndTheFormAsksForTheNumber()
        {
            using var app = OpenFormDemo();
            app.Type("(Name)", "Alice");
            app.Type("1", "abc");
            app.Tap("South");
            app.Tap("Check");
            Assert.Contains("Please fill the \"VariableGlobale2\" field.", app.WaitFor("/ dialog"));
            Assert.DoesNotContain("Hello", app.Screen);
        }

        [Fact]
        public void BottomToolBarCancel_ShowsItsIcon_AndRunsActionAnnuler()
        {
            using var app = OpenFormDemo();
            app.WaitFor("ImageView #imageCancel");
            app.Tap("imageCancel");
            Assert.DoesNotContain("customNavigationBar", app.WaitFor("5001"));
        }
    }
}
