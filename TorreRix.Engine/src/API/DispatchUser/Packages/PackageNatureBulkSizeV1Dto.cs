namespace TorreRix.Engine.API.DispatchUser.Packages
{
    /// <summary>
    /// A package nature bulk size
    /// </summary>
    public class PackageNatureBulkSizeV1Dto : IDispatchApiDto
    {
        /// <summary>
        /// The dimension unit standard code
        /// </summary>
        public string UnitCode { get; set; }

        /// <summary>
        /// The dimension unit value
        /// </summary>
        public decimal Value { get; set; }

        /// <summary>
        /// The vehicle code
        /// </summary>
        public string VehicleCode { get; set; }
    }
}
