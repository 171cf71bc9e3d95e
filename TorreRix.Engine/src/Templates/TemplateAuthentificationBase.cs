using System;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Core.ExtensionMethods;
using System.Xml.Serialization;
using System.Linq;

/// <summary>
/// Modèle d'écran d'authentification d'eXpert
/// </summary>
namespace TorreRix.Engine.Templates
{
    /// <summary>
    /// Login screen template. Serialize refuses the template unless a success action is set and the
    /// login and password fields are each one of five accepted business elements.
    /// </summary>
    public class TemplateAuthentificationBase : WorkflowTemplateAbstract
    {
        #region Propriétés sérialisables

        /// <summary>
        /// Action en cas de réussite de l'authentification.
        /// </summary>
        [XmlAttribute]
        public string ActionAuthentificationReussie { get; set; }

        /// <summary>
        /// Action en cas d'affichage de l'écran d'authentification. Utile pour charger un paramétrage spécifique à l'affichage de l'écran d'authentification
        /// </summary>
        [XmlAttribute]
        public string ActionChargement { get; set; }

        /// <summary>
        /// Le nom du fichier de logo doit être intégré en tant que composant de la DLL de métier assignée au média SFX pour lequel on souhaite afficher le logo.
        /// </summary>
        [XmlAttribute]
        public string NomFichierLogo { get; set; }

        /// <summary>
        /// Hauteur du logo à afficher
        /// </summary>
        [XmlAttribute]
        public int HauteurLogo { get; set; }

        /// <summary>
        /// Couleur de fond écran d'authentification
        /// </summary>
        [XmlAttribute]
        public string CouleurFond { get; set; }

        /// <summary>
        /// Couleur du texte sur l'écran d'authentification
        /// </summary>
        [XmlAttribute]
        public string CouleurTexte { get; set; }

        /// <summary>
        /// Couleur du bouton Valider sur l'écran d'authentification
        /// </summary>
        [XmlAttribute]
        public string CouleurBoutonValider { get; set; }

        /// <summary>
        /// Couleur du bouton Quitter sur l'écran d'authentification
        /// </summary>
        [XmlAttribute]
        public string CouleurBoutonQuitter { get; set; }

        /// <summary>
        /// Champ contenant le choix d'afficher ou non l'Id de description de l'entité parente ou non
        /// </summary>
        [XmlAttribute]
        public bool ChargerIdAdresseEntiteParente { get; set; }

        /// <summary>
        /// Indicates whether or not to display the parent entity's ID.
        /// </summary>
        [XmlAttribute]
        public bool LoadParentEntityAddress { get; set; }

        /// <summary>
        /// Action associée à la touche Quitter supplémentaire embarqué dans l'écran d'authentification
        /// </summary>
        [XmlAttribute]
        public string ActionQuitterAuthentificationSpecifique { get; set; }

        /// <summary>
        /// Elément métier auquel est lié la connexion, la valeur saisie dans veut être stockée dans le tableau des métiers par le biais de cet élément.
        /// </summary>
        [XmlAttribute]
        public ElementMetierEnum ElementMetierLogin { get; set; }

        /// <summary>
        /// Elément métier auquel est lié le mot de passe, la valeur saisie dans veut être stockée dans le tableau des métiers par le biais de cet élément.
        /// </summary>
        [XmlAttribute]
        public ElementMetierEnum ElementMetierMotDePasse { get; set; }

        /// <summary>
        /// Type d'identification utilisé : CustomLogin (défaut), MobileId
        /// </summary>
        [XmlAttribute]
        public string TypeIdentifiantConnexion { get; set; }

        /// <summary>
        /// Nom du UserControl d'authentification servant de contrôleur d'authentification
        /// </summary>
        [XmlAttribute]
        public string CustomUserControlName { get; set; }

        /// <summary>
        /// Nom du UserControl de boutons personnalisé en portrait
        /// </summary>
        [XmlAttribute]
        public string PortraitCustomButtonsUserControl { get; set; }

        /// <summary>
        /// Nom du UserControl de boutons personnalisé en paysage
        /// </summary>
        [XmlAttribute]
        public string LandscapeCustomButtonsUserControl { get; set; }

        #endregion

        #region Constructeur

        /// <summary>
        /// The defaults already pass the Serialize checks, so only ActionAuthentificationReussie
        /// must be supplied before saving.
        /// </summary>
        public TemplateAuthentificationBase()
        {
            // Elément métier à assigner par défaut à la gestion de L'identifiant de connexion
            this.ElementMetierLogin = ElementMetierEnum.DispatchMobileLogin;

            // Elément métier à assigner par défaut à la gestion du mot de passe
            this.ElementMetierMotDePasse = ElementMetierEnum.DispatchMobilePassword;
        }

        #endregion

        #region Méthodes protégées

        /// <summary>
        /// Méthode pour la fabrication de données par l'environnement pour le ContexteExpert.XML
        /// Elle permettra de faire une substitution lors de l'exécution du Workflow
        /// </summary>
        internal override FlowDictionary<string, string> GetDynamicProperties(string guidWF, WorkflowContext context)
        {
            // Each entry takes the configured value if it is not blank, or else a fallback. The
            // key is fixed even when the value is blank.
            FlowDictionary<string, string> returnedSubstitutionDictionary = new FlowDictionary<string, string>();
            // Without a configured color, the value is the key's own name, so the screen falls
            // back to the style of that name.
            returnedSubstitutionDictionary.Add("ActionValiderAuthentificationDonneurOrdreCSS", ParsingTools.FirstNonBlank(new string[] { this.CouleurBoutonValider, "ActionValiderAuthentificationDonneurOrdreCSS" }));
            returnedSubstitutionDictionary.Add("ActionQuitterAuthentificationDonneurOrdreCSS", ParsingTools.FirstNonBlank(new string[] { this.CouleurBoutonQuitter, "ActionQuitterAuthentificationDonneurOrdreCSS" }));
            // The fallback is tied to the workflow. A guidWF of "abc" gives
            // "abc_CustomButtonsPortrait.xaml". The key is spelled "Portrai" and must stay as it
            // is for consumers looking it up.
            returnedSubstitutionDictionary.Add("CustomButtonsPortraiUserControl", ParsingTools.FirstNonBlank(new string[] { this.PortraitCustomButtonsUserControl, guidWF + "_CustomButtonsPortrait.xaml" }));
            returnedSubstitutionDictionary.Add("CustomButtonsPaysageUserControl", ParsingTools.FirstNonBlank(new string[] { this.LandscapeCustomButtonsUserControl, guidWF + "_CustomButtonsPaysage.xaml" }));
            return returnedSubstitutionDictionary;
        }

        /// <summary>
        /// Contrat de sérialisation
        /// </summary>
        internal override IWorkflowResponse GetSetupError(WorkflowContext context)
        {
            // A blank or whitespace-only action is rejected as well as null, so a successful login
            // always has an action to run.
            if (string.IsNullOrWhiteSpace(this.ActionAuthentificationReussie))
            {
                return new WorkflowResponse() { Succeeded = false, UserFriendlyErrorMessage = "La propriété 'ActionAuthentificationReussie' ne peut pas être vide." };
            }

            // Any here is the extension from Core.ExtensionMethods. It checks membership in the
            // listed enum values. A value outside the five is rejected before the base class
            // serializes.
            if (!this.ElementMetierLogin.Any(new Enum[]{
                ElementMetierEnum.DispatchMobileLogin, 
                ElementMetierEnum.DispatchUserLogin,
                ElementMetierEnum.DispatchScanLogin,
                ElementMetierEnum.AttributIdentifiantDonneurOrdre,
                ElementMetierEnum.AttributIdentifiantConnexion}))
            {
                // The names in this message are shorter than the enum members; keep them in step
                // when the list changes.
                return new WorkflowResponse() { Succeeded = false, UserFriendlyErrorMessage = "La propriété 'ElementMétierLogin' doit être égale à MobileLogin, UserLogin, ScanLogin, AttributEtCSOIdentifiantDonneurOrdre ou AttributIdentifiantConnexion." };
            }
            // Same membership rule for the password field, with its own list of five.
            if (!this.ElementMetierMotDePasse.Any(new Enum[]{
                ElementMetierEnum.DispatchMobilePassword, 
                ElementMetierEnum.DispatchUserPassword,
                ElementMetierEnum.DispatchScanPassword,
                ElementMetierEnum.AttributMotDePasseDonneurOrdre,
                ElementMetierEnum.AttributMotDePasseConnexion}))
            {
                return new WorkflowResponse() { Succeeded = false, UserFriendlyErrorMessage = "La propriété 'ElementMétierMotDePasse' doit être égale à MobilePassword, UserPassword, ScanPassword, AttributMotDePasseDonneurOrdre ou AttributMotDePasseConnexion." };
            }
            // Only reached once all three checks pass. The first failure returns at once, so only
            // one error is reported at a time.
            return base.GetSetupError(context);
        }

        #endregion
    }
}
