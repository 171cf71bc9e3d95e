namespace TorreRix.Engine.API.DispatchUser.Packages
{
    /// <summary>
    /// A Dispatch User Package Line Reference DTO for GET methods
    /// </summary>
    public class PackageLineReferenceValueDto : IDispatchApiDto
    {
        /// <summary>
        /// The package line Id
        /// </summary>
        public int PackageLineId { get; set; }

        /// <summary>
        /// The package line reference order
        /// </summary>
        public int ReferenceIndex { get; set; }

        /// <summary>
        /// The package line reference value
        /// </summary>
        public string Value { get; set; }
    }
}
