/*
 * Rates an address match with four classification fields (house number, postcode, street, town)
 * and one detail level; both enums have explicit integer values.
 */
namespace TorreRix.Engine.API.DispatchMaps
{
    class AddressScore
    {
        /// <summary>
        /// Each name has a fixed integer from 0 to 7, so reordering members does not change the
        /// stored numbers; an unset classification property reads as NotClassified (0).
        /// </summary>
        internal enum Classification
        {
            NotClassified = 0,
            NoResult = 1,
            NoInput = 2,
            Low = 3,
            Medium = 4,
            High = 5,
            PartiallyExact = 6,
            Exact = 7,
        }

        /// <summary>
        /// Values run from Country (0) to Intersection (11); a new AddressScore has
        /// ScoreDetailLevel Country, because that is the enum's zero value.
        /// </summary>
        internal enum DetailLevel
        {
            Country = 0,
            State = 1,
            ExtPostcode = 2,
            City = 3,
            City2 = 4,
            PostCode = 5,
            Street = 6,
            HNRSection = 7,
            HNRLink = 8,
            HNRInterpolated = 9,
            HNRExact = 10,
            Intersection = 11,
        }

        public TorreRix.Engine.API.DispatchMaps.AddressScore.Classification HNRClassification { get; set; }

        public TorreRix.Engine.API.DispatchMaps.AddressScore.Classification PostcodeClassification { get; set; }

        public TorreRix.Engine.API.DispatchMaps.AddressScore.DetailLevel ScoreDetailLevel { get; set; }

        public TorreRix.Engine.API.DispatchMaps.AddressScore.Classification StreetClassification { get; set; }

        public TorreRix.Engine.API.DispatchMaps.AddressScore.Classification TownClassification { get; set; }
    }
}
