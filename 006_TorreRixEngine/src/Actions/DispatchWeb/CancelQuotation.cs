using System.ComponentModel;
using System.Xml.Serialization;
using TorreRix.Engine.API.Core.Request;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Core.Interfaces.Actions;
using TorreRix.Engine.Interfaces.Actions;

namespace TorreRix.Engine.Actions.DispatchWeb
{
    /// <summary>
    /// Declares only its attributes here; XML-serialised as a root element with no namespace and no
    /// nil form, so the element name must match the workflow definition.
    /// </summary>
    [XmlRoot(ElementName = "CancelQuotation", Namespace = "", IsNullable = false)]
    public sealed class CancelQuotation : ProcessAction, IWaitScreenAction
    {
        /// <summary>
        /// Affiche une fenêtre d'attente pendant l’exécution de l’action
        /// </summary>
        [DefaultValue(false)]
        [XmlAttribute]
        public bool EcranAttente { get; set; }

        /// <summary>
        /// Identifiant du devis
        /// </summary>
        [XmlAttribute]
        public string IdDevis { get; set; }
    }
}
