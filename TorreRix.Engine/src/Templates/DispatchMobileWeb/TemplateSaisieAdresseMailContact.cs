/*
 * Defines a workflow template, read from XML attributes, for a screen where a contact's email
 * address is entered. XmlSerializer runs the constructor before it applies attributes, so defaults
 * set in the constructor survive when an attribute is absent. GetDynamicProperties turns some of
 * the settings into skin parameters, each with fallback candidates. GetSetupError rejects a
 * configuration whose email business element is not one of two accepted values, then defers to the
 * base checks.
 */
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using System.Linq;
using System.Xml.Serialization;

namespace TorreRix.Engine.Templates.DispatchMobileWeb
{
    [XmlType("TemplateSaisieAdresseMailContact", Namespace = "")]
    public class TemplateSaisieAdresseMailContact : WorkflowTemplateAbstract
    {
        /// <summary>
        /// Runs before XmlSerializer applies attributes, so
        /// AfficherNeSouhaitePasCommuniquerSonEmail stays true unless the XML sets it to false; the
        /// other flags keep the bool default of false.
        /// </summary>
        public TemplateSaisieAdresseMailContact()
            : base()
        {
            AfficherNeSouhaitePasCommuniquerSonEmail = true;
            AfficherNeSouhaitePasCommuniquerSonEmail = true;
        }

        /// <summary>
        /// Builds the skin parameters for the screen; cssMobile and context are not read here. Each
        /// value goes through string interpolation, which turns a null property into an empty
        /// string before FirstNonBlank receives it.
        /// </summary>
        internal override FlowDictionary<string, string> GetDynamicProperties(string cssMobile, WorkflowContext context)
        {
            var additionnalSkinParams = new FlowDictionary<string, string>();
            // Candidates are passed in order of preference: the post-update action, then
            // ActionMenuParent, then ActionMenuPrincipal. For example, with
            // ActionApresMiseAJourEmail unset and ActionMenuParent set, the first argument is an
            // empty string and ActionMenuParent's value comes next.
            additionnalSkinParams.Add("ActionApresMiseAJourEmail", ParsingTools.FirstNonBlank($@"{ActionApresMiseAJourEmail}", $@"{ActionMenuParent}", $@"{ActionMenuPrincipal}"));
            // The skin key NeSouhaitePasCommuniquerSonAdresseMail differs from the property name
            // LibelleNeSouhaitePasCommuniquerSonAdresseMail, so skin markup must use the key, not
            // the property name.
            additionnalSkinParams.Add("NeSouhaitePasCommuniquerSonAdresseMail", ParsingTools.FirstNonBlank($@"{LibelleNeSouhaitePasCommuniquerSonAdresseMail}", $@"{""}"));
            additionnalSkinParams.Add("Titre", ParsingTools.FirstNonBlank($@"{Titre}", $@"{""}"));
            // Likewise the key is LibelleEmail while the source property is LibelleChampEmail.
            additionnalSkinParams.Add("LibelleEmail", ParsingTools.FirstNonBlank($@"{LibelleChampEmail}", $@"{""}"));
            return additionnalSkinParams;
        }

        private string libelleNeSouhaitePasCommuniquerSonAdresseMail;
        [XmlAttribute()]
        public string LibelleNeSouhaitePasCommuniquerSonAdresseMail
        {
            get
            {
                return libelleNeSouhaitePasCommuniquerSonAdresseMail;
            }
            set
            {
                libelleNeSouhaitePasCommuniquerSonAdresseMail = value;
            }
        }

        /// <summary>
        /// Not included in the skin parameters built by GetDynamicProperties.
        /// </summary>
        private string libelleAdditionnel;
        [XmlAttribute()]
        public string LibelleAdditionnel
        {
            get
            {
                return libelleAdditionnel;
            }
            set
            {
                libelleAdditionnel = value;
            }
        }

        private string libelleChampEmail;
        [XmlAttribute()]
        public string LibelleChampEmail
        {
            get
            {
                return libelleChampEmail;
            }
            set
            {
                libelleChampEmail = value;
            }
        }

        private string actionApresMiseAJourEmail;
        [XmlAttribute()]
        public string ActionApresMiseAJourEmail
        {
            get
            {
                return actionApresMiseAJourEmail;
            }
            set
            {
                actionApresMiseAJourEmail = value;
            }
        }

        private string titre;
        [XmlAttribute()]
        public string Titre
        {
            get
            {
                return titre;
            }
            set
            {
                titre = value;
            }
        }

        private bool afficherNeSouhaitePasCommuniquerSonEmail;
        [XmlAttribute()]
        public bool AfficherNeSouhaitePasCommuniquerSonEmail
        {
            get
            {
                return afficherNeSouhaitePasCommuniquerSonEmail;
            }
            set
            {
                afficherNeSouhaitePasCommuniquerSonEmail = value;
            }
        }

        private bool desactiverControleAdresseMail;
        [XmlAttribute()]
        public bool DesactiverControleAdresseMail
        {
            get
            {
                return desactiverControleAdresseMail;
            }
            set
            {
                desactiverControleAdresseMail = value;
            }
        }

        private bool retroactifSurLeContexteParent;
        [XmlAttribute()]
        public bool RetroactifSurLeContexteParent
        {
            get
            {
                return retroactifSurLeContexteParent;
            }
            set
            {
                retroactifSurLeContexteParent = value;
            }
        }

        private bool neSouhaitePasCommuniquerSonEmailCocheParDefaut;
        [XmlAttribute()]
        public bool NeSouhaitePasCommuniquerSonEmailCocheParDefaut
        {
            get
            {
                return neSouhaitePasCommuniquerSonEmailCocheParDefaut;
            }
            set
            {
                neSouhaitePasCommuniquerSonEmailCocheParDefaut = value;
            }
        }

        /// <summary>
        /// Business element that holds the address; GetSetupError accepts only EmailEnlevement and
        /// EmailLivraison.
        /// </summary>
        private ElementMetierEnum elementMetierEmailContact;

        [XmlAttribute()]
        public ElementMetierEnum ElementMetierEmailContact
        {
            get
            {
                return elementMetierEmailContact;
            }
            set
            {
                elementMetierEmailContact = value;
            }
        }

        /// <summary>
        /// Returns a failed response with a French user-facing message when
        /// ElementMetierEmailContact is neither EmailEnlevement nor EmailLivraison, and otherwise
        /// returns whatever the base validation returns. The enum check runs first, so a template
        /// with both this problem and a base-level problem reports only this one.
        /// </summary>
        internal override IWorkflowResponse GetSetupError(WorkflowContext context)
        {
            // Membership test on a two-value array; accepting another element means adding it to
            // this array.
            if (!new[] { ElementMetierEnum.EmailEnlevement, ElementMetierEnum.EmailLivraison }.Any(e => e == ElementMetierEmailContact))
            {
                return new WorkflowResponse()
                {
                    Succeeded = false,
                    UserFriendlyErrorMessage = $@"Veuillez saisir un élément métier email."
                };
            }

            return base.GetSetupError(context);
        }
    }
}
