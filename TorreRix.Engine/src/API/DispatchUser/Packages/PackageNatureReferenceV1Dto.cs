namespace TorreRix.Engine.API.DispatchUser.Packages
{
    /// <summary>
    /// A prefilled reference DTO
    /// </summary>
    public class PackageNatureReferenceV1Dto : IDispatchApiDto
    {
        /// <summary>
        /// The package nature Id
        /// </summary>
        public int PackageNatureId { get; set; }

        /// <summary>
        /// The reference index
        /// </summary>
        public int ReferenceIndex { get; set; }

        /// <summary>
        /// The label
        /// </summary>
        public string Label { get; set; }

        /// <summary>
        /// The default value
        /// </summary>
        public string DefaultValue { get; set; }

        /// <summary>
        /// A value indicating whether the value is mandatory
        /// </summary>
        public bool IsMandatory { get; set; }

        /// <summary>
        /// A value indicating whether the value is web visible
        /// </summary>
        public bool IsWebVisible { get; set; }

        /// <summary>
        /// A value indicating whether the value is mobile visible
        /// </summary>
        public bool IsMobileVisible { get; set; }

        /// <summary>
        /// A value indicating whether the one of the predefined values has to be selected
        /// </summary>
        public bool IsValueChoiceForced { get; set; }
    }
}
