using TorreRix.Engine.Base.App;
using TorreRix.Engine.Core;
using Newtonsoft.Json;
using System;
using System.Xml.Serialization;

namespace TorreRix.Engine.Templates.DispatchMobile
{
    /// <summary>
    /// Saisie d'une adresse
    /// </summary>
    [XmlType(nameof(TemplateModificationAdresse), Namespace = "")]
    public class TemplateModificationAdresse : WorkflowTemplateAbstract
    {
        /// <summary>
        /// The constructor sets defaults that XmlSerializer keeps when the XML omits the attribute,
        /// because it calls this constructor before reading attributes.
        /// </summary>
        public TemplateModificationAdresse()
        {
            // With NonDefini the contact line is not limited to either mode;
            // AutoriserSaisieDuContact still decides whether it is shown at all.
            AutoriserSaisieDuContactMode = EnlevementLivraisonEnum.NonDefini;
        }

        /// <summary>
        /// Gives the screen one title per mode, and each key falls back on its own to the enum
        /// member name.
        /// </summary>
        internal override FlowDictionary<string, string> GetDynamicProperties(string actionTransverse, WorkflowContext workflowContext)
        {
            var result = new FlowDictionary<string, string>();
            // A missing or blank label becomes the literal text "Enlevement", so the key is always
            // present with a non-blank value.
            result.Add(nameof(LibelleModificationAdresseEnlevement), ParsingTools.FirstNonBlank(new string[] { LibelleModificationAdresseEnlevement, nameof(EnlevementLivraisonEnum.Enlevement) }));
            // The same fallback, giving "Livraison" when the delivery label is blank.
            result.Add(nameof(LibelleModificationAdresseLivraison), ParsingTools.FirstNonBlank(new string[] { LibelleModificationAdresseLivraison, nameof(EnlevementLivraisonEnum.Livraison) }));
            return result;
        }

        /// <summary>
        /// Anomaly code recorded when the address is changed; it is read straight from the XML
        /// attribute and has no default.
        /// </summary>
        [XmlAttribute]
        public string CodeAnomalieAdresseModifiee { get; set; }

        /// <summary>
        /// Action qui sera executée en cas d'annulation de la modification de l'adresse
        /// </summary>
        [XmlAttribute]
        public string ActionAnnulationModificationAdresse { get; set; }

        /// <summary>
        /// Action qui sera executée en cas d'enregistrement de la modification de l'adresse
        /// </summary>
        [XmlAttribute]
        public string ActionApresModificationAdresse { get; set; }

        /// <summary>
        /// Libellé du titre de l'écran pour les adresses d'enlèvement
        /// </summary>
        [XmlAttribute]
        public string LibelleModificationAdresseEnlevement { get; set; }

        /// <summary>
        /// Libellé du titre de l'écran pour les adresses de livraison
        /// </summary>
        [XmlAttribute]
        public string LibelleModificationAdresseLivraison { get; set; }

        /// <summary>
        /// Afficher la ligne de saisie du contact
        /// </summary>
        [XmlAttribute]
        public bool AutoriserSaisieDuContact { get; set; }

        /// <summary>
        /// Afficher la ligne de saisie du pays
        /// </summary>
        [XmlAttribute]
        public bool AutoriserSaisieDuPays { get; set; }

        /// <summary>
        /// Permet d'afficher la ligne de saisie du contact uniquement en Mode Livraison ou en Mode Enlevement
        /// </summary>
        [XmlAttribute]
        public EnlevementLivraisonEnum AutoriserSaisieDuContactMode { get; set; }
    }
}
