using System;
namespace TorreRix.Engine.API.DispatchWeb
{
    /// <summary>
    /// Class POI.
    /// Implements the <see cref="System.Object" />
    /// </summary>
    /// <seealso cref="System.Object" />
    public class POI
    {
        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        /// <value>The identifier.</value>
        public string Identifier { get; set; }
        /// <summary>
        /// Gets or sets the latitude.
        /// </summary>
        /// <value>The latitude.</value>
        public double Latitude { get; set; }
        /// <summary>
        /// Gets or sets the longitude.
        /// </summary>
        /// <value>The longitude.</value>
        public double Longitude { get; set; }
        /// <summary>
        /// Gets or sets the address identifier.
        /// </summary>
        /// <value>The address identifier.</value>
        public Int32? AddressId { get; set; }
    }
}
