using System.Collections.Generic;

using System.Xml.Serialization;

namespace TorreRix.Engine.API.DispatchWeb.Response
{
    /// <summary>
    /// Liste des packages autorisés pour le compte client
    /// </summary>
    internal class GetAllowedPackageConfigResponse : ResponseType
    {
        /// <summary>
        /// Liste des natures de package / volume
        /// </summary>
        public List<Package> PackageNatureList { get; set; }

        /// <summary>
        /// Liste des types de package (colis, palette, container ...)
        /// </summary>
        public List<PackageFamily> PackageFamillyList { get; set; }
    }
}
