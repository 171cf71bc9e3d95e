using System.Xml.Serialization;
using TorreRix.Engine.Core;

namespace TorreRix.Engine.Templates.DispatchMobile
{
    /// <summary>
    /// Template for the standard mission scan. It adds only XML-mapped settings: the pickup and
    /// delivery sub-status codes and the action that runs before the action menu. It overrides
    /// neither validation nor the additional variables.
    /// </summary>
    [XmlType("TemplateScanMissionStandard", Namespace = "")]
    public class TemplateScanMissionStandard : WorkflowTemplateAbstract
    {
        /// <summary>
        ///     Code Sous Etat Enlèvement:
        ///     Code Sous Etat Enlèvement qui s'applique pour les Missions, dépend du paramétrage de l'application
        /// </summary>
        [XmlAttribute]
        public string CodeSousEtatEnlevement { get; set; }

        /// <summary>
        ///     Code Sous Etat Livraison:
        ///     Code Sous Etat Livraison qui s'applique pour les Missions, dépend du paramétrage de l'application
        /// </summary>
        [XmlAttribute]
        public string CodeSousEtatLivraison { get; set; }

        /// <summary>
        ///     Action après validation du scan, avant le menu de choix des actions
        /// </summary>
        [XmlAttribute]
        public string ActionAvantMenuChoixActions { get; set; }
    }
}
