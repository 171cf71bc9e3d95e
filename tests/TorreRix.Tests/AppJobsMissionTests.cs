using Xunit;

namespace TorreRix.Tests
{
    /// <summary>
    /// CreateMission from the start: the sample's "New transport" form runs BeginTransaction CreerMission,
    /// NewTransportEntity and CreateMission; the stand-in keeps the transport, and the refreshed list shows it.
    /// </summary>
    [Collection("App")]
    public class AppJobsMissionTests
    {
        [Fact]
        public void ADriverCreatesATransportThatTheListThenShows()
        {
            using var app = AppSession.Start();
            app.SignIn();
            app.WaitFor("New transport");
            app.Tap("New transport");
            app.WaitFor("(Pickup)");
            app.Type("(Pickup)", "Mill Farm");
            app.Type("(PickupStreet)", "Rue Haute");
            app.Type("(PickupCity)", "Lyon");
            app.Type("(Delivery)", "Shop Ten");
            app.Type("(DeliveryStreet)", "Rue Basse");
            app.Type("(DeliveryCity)", "Dijon");
            app.Tap("Create");
            app.WaitFor("Refresh");
            Assert.DoesNotContain("Mill Farm", app.Screen);
            app.Tap("Refresh");
            string screen = app.WaitFor("Mill Farm");
            Assert.Contains("Rue Haute (Lyon) ➪ Rue Basse (Dijon)", screen);
            Assert.Contains("POST /DispatchMobile/CreateMission 200", app.ServerLog);
        }
    }
}
