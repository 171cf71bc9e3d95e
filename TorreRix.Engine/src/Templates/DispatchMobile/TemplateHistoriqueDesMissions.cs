#region Imports

using System.Xml.Serialization;

using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Statics;
using TorreRix.Engine.Core.Statics.Templates;

using Newtonsoft.Json;

#endregion
namespace TorreRix.Engine.Templates.DispatchMobile
{
    /// <summary>
    /// Mission history page settings, read from workflow XML attributes. Nothing here is posted or
    /// checked before execution; the base template behaviour applies unchanged. Unset boolean
    /// attributes deserialize as false, so attachments, the consignment note download button and
    /// the cache flag are all off by default.
    /// </summary>
    [XmlType("TemplateHistoriqueDesMissions", Namespace = "")]
    public class TemplateHistoriqueDesMissions : WorkflowTemplateAbstract
    {
        /// <summary>
        /// Détermine si la page doit permettre l'ajout de photo et de note
        /// </summary>
        [XmlAttribute]
        public bool AutoriserAjoutPieceJointe { get; set; }

        /// <summary>
        /// Permet d'ajouter le nom d'un controle JS dans la page d'historique.   (Ce controle JS doit avoir comme nom : Controles/Control_Historique_Missions "NomControl".js)
        /// </summary>
        [XmlAttribute]
        public string NomControleUtilisateurLigneHistorique { get; set; }

        /// <summary>
        /// Permet d'ajouter le nom d'un controle JS dans la page d'historique.   (Ce controle JS doit avoir comme nom : Controles/Control_Historique_Missions "NomControl".js)
        /// </summary>
        [XmlAttribute]
        public string NomControleUtilisateurBoutonsAdditionnelsDetailHistorique { get; set; }

        /// <summary>
        /// Défini si l'on montre le bouton de téléchargementd de la lettre de voiture sur l'historique des missions
        /// </summary>
        [XmlAttribute]
        public bool AfficherTelechargerLettreVoiture { get; set; }

        /// <summary>
        /// Défini si l'on cache la lettre de voiture sur l'historique des missions
        /// </summary>
        [XmlAttribute]
        public bool DesactiverCacheLettreDeVoiture { get; set; }
    }
}
