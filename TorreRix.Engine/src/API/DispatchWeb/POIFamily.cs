using System;
using System.Collections.Generic;
namespace TorreRix.Engine.API.DispatchWeb
{
    /// <summary>
    /// Class POIFamily.
    /// Implements the <see cref="System.Object" />
    /// </summary>
    /// <seealso cref="System.Object" />
    public class POIFamily
    {
        /// <summary>
        /// Gets or sets the family identifier.
        /// </summary>
        /// <value>The family identifier.</value>
        public int FamilyId { get; set; }
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [has custom icon].
        /// </summary>
        /// <value><c>true</c> if [has custom icon]; otherwise, <c>false</c>.</value>
        public bool HasCustomIcon { get; set; }
        /// <summary>
        /// Gets or sets the poi list.
        /// </summary>
        /// <value>The poi list.</value>
        public List<POI> POIList { get; set; }
    }
}
