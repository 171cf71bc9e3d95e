/*
 * Describes one offer by its id, a vehicle type code and a UTC start and end time.
 */
using System;

namespace TorreRix.Engine.API.DispatchMobile
{
    public class Offer
    {
        public string Id { get; set; }
        public DateTime FromUtc { get; set; }
        public DateTime ToUtc { get; set; }
        public string VehiculeTypeCode { get; set; }
    }
}
