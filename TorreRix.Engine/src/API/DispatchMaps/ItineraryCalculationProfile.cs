/*
 * Routing options for an itinerary: avoid and favour flags, an optimisation goal, vehicle data,
 * excluded countries and optional start and destination times.
 */
using System.Collections.Generic;

namespace TorreRix.Engine.API.DispatchMaps
{
    class ItineraryCalculationProfile
    {
        public enum CalculationType
        {
            OptimizeForTime = 0,
            OptimizeForDistance = 1,
        }

        public bool AdvancedEcoTaxeInformation { get; set; }

        public bool AvoidEcoTaxedRoad { get; set; }

        public bool AvoidFerries { get; set; }

        public bool AvoidLowEmissionZones { get; set; }

        public bool AvoidTollRoad { get; set; }

        public bool AvoidUrbanAreas { get; set; }

        /// <summary>
        /// When unset this is OptimizeForTime, the enum's zero value.
        /// </summary>
        public TorreRix.Engine.API.DispatchMaps.ItineraryCalculationProfile.CalculationType CalculationTypeWanted { get; set; }

        public string DispatchVehicleTypeCode { get; set; }

        /// <summary>
        /// Null until assigned, which is not the same as an empty list.
        /// </summary>
        public System.Collections.Generic.List<string> ExcludedCountries { get; set; }

        public bool FavourHighways { get; set; }

        /// <summary>
        /// Nullable, so null means no time was given rather than DateTime.MinValue.
        /// </summary>
        public System.Nullable<System.DateTime> RoutingDestTime { get; set; }

        public System.Nullable<System.DateTime> RoutingStartTime { get; set; }

        /// <summary>
        /// Has three states: null leaves the choice unset, which differs from an explicit false.
        /// </summary>
        public System.Nullable<bool> UseTruckAttributes { get; set; }

        public TorreRix.Engine.API.DispatchMaps.VehicleOption VehicleOption { get; set; }
    }
}
