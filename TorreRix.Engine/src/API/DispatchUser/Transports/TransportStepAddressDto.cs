using System.ComponentModel.DataAnnotations;
using System.Linq;
using TorreRix.Engine.API.DispatchUser.Addresses;

namespace TorreRix.Engine.API.DispatchUser.Transports
{
    #region Public classes

    /// <summary>
    /// Represents the adress object from a transport step.
    /// </summary>
    public class TransportStepAddressDto : IDispatchApiDto
    {
        #region Public properties

        /// <summary>
        /// The name of the address.
        /// </summary>
        [StringLength(128)]
        [RequiredIf("AddressLine1", null)]
        public string Name { get; set; }

        /// <summary>
        /// The number of the address.
        /// </summary>
        [StringLength(10)]
        [SkipEmptyStringValidation]
        public string StreetNumber { get; set; }

        /// <summary>
        /// The street name.
        /// </summary>
        [StringLength(60)]
        [RequiredIf("AddressLine1", null)]
        public string StreetName { get; set; }

        /// <summary>
        /// If provided it will overwrite the <see cref="StreetNumber"/>, <see cref="StreetName"/> and the <see cref="Name"/>.
        /// </summary>
        [StringLength(128)]
        public string AddressLine1 { get; set; }

        /// <summary>
        /// The second address line.
        /// </summary>
        [StringLength(128)]
        public string AddressLine2 { get; set; }

        /// <summary>
        /// Resolved type of geocoding.
        /// </summary>
        public GeocodingLevelEnumDto GeocodingLevel { get; set; }

        /// <summary>
        /// The geographical latitude.
        /// </summary>
        public decimal? Latitude { get; set; }

        /// <summary>
        /// The geographical longitude.
        /// </summary>
        public decimal? Longitude { get; set; }

        /// <summary>
        /// The address identifier.
        /// </summary>
        public int? AddressId { get; set; }

        /// <summary>
        /// The city identifier. Required if geographical coordinates are not specified.
        /// </summary>
        [RequiredIf("Latitude", null)]
        [RequiredIf("Longitude", null)]
        public int? CityId { get; set; }

        /// <summary>
        /// Name of the city.
        /// </summary>
        public string CityName { get; set; }

        /// <summary>
        /// The postcode.
        /// </summary>
        [StringLength(10)]
        public string PostCode { get; set; }

        /// <summary>
        /// The country code.
        /// </summary>
        [StringLength(2)]
        public string CountryCode { get; set; }

        /// <summary>
        /// The operation zone code.
        /// </summary>
        [StringLength(20)]
        public string OperationZoneCode { get; set; }

        /// <summary>
        /// Supplemental address info line 1
        /// </summary>
        [StringLength(60)]
        public string AddressComplement1 { get; set; }

        /// <summary>
        /// Supplemental address info line 2
        /// </summary>
        [StringLength(60)]
        public string AddressComplement2 { get; set; }

        /// <summary>
        /// Supplemental address info line 3
        /// </summary>
        [StringLength(60)]
        public string AddressComplement3 { get; set; }

        /// <summary>
        /// Supplemental address info line 4
        /// </summary>
        [StringLength(60)]
        public string AddressComplement4 { get; set; }

        #endregion Public properties
    }

    #endregion Public classes
}
