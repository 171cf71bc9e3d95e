namespace TorreRix.Engine.API.DispatchUser.Packages
{
    /// <summary>
    /// A package nature reference value for prefilled reference
    /// </summary>
    public class PackageNatureReferenceValueV1Dto : IDispatchApiDto
    {
        /// <summary>
        /// The value Id
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// The value
        /// </summary>
        public string Value { get; set; }
    }
}
