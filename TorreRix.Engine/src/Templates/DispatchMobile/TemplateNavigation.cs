using TorreRix.Engine.Base.App;
using TorreRix.Engine.Core;
using Newtonsoft.Json;
using System;
using System.Xml.Serialization;

namespace TorreRix.Engine.Templates.DispatchMobile
{
    /// <summary>
    /// Redirection vers un template
    /// </summary>
    [XmlType(nameof(TemplateNavigation), Namespace = "")]
    public class TemplateNavigation : WorkflowTemplateAbstract
    {
        /// <summary>
        /// Action qui sera executée en cas ou l'utilisateur ne clique pas sur le bouton Annuler (action principale du template dans le cas d'une template standard ou Menu)
        /// </summary>
        [XmlAttribute]
        public string ActionOK { get; set; }

        /// <summary>
        /// Read as false when the attribute is absent, because the constructor leaves the bool at
        /// its default.
        /// </summary>
        [XmlAttribute]
        public bool IgnoreAddressLine1 { get; set; }
    }
}
