/*
 * Holds the settings of an order-detail screen template, read from XML attributes. They cover the
 * title, action names, an additional button with its label and colours, names of custom user
 * controls placed around the detail, navigation options and attachment or waybill display flags.
 * GetDynamicProperties exposes four of these settings as a string dictionary with fallback values.
 * GetSetupError requires ActionAnnuler before deferring to the base class's check.
 */
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using Newtonsoft.Json;
using System.Xml.Serialization;

namespace TorreRix.Engine.Templates.DispatchMobile
{
    [XmlType("TemplateDetailOrdre")]
    public class TemplateDetailOrdre : WorkflowTemplateAbstract
    {
        /// <summary>
        /// XmlSerializer assigns only the attributes present after construction, so XML without an
        /// AffichagePassage attribute leaves it at NonDefini.
        /// </summary>
        public TemplateDetailOrdre()
        {
            AffichagePassage = EnlevementLivraisonEnum.NonDefini;
        }
        [XmlAttribute]
        public string Title
        {
            get;
            set;
        }

        [XmlAttribute]
        public string ActionAnnuler
        {
            get;
            set;
        }

        [XmlAttribute]
        public string ActionMenuActions
        {
            get;
            set;
        }

        [XmlAttribute]
        public EnlevementLivraisonEnum AffichagePassage
        {
            get;
            set;
        }

        [XmlAttribute]
        public bool ActiverNavigationVersProchainPoint
        {
            get;
            set;
        }

        [XmlAttribute]
        public string ActionBoutonAdditionnel
        {
            get;
            set;
        }

        [XmlAttribute]
        public string LibelleBoutonAdditionnel
        {
            get;
            set;
        }

        [XmlAttribute]
        public string CouleurFondBoutonAditionnel
        {
            get;
            set;
        }

        [XmlAttribute]
        public string CouleurTexteBoutonAditionnel
        {
            get;
            set;
        }

        [XmlAttribute]
        public string LibelleBoutonActions
        {
            get;
            set;
        }

        [XmlAttribute]
        public bool ActiverAffichageDirecteDesPiecesJointes
        {
            get;
            set;
        }

        [XmlAttribute]
        public bool AfficherTelechargerLettreVoiture
        {
            get;
            set;
        }

        [XmlAttribute]
        public bool DesactiverCacheLettreDeVoiture
        {
            get;
            set;
        }

        [XmlAttribute]
        public string NomControleUtilisateurBoutonsAdditionnels
        {
            get;
            set;
        }

        [XmlAttribute]
        public string NomControleUtilisateurDetailOrdreCustom
        {
            get;
            set;
        }

        [XmlAttribute]
        public string BeforeDetailUserControlName
        {
            get;
            set;
        }

        [XmlAttribute]
        public string NomControleUtilisateurApresDetailOrdre
        {
            get;
            set;
        }

        [XmlAttribute]
        public string AfterStandardButtonsUserControlName
        {
            get;
            set;
        }

        [XmlAttribute]
        public bool NavigationIgnoreAddressLine1
        {
            get;
            set;
        }

        [XmlAttribute]
        public bool ShowNavigationIcon
        {
            get;
            set;
        }

        /// <summary>
        /// OnNavigationIconClick is one of the four values passed on by GetDynamicProperties.
        /// </summary>
        [XmlAttribute]
        public string OnNavigationIconClick
        {
            get;
            set;
        }

        /// <summary>
        /// Builds a new dictionary on each call, so callers never share or mutate the template's
        /// own state through it.
        /// </summary>
        internal override FlowDictionary<string, string> GetDynamicProperties(string workflowIdentifier, WorkflowContext workflowContext)
        {
            // The keys come from nameof, so renaming any of these properties also renames the key
            // that consumers of the dictionary look up.
            FlowDictionary<string, string> v = new FlowDictionary<string, string>();
            // Each entry passes the configured value and a fallback to ParsingTools.FirstNonBlank;
            // Title, LibelleBoutonActions and OnNavigationIconClick all use an empty string as
            // their fallback.
            v.Add(nameof(Title), ParsingTools.FirstNonBlank(new string[] { Title, "" }));
            // The fallback is the workflow identifier, and appending "" makes a null identifier an
            // empty string under C# concatenation. For example, with no custom control name and
            // identifier "WF1", the fallback candidate is "WF1".
            v.Add(nameof(NomControleUtilisateurDetailOrdreCustom), ParsingTools.FirstNonBlank(new string[] { NomControleUtilisateurDetailOrdreCustom, workflowIdentifier + "" }));
            v.Add(nameof(LibelleBoutonActions), ParsingTools.FirstNonBlank(new string[] { LibelleBoutonActions, "" }));
            v.Add(nameof(OnNavigationIconClick), ParsingTools.FirstNonBlank(new string[] { OnNavigationIconClick, "" }));
            return v;
        }

        /// <summary>
        /// ActionAnnuler is mandatory: when the extension reports it as null or whitespace, a
        /// failed response with a French message is returned and the base check is not reached.
        /// </summary>
        internal override IWorkflowResponse GetSetupError(WorkflowContext workflowContext)
        {
            if (ActionAnnuler.IsNullOrWhiteSpace())
                return new WorkflowResponse() { Succeeded = false, UserFriendlyErrorMessage = "ActionAnnuler doit être renseignée." };

            return base.GetSetupError(workflowContext);
        }
    }
}
