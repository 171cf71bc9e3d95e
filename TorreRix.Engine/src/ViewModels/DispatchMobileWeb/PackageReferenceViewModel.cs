namespace TorreRix.Engine.ViewModels.DispatchMobileWeb
{
    using TorreRix.Engine.API.DispatchMobile;
    using TorreRix.Engine.API.DispatchWeb;
    using TorreRix.Engine.Core.ExtensionMethods;
    using Newtonsoft.Json;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Xml.Serialization;

    /// <summary>
    /// Contient les données d'une référence colis d'un colis.
    /// </summary>
    public sealed class PackageReferenceViewModel : ViewModelBase
    {
        #region Properties

        /// <summary>
        /// Obtient ou définit la valeur de l'index de la référence colis.
        /// </summary>
        public int Index { get; set; }

        /// <summary>
        /// Obtient ou définit la valeur du libellé de la référence colis.
        /// </summary>
        /// <remarks>
        /// Le libellé ne peut pas être vide ou null.
        /// </remarks>
        public string Libelle { get; set; }

        /// <summary>
        /// Obtient ou définit la valeur de la référence colis.
        /// </summary>
        /// <remarks>
        /// La valeur doit être comprise entre la taille minimum et maximum.
        /// </remarks>
        public string Valeur { get; set; }

        /// <summary>
        /// Obtient ou définit la valeur une fois renseignée, la référence colis est obligatoire.
        /// </summary>
        /// <remarks>
        /// Cette propriété n'est envoyée qu'une fois la navette prise en charge.
        /// </remarks>
        public bool IsStrictlyMandatory { get; set; }

        /// <summary>
        /// Obtient ou définit la valeur pour savoir si la référence colis doit être obligatoirement saisie.
        /// </summary>
        /// <remarks>
        /// Tant que la navette n'a pas été prise en charge, seule IsMandatory est à true.
        /// En issue de prise en charge, IsStrictlyMandatory prend la main.
        /// </remarks>
        public bool IsMandatory { get; set; }

        /// <summary>
        /// Obtient ou définit la valeur du texte descriptif de la référence colis.
        /// </summary>
        public string Reference { get; set; }

        /// <summary>
        /// Obtient ou définit la valeur permettant de savoir si le descriptif doit s'afficher.
        /// </summary>
        public bool Visible { get; set; }

        /// <summary>
        /// Obtient ou définit la valeur permettant de savoir si la référence colis doit s'afficher sur smartphone.
        /// </summary>
        public bool IsMobileVisible { get; set; }

        /// <summary>
        /// Obtient ou définit la valeur de l'Id du colis.
        /// </summary>
        public int IdColis { get; set; }

        /// <summary>
        /// Obtient ou définit la valeur permettant de savoir si la référence colis est proposée depuis une liste de choix.
        /// </summary>
        public bool IsReferenceForcedFromList { get; set; }

        /// <summary>
        /// Obtient ou définit la valeur pour les choix possibles de la référence colis.
        /// </summary>
        public List<string> AvailableValues { get; set; }

        /// <summary>
        /// Obtient si la saisie obligatoire de la référence colis est respectée.
        /// </summary>
        [JsonIgnore]
        [XmlIgnore]
        internal bool IsValueRequired
        {
            get
            {
                // Only a reference both visible on mobile and mandatory needs a non-blank value;
                // every other combination counts as satisfied.
                return this.IsMobileVisible && this.IsMandatory ? !Valeur.IsNullOrWhiteSpace() : true;
            }
        }

        /// <summary>
        /// Obtient si la saisie de la référence colis est valide.
        /// </summary>
        /// <see cref="IsMandatory"/>
        /// <see cref="Valeur"/>
        [JsonIgnore]
        [XmlIgnore]
        internal bool IsValueValid
        {
            get
            {
                // A reference hidden on mobile cannot be entered there, so it is never reported
                // invalid whatever its value or mandatory flag.
                if (!this.IsMobileVisible)
                {
                    return true;
                }

                // An empty or blank value is valid exactly when the reference is not mandatory;
                // list checks are skipped for it.
                if (this.Valeur.IsNullOrWhiteSpace())
                {
                    return !this.IsMandatory;
                }

                // A value outside the choice list fails only when the choice is forced and the
                // list holds at least one entry; an empty or null list lets any value through.
                if (this.IsReferenceForcedFromList && !AvailableValues.IsCollectionNullOrEmpty() && !AvailableValues.SafeContains(Valeur, true))
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Obtient ou définit la référence colis en cache.
        /// </summary>
        internal PackageReferenceCache PackageReference { get; private set; }

        /// <summary>
        /// Référence colis mobile associée à la référence colis.
        /// </summary>
        internal PackageNatureReference PackageNatureReference { get; private set; }

        /// <summary>
        /// Référence colis web associée à la référence colis.
        /// </summary>
        internal TorreRix.Engine.API.DispatchWeb.PackageReference DispatchWebPackageReference { get; private set; }
 
        #endregion

        #region Constructors

        /// <summary>
        /// Initialise une nouvelle effectuation de référence colis depuis un colis mobile.
        /// </summary>
        /// <param name="p">Colis concerné</param>
        /// <param name="packageNature">Nature de colis</param>
        /// <param name="packageReference">Référence colis</param>
        /// <param name="hidePackageReferenceLabel">Permet de savoir si on doit afficher le label de la référence colis ou uniquement sa valeur</param>
        /// <param name="isStrictlyMandatory">Permet de savoir si la référence colis doit être renseignée après prise en charge</param>
        internal PackageReferenceViewModel(TorreRix.Engine.API.DispatchMobile.Package p, TorreRix.Engine.API.DispatchMobile.PackageNature packageNature, PackageReferenceCache packageReference, bool hidePackageReferenceLabel, bool isStrictlyMandatory)
            : this(packageNature, packageReference, hidePackageReferenceLabel, isStrictlyMandatory)
        {
            // The package id is set only here; the other constructors leave IdColis at zero.
            this.IdColis = p.Id;
        }

        /// <summary>
        /// Initialise une nouvelle effectuation de référence colis depuis le colis web.
        /// </summary>
        /// <param name="packageNature">Colis web contenant les références colis</param>
        /// <param name="packageReference">Référence colis</param>
        /// <param name="hidePackageReferenceLabel">Permet de savoir si on doit afficher le label de la référence colis ou uniquement sa valeur</param>
        /// <param name="isStrictlyMandatory">Permet de savoir si la référence colis doit être renseignée après prise en charge</param>
        internal PackageReferenceViewModel(TorreRix.Engine.API.DispatchWeb.Package packageNature, PackageReferenceCache packageReference, bool hidePackageReferenceLabel, bool isStrictlyMandatory)
        {
            this.PackageReference = packageReference;

            // Mobile visibility follows the cached label only, even when a fallback label is
            // shown.
            this.IsMobileVisible = !packageReference.Label.IsNullOrWhiteSpace();

            if (packageNature != null)
            {
                // The web reference is matched on Index; with no match, the label falls back to
                // the numbered default and the forced-list flag stays false.
                this.DispatchWebPackageReference = packageNature.PackageReferences.SafeFirstOrDefault(item => item.Index == packageReference.Index);
            }

            if (!hidePackageReferenceLabel)
            {
                // Label precedence: cached label, then the web reference label, then a numbered
                // default. Index is zero-based, so index 2 gives "Référence 3".
                this.Libelle = packageReference.Label.IsNullOrWhiteSpace() ? this.DispatchWebPackageReference != null ? this.DispatchWebPackageReference.Label : string.Format(CultureInfo.InvariantCulture, "Référence {0}", packageReference.Index + 1) : packageReference.Label;

                if (this.PackageReference != null && !this.PackageReference.Value.IsNullOrWhiteSpace())
                {
                    // The display text is built only when a value exists, so a reference without
                    // value stays invisible; the trailing space is part of the text.
                    this.Reference = string.Format(CultureInfo.InvariantCulture, "{0} : {1} ", this.Libelle, this.PackageReference.Value);
                }
            }
            else
            {
                // With the label hidden, the display text is the raw value alone.
                this.Reference = this.PackageReference.Value;
            }

            // Visible depends on Reference, so it must be computed after Reference is set in
            // either branch.
            this.Visible = !this.Reference.IsNullOrWhiteSpace();
            this.Index = packageReference.Index;
            this.Valeur = packageReference.Value;
            this.IsMandatory = packageReference.IsMandatory;
            this.IsStrictlyMandatory = isStrictlyMandatory;

            if (this.DispatchWebPackageReference != null)
            {
                // The web package gives only the forced flag, never the values, so AvailableValues
                // stays empty and the list check in IsValueValid never rejects a value.
                this.IsReferenceForcedFromList = this.DispatchWebPackageReference.IsValueChoiceForced;
            }

            // Always an empty list here; serializers and IsValueValid see an empty list rather
            // than null.
            this.AvailableValues = new List<string>();
        }

        /// <summary>
        /// Initialise une nouvelle effectuation de référence colis depuis la nature de colis mobile.
        /// </summary>
        /// <param name="packageNature">Nature de colis mobile</param>
        /// <param name="packageReference">Référence colis</param>
        /// <param name="hidePackageReferenceLabel">Permet de savoir si on doit afficher le label de la référence colis ou uniquement sa valeur</param>
        /// <param name="isStrictlyMandatory">Permet de savoir si la référence colis doit être renseignée après prise en charge</param>
        internal PackageReferenceViewModel(TorreRix.Engine.API.DispatchMobile.PackageNature packageNature, PackageReferenceCache packageReference, bool hidePackageReferenceLabel, bool isStrictlyMandatory)
        {
            this.PackageReference = packageReference;

            this.IsMobileVisible = !packageReference.Label.IsNullOrWhiteSpace();

            if (packageNature != null)
            {
                // The mobile nature reference is matched on Index and supplies both the fallback
                // label and the choice list.
                this.PackageNatureReference = packageNature.PackageNatureReferences.SafeFirstOrDefault(item => item.Index == packageReference.Index);
            }

            if (!hidePackageReferenceLabel)
            {
                // Same label precedence as the web constructor, with the nature reference label as
                // second choice.
                this.Libelle = packageReference.Label.IsNullOrWhiteSpace() ? this.PackageNatureReference != null ? this.PackageNatureReference.Label : string.Format(CultureInfo.InvariantCulture, "Référence {0}", packageReference.Index + 1) : packageReference.Label;

                if (this.PackageReference != null && !this.PackageReference.Value.IsNullOrWhiteSpace())
                {
                    this.Reference = string.Format(CultureInfo.InvariantCulture, "{0} : {1} ", this.Libelle, this.PackageReference.Value);
                }
            }
            else
            {
                this.Reference = this.PackageReference.Value;
            }

            this.Visible = !this.Reference.IsNullOrWhiteSpace();
            this.Index = packageReference.Index;
            this.Valeur = packageReference.Value;
            this.IsMandatory = packageReference.IsMandatory;
            this.IsStrictlyMandatory = isStrictlyMandatory;

            if (PackageNatureReference != null)
            {
                this.IsReferenceForcedFromList = PackageNatureReference.IsReferenceForcedFromList;
                // The choice list is the values of the nature reference's choices, in the same
                // order.
                this.AvailableValues = PackageNatureReference.ReferenceValues.SafeConvertAll(item => item.Value);
            }
            else
            {
                // Without a matching nature reference the list is empty and the forced flag keeps
                // its default false.
                this.AvailableValues = new List<string>();
            }

        }

        #endregion

        #region Methods

        /// <summary>
        /// Retourne une chaine de caractère qui représente l'objet en cours.
        /// </summary>
        /// <returns>Chaine de caractère qui représente l'objet en cours</returns>
        public override string ToString()
        {
            // Never returns null, so callers can concatenate or compare the result directly.
            return this.Valeur ?? string.Empty;
        }

        #endregion
    }
}
