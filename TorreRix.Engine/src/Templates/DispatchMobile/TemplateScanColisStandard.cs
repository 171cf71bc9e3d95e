using TorreRix.Engine.Base.App;
using TorreRix.Engine.Core;
using Newtonsoft.Json;
using System;
using System.Xml.Serialization;

namespace TorreRix.Engine.Templates.DispatchMobile
{
    /// <summary>
    /// Template de test pour tester l'application Dispatch
    /// </summary>
    [XmlType(nameof(TemplateScanColisStandard), Namespace = "")]
    public class TemplateScanColisStandard : WorkflowTemplateAbstract
    {
        /// <summary>
        /// Status code written to the parcel history when scanning for pickup; its twin below is
        /// used for delivery.
        /// </summary>
        [XmlAttribute]
        public string CodeEtatHistoriqueColisEnlevement { get; set; }

        /// <summary>
        /// Delivery counterpart of the code above, with no default when the attribute is absent.
        /// </summary>
        [XmlAttribute]
        public string CodeEtatHistoriqueColisLivraison { get; set; }

        /// <summary>
        /// Action execute avant d'afficher le menu (si menu demandé) des actions sur le colis (modifier encombre)
        /// </summary>
        [XmlAttribute]
        public string ActionAvantMenuChoixActions { get; set; }
    }
}
