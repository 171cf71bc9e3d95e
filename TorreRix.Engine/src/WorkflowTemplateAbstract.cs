using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Tools;

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace TorreRix.Engine
{
    /// <summary>
    /// Décrit le template adapté à cette librairie.
    /// </summary>
    [XmlType(Namespace = "")]//Permet de retirer les attributs XSI et XSD du XML pour ne pas perdre de la place inutilement
    public abstract class WorkflowTemplateAbstract
    {
        #region Constructeur
        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        protected WorkflowTemplateAbstract()
        {
            // Both input formats start as Normal so that a template with no such attribute still
            // has a defined formatting.
            FormatageSaisieTexte = FormatageTexteEnum.Normal;
            FormatageSaisieCodeABarres = FormatageTexteEnum.Normal;
        }
        #endregion

        #region Méthodes internes virtuelles
        /// <summary>
        /// Permet récupérer les propriétés calculées.
        /// </summary>
        /// <param name="portalModuleName">Le nom du template à utiliser.</param>
        /// <param name="workflowContext">Le contexte du Workflow permettant d'accéder aux informations de l'écran actuel.</param>
        /// <returns>Retourne la liste des valeurs des propriétés générées dynamiquement.</returns>
        internal virtual FlowDictionary<string, string> GetDynamicProperties(string portalModuleName, WorkflowContext workflowContext)
        {
            // Null means no dynamic values; the caller replaces it with an empty dictionary.
            return null;
        }

        /// <summary>
        /// Retourne le nom du template.
        /// </summary>
        /// <returns>Le nom du module utilisé sur l'application web.</returns>
        internal virtual string GetTemplateCodeName()
        {
            return string.Format(CultureInfo.InvariantCulture, Localization.ProcessTemplateCodeName, ReflectionExtensions.GetRuntimeType(this).FullName);
        }
        #endregion

        #region Méthodes internes
        /// <summary>
        /// Permet de retourner un objet de type TemplateDefinition complété aves les informations dynamiquement calculées.
        /// </summary>
        /// <param name="workflowContext">Le contexte d'exécution actuel.</param>
        /// <returns>Retourne la liste des informations.</returns>
        internal WorkflowResponse<TemplateDefinition> BuildTemplateDefinition(WorkflowContext workflowContext)
        {
            // Computed before the dynamic properties so that overrides get the portal module name
            // built from Nom.
            string portalModuleName = string.Format(CultureInfo.InvariantCulture, Localization.PortalModuleName0, Nom);

            var dictionary = GetDynamicProperties(portalModuleName, workflowContext) ?? new FlowDictionary<string, string>();

            if (!dictionary.IsEmpty())
            {
                // The key list is read before the loop, so renaming the entries inside it does not
                // change what is being enumerated.
                foreach (string key in dictionary.GetKeyList())
                {
                    string newKey = NormalizeKeyName(key);

                    // Set comes before Remove so the value is read under the old key while that
                    // key still exists. If the normalized name were the same as the key, the
                    // Remove would drop the entry.
                    dictionary.Set(newKey, dictionary[key]);
                    dictionary.Remove(key);
                }
            }

            // Older templates only set the main menu; the parent menu then reuses it.
            if (ActionMenuParent.IsNullOrWhiteSpace()) //En cas de rétro-compatibilité
            {
                ActionMenuParent = ActionMenuPrincipal;
            }

            // The reverse fallback. After both steps, the two menus are either both empty or both
            // set.
            if (ActionMenuPrincipal.IsNullOrWhiteSpace())
            {
                ActionMenuPrincipal = ActionMenuParent;
            }

            // Dynamic values are already in the dictionary under their normalized names, so the
            // static values filled in here never overwrite them.
            NewMethod(dictionary);

            return TemplateDefinition.LoadFromResource(GetTemplateCodeName(), dictionary);
        }

        /// <summary>
        /// Permet de convertir un nom de propriété en un format exploitable côté web.
        /// </summary>
        /// <param name="key">Le nom à convertir.</param>
        /// <returns>Retourne le nom converti.</returns>
        private static string NormalizeKeyName(string key)
        {
            return string.Format(CultureInfo.InvariantCulture, Localization.PortalVariableName, key);
        }

        /// <summary>
        /// Permet de convertir les propriétés statiques et dynamiques dans un format exploitable par l'application web.
        /// </summary>
        private void NewMethod(FlowDictionary<string, string> parametres)
        {
            //Récupérer la définition des propriétés statiques de l'objet en cours d'exécution
            foreach (var propertyInfo in GetPropertiesType())
            {
                //Convertir le nom de la propriété en un format exploitable côté web
                var variableName = NormalizeKeyName(propertyInfo.Name);

                // Skipped before its value is read, since reading the value calls the getter.
                if (!propertyInfo.CanRead) continue;

                //Si la propriété est présente on ne lit pas la propriété
                if (parametres.ContainsKey(variableName)) continue;

                //Sinon on récupère la valeur de retour à partir de l'objet utilisé
                parametres.Set(variableName, GetValueFromProperty(propertyInfo));
            }

            // The builder is borrowed from a shared pool and must be returned in the finally
            // block, even if reading a property throws.
            StringBuilder stringBuilder = StringBuilderPool.Shared.Get();
            try
            {
                stringBuilder.Append(Localization.PortalParameters);

                //Gérer les valeurs statiques pour le format web
                foreach (var propertyInfo in ReflectionExtensions.GetCachedProperties(ReflectionExtensions.GetTypeHandle(typeof(WorkflowTemplateAbstract))))
                {
                    // These names are left out of the combined parameter string. The filter only
                    // applies to properties declared on this base type, not on derived types.
                    if (propertyInfo.Name.Any(new[]
                    {
                        nameof(DeleguerActionAuChauffeurAffecte),
                        "DescriptionProcessus",
                        "zStateModel"
                    }))
                    {
                        //On ne traite pas les cas supplémentaires
                        continue;
                    }

                    // Every value goes through the same conversion as the individual variables, so
                    // both forms hold the same text for a given property.
                    stringBuilder.Append(
                        string.Format(
                            CultureInfo.InvariantCulture,
                            Localization.PortalParameter,
                            propertyInfo.Name,
                            GetValueFromProperty(propertyInfo)));
                }

                // Stored under the same key as the text that starts the string, which also
                // replaces any dynamic value given under that key.
                parametres.Set(Localization.PortalParameters, stringBuilder.ToString());
            }
            finally
            {
                StringBuilderPool.Shared.Return(stringBuilder);
            }
        }

        /// <summary>
        /// Permet de récupérer les informations de type depuis l'objet en cours d'utilisation.
        /// </summary>
        /// <returns>Retourne les propriétés de type.</returns>
        private IEnumerable<PropertyInfo> GetPropertiesType()
        {
            // Récupérer les propriétés de l'objet en cours d'utilisation
            return ReflectionExtensions.GetCachedProperties(ReflectionExtensions.GetTypeHandle(this));
        }

        /// <summary>
        /// Permet de récupérer la valeur d'une propriété.
        /// </summary>
        /// <param name="propertyInfo">Les informations concernant la propriété.</param>
        /// <returns>Retourne la valeur de la propriété sous forme de chaine de caractères.</returns>
        private string GetValueFromProperty(PropertyInfo propertyInfo)
        {
            // Récupérer la valeur de la propriété
            var value = propertyInfo.GetValue(this, null);

            // Convertir la valeur en String
            if (propertyInfo.PropertyType == typeof(bool))
                return FlowBooleanExtensions.ToBooleanEnglishName((FlowBoolean)(bool)value);
            // A null nullable bool is passed on as a null boxed value to the FlowBoolean cast, so
            // this relies on how that conversion handles null.
            if (propertyInfo.PropertyType == typeof(bool?))
                return FlowBooleanExtensions.ToBooleanEnglishName((FlowBoolean)(bool?)value);
            if (propertyInfo.PropertyType == typeof(FlowBoolean))
                return FlowBooleanExtensions.ToBooleanEnglishName((FlowBoolean)value);
            // A null string is returned as null, not as empty text.
            if (propertyInfo.PropertyType == typeof(string))
                return value as string;
            // Integers are formatted with the invariant culture so the portal gets the same digits
            // whatever the device culture is.
            if (propertyInfo.PropertyType == typeof(int))
                return ((int)value).ToString(CultureInfo.InvariantCulture);

            // Any other type uses its own ToString, so a null value here throws.
            return value.ToString();
        }
        #endregion

        #region Méthodes publiques virtuelles
        /// <summary>
        /// Permet de vérifier les erreurs du template avant de démarrer le processus.
        /// </summary>
        /// <param name="workflowContext">Le contexte de workflow en cours d'exécution.</param>
        /// <returns>Retourne un objet de type WorkflowResponse contenant la raison du problème.</returns>
        internal virtual Core.Interfaces.IWorkflowResponse GetSetupError(WorkflowContext workflowContext)
        {
            // If both scanning and manual entry are turned off, no barcode can be entered at all.
            if (DesactiverScanCodeABarres && MasquerSaisieManuelleCodeABarres)
            {
                return new WorkflowResponse
                {
                    Succeeded = false,
                    UserFriendlyErrorMessage = Localization.BarcodeScannerOrInputDisabled
                };
            }

            if (Nom.IsNullOrWhiteSpace())
            {
                return new WorkflowResponse
                {
                    Succeeded = false,
                    UserFriendlyErrorMessage = Localization.ProcessNameCannotBeEmpty
                };
            }

            // A parent menu means the user has a level to go back to, so the back button and the
            // navigation bar cannot both be hidden.
            if (!string.IsNullOrEmpty(ActionMenuParent) && MasquerBoutonRetour && DesactiverBarreNavigation)
            {
                return new WorkflowResponse
                {
                    Succeeded = false,
                    UserFriendlyErrorMessage = Localization.IfActionMenuParentSetThenYouMustKeepBackButton
                };
            }

            // Checked only after the template's own rules, so a configuration error is reported
            // before any leftover unknown XML fields or attributes.
            return XmlAttributeFilters.CheckErrorsOnTemplateParameters(depreacatedFields, depreacatedAttributes);
        }
        #endregion

        #region Propriétés publiques
        /// <summary>
        /// Le nom du processus géré par cette librairie.
        /// </summary>
        [XmlAttribute]
        public string Nom { get; set; }

        /// <summary>
        /// Le nom du menu dans le menu action affiché lorsque l'utilisateur est au niveau de cette étape.
        /// </summary>
        [XmlAttribute]
        public string ActionMenuPrincipal { get; set; }

        /// <summary>
        /// Le nom du menu dans le menu action affiché lorsque l'utilisateur est au niveau des sous-étapes de cette étape.
        /// </summary>
        [XmlAttribute]
        public string ActionMenuParent { get; set; }

        /// <summary>
        /// Permet de savoir si la barre de navigation doit être masquée sur cet écran.
        /// </summary>
        [XmlAttribute]
        public bool DesactiverBarreNavigation { get; set; }

        /// <summary>
        /// Permet de savoir si la touche retour doit être masquée sur l'écran.
        /// </summary>
        [XmlAttribute]
        public bool MasquerBoutonRetour { get; set; }

        /// <summary>
        /// Le formatage appliqué à la saisie de texte.
        /// </summary>
        [XmlAttribute]
        public FormatageTexteEnum FormatageSaisieTexte { get; set; }

        /// <summary>
        /// Le formatage appliqué à la saisie de codes à barres.
        /// </summary>
        [XmlAttribute]
        public FormatageTexteEnum FormatageSaisieCodeABarres { get; set; }

        /// <summary>
        /// Indique si les données doivent être envoyées immédiatement.
        /// </summary>
        [XmlAttribute]
        public bool EnvoyerImmediatementLesDonnees { get; set; }

        /// <summary>
        /// Indique si l'action est déléguée au chauffeur affecté.
        /// </summary>
        [XmlAttribute]
        public bool DeleguerActionAuChauffeurAffecte { get; set; }

        /// <summary>
        /// Permet de savoir si la date de fin est utilisée.
        /// </summary>
        [XmlAttribute]
        public bool UtiliserLaDateDeFin { get; set; }

        /// <summary>
        /// Permet de définir le code de la catégorie de photo à utiliser lors du chargement d'une photo.
        /// </summary>
        [XmlAttribute]
        public string CodeCategoriePhoto { get; set; }

        /// <summary>
        /// Permet de définir le code de la catégorie de photo à utiliser lors du chargement d'une photo de documents.
        /// </summary>
        [XmlAttribute]
        public string CodeCategoriePhotoDocument { get; set; }

        /// <summary>
        /// Permet de définir le code de la catégorie à utiliser lors du chargement d'une signature.
        /// </summary>
        [XmlAttribute]
        public string CodeCategorieSignature { get; set; }

        /// <summary>
        /// Permet de définir le code de la catégorie de fichier à utiliser lors du chargement d'un fichier.
        /// </summary>
        [XmlAttribute]
        public string CodeCategorieFichier { get; set; }

        /// <summary>
        /// Permet d’autoriser l’ajout de plusieurs photos au lieu d’une seule photo.
        /// </summary>
        [XmlAttribute]
        public bool PhotoMultiple { get; set; }

        /// <summary>
        /// Permet de masquer la prestation ordre à l'utilisateur.
        /// </summary>
        [XmlAttribute]
        public bool MasquerPrestationOrdre { get; set; }

        /// <summary>
        /// Permet de masquer le Code-barres colis à l'utilisateur.
        /// </summary>
        [XmlAttribute]
        public bool MasquerCodeBarresColis { get; set; }

        /// <summary>
        /// Permet de masquer le commentaire d'ordre à l'utilisateur.
        /// </summary>
        [XmlAttribute]
        public bool MasquerCommentaireOrdre { get; set; }

        /// <summary>
        /// Permet de masquer la saisie manuelle des codes à barres dans cet écran.
        /// </summary>
        [XmlAttribute]
        public bool MasquerSaisieManuelleCodeABarres { get; set; }

        /// <summary>
        /// Désactiver le scan de codes à barres dans cet écran.
        /// </summary>
        [XmlAttribute]
        public bool DesactiverScanCodeABarres { get; set; }

        /// <summary>
        /// Permet de définir le code de l'image de fond de l'écran en cours.
        /// </summary>
        [XmlAttribute]
        public string NomPngFondFormulaire { get; set; }
        #endregion

        #region Depreacted
        /// <summary>
        /// Permet de lire les champs qui ne sont plus utilisés.
        /// </summary>
        [XmlAnyElement]
        public object[] depreacatedFields;//Permet d'accepter les champs qui ont disparus lors de l'upgrade

        /// <summary>
        /// Permet de lire les propriétés qui ne sont plus utilisées.
        /// </summary>
        [XmlAnyAttribute]
        public System.Xml.XmlAttribute[] depreacatedAttributes;//Permet d'accepter les propriétés qui ont disparus lors de l'upgrade
        #endregion
    }
}
