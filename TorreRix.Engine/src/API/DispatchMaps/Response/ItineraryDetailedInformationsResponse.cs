/*
 * Carries the results of an itinerary calculation on top of the shared status and error fields:
 * overall totals, int lists of distances and durations, two Coordinates lists, segment and toll
 * details, and a per-country breakdown. Every member is a plain get/set property, so nothing
 * checks that lists line up or that totals match their parts. Whatever fills the object is
 * responsible for that, and reference-type members stay null until assigned.
 */
using TorreRix.Engine.API.DispatchMaps;
using System.Collections.Generic;

namespace TorreRix.Engine.API.DispatchMaps.Response
{
    class ItineraryDetailedInformationsResponse : GeographyResponse
    {
        /// <summary>
        /// Totals for one country code, where distance and toll cost are doubles while duration is
        /// an int.
        /// </summary>
        public class InformationPerCountry
        {
            private string countryCode;
            private double totalDistance;
            private int totalDuration;
            private double totalTollCost;

            public string CountryCode
            {
                get { return countryCode; }
                set { countryCode = value; }
            }

            public double TotalDistance
            {
                get { return totalDistance; }
                set { totalDistance = value; }
            }

            public int TotalDuration
            {
                get { return totalDuration; }
                set { totalDuration = value; }
            }

            public double TotalTollCost
            {
                get { return totalTollCost; }
                set { totalTollCost = value; }
            }
        }

        private double distanceEcoTaxe;
        /// <summary>
        /// Distances and Durations are separate lists with no link enforced between them, so any
        /// pairing by index depends on the code that fills them.
        /// </summary>
        private List<int> distances;
        private List<int> durations;
        /// <summary>
        /// A double here, whereas TollInfo.EcoTaxe is a bool flag on each toll entry.
        /// </summary>
        private double ecoTaxe;
        /// <summary>
        /// Holds plain ints rather than Coordinates values, so entries cannot be read directly as
        /// positions.
        /// </summary>
        private List<int> incoherentCoordinates;
        private List<InformationPerCountry> informationPerCountryList;
        /// <summary>
        /// One of two Coordinates lists, alongside RoutePoints, and nothing here relates the two.
        /// </summary>
        private List<Coordinates> keyPoints;
        /// <summary>
        /// Both address fields stay null until set, so readers must check them before use.
        /// </summary>
        private Address lastAddressAfterEnteringCountry;
        private Address lastAddressBeforeLeavingCountry;
        private List<Coordinates> routePoints;
        private List<RouteSegmentInfo> routeSegments;
        private List<TollInfo> tollInfos;
        /// <summary>
        /// Int, unlike the double TotalDistance in InformationPerCountry, so assigning a sum of
        /// per-country distances needs an explicit cast that drops the fraction: 12.7 becomes 12.
        /// </summary>
        private int totalDistance;
        private int totalDuration;
        private double totalPrice;

        public double DistanceEcoTaxe
        {
            get { return distanceEcoTaxe; }
            set { distanceEcoTaxe = value; }
        }

        public List<int> Distances
        {
            get { return distances; }
            set { distances = value; }
        }

        public List<int> Durations
        {
            get { return durations; }
            set { durations = value; }
        }

        public double EcoTaxe
        {
            get { return ecoTaxe; }
            set { ecoTaxe = value; }
        }

        public List<int> IncoherentCoordinates
        {
            get { return incoherentCoordinates; }
            set { incoherentCoordinates = value; }
        }

        public List<InformationPerCountry> InformationPerCountryList
        {
            get { return informationPerCountryList; }
            set { informationPerCountryList = value; }
        }

        public List<Coordinates> KeyPoints
        {
            get { return keyPoints; }
            set { keyPoints = value; }
        }

        public Address LastAddressAfterEnteringCountry
        {
            get { return lastAddressAfterEnteringCountry; }
            set { lastAddressAfterEnteringCountry = value; }
        }

        public Address LastAddressBeforeLeavingCountry
        {
            get { return lastAddressBeforeLeavingCountry; }
            set { lastAddressBeforeLeavingCountry = value; }
        }

        public List<Coordinates> RoutePoints
        {
            get { return routePoints; }
            set { routePoints = value; }
        }

        public List<RouteSegmentInfo> RouteSegments
        {
            get { return routeSegments; }
            set { routeSegments = value; }
        }

        public List<TollInfo> TollInfos
        {
            get { return tollInfos; }
            set { tollInfos = value; }
        }

        public int TotalDistance
        {
            get { return totalDistance; }
            set { totalDistance = value; }
        }

        public int TotalDuration
        {
            get { return totalDuration; }
            set { totalDuration = value; }
        }

        public double TotalPrice
        {
            get { return totalPrice; }
            set { totalPrice = value; }
        }
    }
}
