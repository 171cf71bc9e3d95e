/*
 * Describes the configuration of a web sign-in screen for an order giver, deserialized from XML
 * attributes: labels, colours, logo file and height, terms text, and flags for registration and
 * lost password. Only the identifier label is turned into a skin parameter; the other settings are
 * exposed as plain properties. GetSetupError makes ActionAuthentificationReussie mandatory and
 * then defers to the base checks.
 */
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using System.Xml.Serialization;

namespace TorreRix.Engine.Templates.DispatchWeb
{
    [XmlType("TemplateAuthentificationDonneurOrdre", Namespace = "")]
    public class TemplateAuthentificationDonneurOrdre : WorkflowTemplateAbstract
    {
        /// <summary>
        /// Returns a dictionary with the single key LibelleIdentifiant. An unset label is
        /// interpolated to an empty string, and an empty literal is the only fallback candidate.
        /// cssMobile and context are not used.
        /// </summary>
        internal override FlowDictionary<string, string> GetDynamicProperties(string cssMobile, WorkflowContext context)
        {
            var additionnalSkinParams = new FlowDictionary<string, string>();
            additionnalSkinParams.Add("LibelleIdentifiant", ParsingTools.FirstNonBlank($@"{LibelleIdentifiant}", $@"{""}"));
            return additionnalSkinParams;
        }

        private string libelleIdentifiant;
        [XmlAttribute()]
        public string LibelleIdentifiant
        {
            get
            {
                return libelleIdentifiant;
            }
            set
            {
                libelleIdentifiant = value;
            }
        }

        /// <summary>
        /// Required by GetSetupError; a blank value makes setup fail.
        /// </summary>
        private string actionAuthentificationReussie;
        [XmlAttribute()]
        public string ActionAuthentificationReussie
        {
            get
            {
                return actionAuthentificationReussie;
            }
            set
            {
                actionAuthentificationReussie = value;
            }
        }

        private string actionInscriptionSpecifique;
        [XmlAttribute()]
        public string ActionInscriptionSpecifique
        {
            get
            {
                return actionInscriptionSpecifique;
            }
            set
            {
                actionInscriptionSpecifique = value;
            }
        }

        /// <summary>
        /// No constructor here sets a default, so both permission flags are false when their
        /// attribute is missing.
        /// </summary>
        private bool autoriserInscription;
        [XmlAttribute()]
        public bool AutoriserInscription
        {
            get
            {
                return autoriserInscription;
            }
            set
            {
                autoriserInscription = value;
            }
        }

        private bool autoriserMotDePassePerdu;
        [XmlAttribute()]
        public bool AutoriserMotDePassePerdu
        {
            get
            {
                return autoriserMotDePassePerdu;
            }
            set
            {
                autoriserMotDePassePerdu = value;
            }
        }

        /// <summary>
        /// Colours are stored as raw strings and get no fallback in this class, since
        /// GetDynamicProperties does not pass them on.
        /// </summary>
        private string couleurBoutonSeConnecter;
        [XmlAttribute()]
        public string CouleurBoutonSeConnecter
        {
            get
            {
                return couleurBoutonSeConnecter;
            }
            set
            {
                couleurBoutonSeConnecter = value;
            }
        }

        private string couleurBoutonInscription;
        [XmlAttribute()]
        public string CouleurBoutonInscription
        {
            get
            {
                return couleurBoutonInscription;
            }
            set
            {
                couleurBoutonInscription = value;
            }
        }

        private string couleurTexteMotDePassePerdu;
        [XmlAttribute()]
        public string CouleurTexteMotDePassePerdu
        {
            get
            {
                return couleurTexteMotDePassePerdu;
            }
            set
            {
                couleurTexteMotDePassePerdu = value;
            }
        }

        private string couleurLibelleSauvegardeDesIdentifiants;
        [XmlAttribute()]
        public string CouleurLibelleSauvegardeDesIdentifiants
        {
            get
            {
                return couleurLibelleSauvegardeDesIdentifiants;
            }
            set
            {
                couleurLibelleSauvegardeDesIdentifiants = value;
            }
        }

        private string texteConditionsGeneralesUtilisation;
        [XmlAttribute()]
        public string TexteConditionsGeneralesUtilisation
        {
            get
            {
                return texteConditionsGeneralesUtilisation;
            }
            set
            {
                texteConditionsGeneralesUtilisation = value;
            }
        }

        private bool emailEtLoginDifferent;
        [XmlAttribute()]
        public bool EmailEtLoginDifferent
        {
            get
            {
                return emailEtLoginDifferent;
            }
            set
            {
                emailEtLoginDifferent = value;
            }
        }

        private string nomFichierLogo;
        [XmlAttribute()]
        public string NomFichierLogo
        {
            get
            {
                return nomFichierLogo;
            }
            set
            {
                nomFichierLogo = value;
            }
        }

        /// <summary>
        /// An int attribute: it is 0 when absent, and a non-integer attribute value makes
        /// XmlSerializer throw during deserialization.
        /// </summary>
        private int hauteurLogo;
        [XmlAttribute()]
        public int HauteurLogo
        {
            get
            {
                return hauteurLogo;
            }
            set
            {
                hauteurLogo = value;
            }
        }

        /// <summary>
        /// Returns a failed response whose message names the property when
        /// ActionAuthentificationReussie is blank according to IsNullOrWhiteSpace; otherwise the
        /// base result is returned unchanged.
        /// </summary>
        internal override IWorkflowResponse GetSetupError(WorkflowContext context)
        {
            if (ActionAuthentificationReussie.IsNullOrWhiteSpace())
            {
                // nameof keeps the property name shown in the message in step with any rename of
                // the property.
                return new WorkflowResponse()
                {
                    Succeeded = false,
                    UserFriendlyErrorMessage = $@"La propriété {nameof(ActionAuthentificationReussie).Quote()} est obligatoire."
                };
            }

            return base.GetSetupError(context);
        }
    }
}
