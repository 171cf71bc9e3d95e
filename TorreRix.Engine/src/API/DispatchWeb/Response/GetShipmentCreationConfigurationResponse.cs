/*
 * Response wrapping one ShipmentCreationConfiguration, plus the Errors and Status from
 * ResponseType.
 */
namespace TorreRix.Engine.API.DispatchWeb.Response
{
    class GetShipmentCreationConfigurationResponse : ResponseType
    {
        public ShipmentCreationConfiguration Configuration { get; set; }
    }
}
