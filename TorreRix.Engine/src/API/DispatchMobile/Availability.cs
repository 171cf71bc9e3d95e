using System;
using System.Xml.Serialization;
namespace TorreRix.Engine.API.DispatchMobile
{
    /// <summary>
    /// Validity window; both bounds are non-nullable, so an omitted date reads as
    /// DateTime.MinValue.
    /// </summary>
    public class Availability
    {
        /// <summary>
        /// Code de la disponibilité
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// Offre à laquelle est rattachée la disponibilité
        /// </summary>
        public string OfferId { get; set; }
        /// <summary>
        /// Dates de début de validité
        /// </summary>
        public DateTime FromUtc { get; set; }
        /// <summary>
        /// Dates de fin de validité
        /// </summary>
        public DateTime ToUtc { get; set; }
        /// <summary>
        /// Nothing here enforces FromUtc before ToUtc, nor that values are really UTC.
        /// </summary>
        public string VehiculeTypeCode { get; set; }
    }
}
