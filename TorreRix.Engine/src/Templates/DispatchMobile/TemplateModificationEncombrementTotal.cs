/*
 * Workflow template serialized as an XML type with an empty namespace, carrying one action-name
 * attribute.
 */
using TorreRix.Engine.Base.App;
using TorreRix.Engine.Core;
using Newtonsoft.Json;
using System.Xml.Serialization;

namespace TorreRix.Engine.Templates.DispatchMobile
{
    /// <summary>
    /// Saisie de l'encombrement du colis
    /// </summary>
    [XmlType(nameof(TemplateModificationEncombrementTotal), Namespace = "")]
    public class TemplateModificationEncombrementTotal : WorkflowTemplateAbstract
    {
        /// <summary>
        /// Serialized as an XML attribute; nothing here assigns a default, so it stays null when
        /// absent.
        /// </summary>
        [XmlAttribute]
        public string ActionSpecifiqueApresModificationEncombrement { get; set; }
    }
}
