/*
 * Holds the inputs of a query for offers and availabilities around a decimal longitude and
 * latitude, within a radius and a UTC window.
 */
using System;
using System.Collections.Generic;

namespace TorreRix.Engine.API.DispatchMobile.Request
{
    public class GetOffersAndAvailabilitiesRequest : RequestTypeBase
    {
        public decimal Longitude { get; set; }
        public decimal Latitude { get; set; }
        public decimal DistanceInKm { get; set; }
        /// <summary>
        /// These two flags are independent, so either, both or neither may be set.
        /// </summary>
        public bool LoadOffers { get; set; }
        public bool LoadAvailabilities { get; set; }
        public DateTime FromUtc { get; set; }
        public DateTime ToUtc { get; set; }
        public List<string> VehiculeTypeCodes { get; set; }
    }
}
