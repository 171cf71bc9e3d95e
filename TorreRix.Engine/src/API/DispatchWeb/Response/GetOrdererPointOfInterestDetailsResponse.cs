/*
 * Response wrapping a single PointOfInterestDetails object, plus inherited Errors and Status.
 */
namespace TorreRix.Engine.API.DispatchWeb.Response
{
    class GetOrdererPointOfInterestDetailsResponse : ResponseType
    {
        public PointOfInterestDetails PointOfInterestDetails { get; set; }
    }
}
