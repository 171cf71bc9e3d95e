/*
 * Configures a web registration screen for an order giver from XML attributes: button and label
 * colours, terms text, logo, a post-registration action, an automatic sign-in flag, a phone
 * requirement flag and a post-sign-in action. Only the registration button colour reaches the skin
 * parameters, with a CSS variable fallback. The class overrides no setup check, so none of its
 * actions is made mandatory here.
 */
using TorreRix.Engine.Core;
using System.Xml.Serialization;

namespace TorreRix.Engine.Templates.DispatchWeb
{
    [XmlType("TemplateInscriptionDonneurOrdre", Namespace = "")]
    public class TemplateInscriptionDonneurOrdre : WorkflowTemplateAbstract
    {
        /// <summary>
        /// Produces one skin key, CouleurBoutonInscription. An unset colour is interpolated to an
        /// empty string and the var(--c-default, ...) expression is the next candidate, which CSS
        /// resolves to the theme variable or, if that variable is undefined, to the hex value.
        /// </summary>
        internal override FlowDictionary<string, string> GetDynamicProperties(string cssMobile, WorkflowContext context)
        {
            var additionnalSkinParams = new FlowDictionary<string, string>();
            additionnalSkinParams.Add("CouleurBoutonInscription", ParsingTools.FirstNonBlank($@"{CouleurBoutonInscription}", $@"var(--c-default, #f37134)"));
            return additionnalSkinParams;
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

        private string actionApresInscription;
        [XmlAttribute()]
        public string ActionApresInscription
        {
            get
            {
                return actionApresInscription;
            }
            set
            {
                actionApresInscription = value;
            }
        }

        /// <summary>
        /// False when the attribute is missing, since this class has no constructor setting
        /// defaults.
        /// </summary>
        private bool authentificationAutomatique;
        [XmlAttribute()]
        public bool AuthentificationAutomatique
        {
            get
            {
                return authentificationAutomatique;
            }
            set
            {
                authentificationAutomatique = value;
            }
        }

        /// <summary>
        /// Stored alongside ActionApresInscription; unlike TemplateAuthentificationDonneurOrdre,
        /// this class does not require it in setup validation.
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

        private bool telephoneObligatoire;
        [XmlAttribute()]
        public bool TelephoneObligatoire
        {
            get
            {
                return telephoneObligatoire;
            }
            set
            {
                telephoneObligatoire = value;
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
        /// Zero when the attribute is absent; a non-integer attribute value makes XmlSerializer
        /// throw during deserialization.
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
    }
}
