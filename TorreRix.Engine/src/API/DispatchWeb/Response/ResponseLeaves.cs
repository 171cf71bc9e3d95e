namespace TorreRix.Engine.API.DispatchWeb.Response
{
    /// <summary>
    /// One computed price of ComparePricesResponse.ServiceList.
    /// </summary>
    public class ServicePrice
    {
    }

    /// <summary>
    /// Tracking page configuration of an ordering party.
    /// </summary>
    public class TrackyOrdererConfiguration
    {
    }
}
