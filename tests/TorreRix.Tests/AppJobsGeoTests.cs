using Xunit;

namespace TorreRix.Tests
{
    /// <summary>
    /// From the start, on the sample's "Location" form: the GPS started, fixes typed to the host's GPS pushed
    /// to the geolocation server and picked on the map (reverse geocoding); an address looked up on the map server and
    /// a navigation to a transport's delivery point handed to the navigation app.
    /// </summary>
    [Collection("App")]
    public class AppJobsGeoTests
    {
        [Fact]
        public void GpsFixesArePushedAndPickedOnTheMap()
        {
            using var app = AppSession.Start();
            app.SignIn();
            app.WaitFor("Location");
            app.Tap("Location");
            app.WaitFor("Start GPS");
            app.Tap("Start GPS");
            app.WaitUntil(_ => app.ServerLog.Contains("geodevice/register 200"));
            Assert.DoesNotContain("position/put", app.ServerLog);
            app.WaitUntil(_ => app.Send("gps 48.8608 2.3741 10") != null && app.ServerLog.Contains("POST /DispatchGeoloc/dispatchlegacygeolocation/geodevice/position/put 200"));
            app.Tap("Map");
            app.WaitFor("#Control");
            app.Send("hold 1001"); // the picker's map: the second map container of this app run (MapFragmentContainer ids)
            app.WaitFor("#TextViewMap \" 40 Boulevard Voltaire 75011 Paris FR\"");
            Assert.Contains("POST /DrarenoMaps/ReverseGeocode 200", app.ServerLog);
            app.Back();
            app.WaitFor("Start GPS");
            app.Back();
            app.WaitFor("#mission_number \"5001\"");
        }

        [Fact]
        public void AddressIsFoundAndNavigationStarts()
        {
            using var app = AppSession.Start();
            app.SignIn();
            app.WaitFor("Location");
            app.Tap("Location");
            app.WaitFor("(Address)");
            app.Type("(Address)", "40 boulevard volt");
            app.WaitFor("40 Boulevard Voltaire, 75011 Paris, FR");
            app.Tap("40 Boulevard Voltaire, 75011 Paris, FR");
            app.Tap("Check address");
            app.WaitFor("40 Boulevard Voltaire 75011 Paris (48.8609, 2.3742)");
            app.Tap("button1");
            app.Tap("Navigation");
            app.WaitFor("5002");
            app.Tap("5002");
            app.WaitUntil(_ => app.Output.Contains("google.navigation:q=48.8609,2.3742"));
        }

        [Fact]
        public void AnAddressThatMatchesNothingIsRefused()
        {
            using var app = AppSession.Start();
            app.SignIn();
            app.WaitFor("Location");
            app.Tap("Location");
            app.WaitFor("(Address)");
            app.Type("(Address)", "99 nowhere street");
            app.Tap("Check address");
            app.WaitFor("No such address.");
            app.Tap("button1");
            Assert.DoesNotContain("/ dialog", app.Screen);
        }
    }
}
