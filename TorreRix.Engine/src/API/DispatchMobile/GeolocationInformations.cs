/*
 * Plain data holder pairing a geolocation token string with a list of GeolocationServer entries,
 * read and written without checks.
 */
using System.Collections.Generic;

namespace TorreRix.Engine.API.DispatchMobile
{
    public class GeolocationInformations
    {
        private string geolocationToken;
        private List<GeolocationServer> geolocationServers;

        public string GeolocationToken { get => geolocationToken; set => geolocationToken = value; }

        /// <summary>
        /// The setter stores the list reference, so later changes to that list by the caller show
        /// here.
        /// </summary>
        public List<GeolocationServer> GeolocationServers { get => geolocationServers; set => geolocationServers = value; }
    }
}
