/*
 * Describes a search area as a decimal longitude, latitude and distance in kilometres, with a time
 * window and a list of vehicle type codes.
 */
using TorreRix.Engine.Core.Types;
using TorreRix.Engine.Core.Types.DispatchMobile;
using System;
using System.Collections.Generic;

namespace TorreRix.Engine.API.DispatchMobile.Request
{
    public class GetOffersAndAvailabilitiesPlanningRequest : RequestTypeBase
    {
        public Decimal Longitude { get; set; }
        public Decimal Latitude { get; set; }
        public Decimal DistanceInKm { get; set; }
        /// <summary>
        /// Both window bounds are DateTime.MinValue when not set.
        /// </summary>
        public DateTime FromUtc { get; set; }
        public DateTime ToUtc { get; set; }
        public List<string> VehiculeTypeCodes { get; set; }
    }
}
