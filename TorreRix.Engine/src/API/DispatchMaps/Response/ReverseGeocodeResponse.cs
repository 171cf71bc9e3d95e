/*
 * Adds one Address result to the shared status and error fields, and it stays null until assigned.
 */
namespace TorreRix.Engine.API.DispatchMaps.Response
{
    class ReverseGeocodeResponse : GeographyResponse
    {
        Address addressDetails;

        public Address AddressDetails
        {
            get { return addressDetails; }
            set { addressDetails = value; }
        }
    }
}
