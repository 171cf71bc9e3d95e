using System.Xml.Serialization;
namespace TorreRix.Engine.API.DispatchMobile
{
    /// <summary>
    /// Same XML namespace as Address; both must change together to stay compatible.
    /// </summary>
    [XmlRoot(Namespace="TorreRix.Engine.API.DispatchMobile")]
    public class Anomaly
    {
        /// <summary>
        /// Code de l'anomalie
        /// </summary>
        public string Code { get; set; }
        /// <summary>
        /// Libellé de l'anomalie
        /// </summary>
        public string Label { get; set; }
        /// <summary>
        /// Client propriétaire de l'anomalie
        /// </summary>
        public string CustomerCode { get; set; }
        /// <summary>
        /// Sous état associé à l'anomalie
        /// </summary>
        public string SubstateCode { get; set; }
    }
}
