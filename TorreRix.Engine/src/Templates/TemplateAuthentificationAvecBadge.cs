using TorreRix.Engine.Attributes.Editing.Filters;
using TorreRix.Engine.Core;
using System.Xml.Serialization;

namespace TorreRix.Engine.Templates
{
    /// <summary>
    /// Badge login: on top of the base authentication settings, says which business element the
    /// scanned badge maps to and an optional fixed barcode format.
    /// </summary>
    [XmlType("TemplateAuthentificationAvecBadge", Namespace = "")]
    public class TemplateAuthentificationAvecBadge : TemplateAuthentificationBase
    {
        #region Private Fields

        /// <summary>
        /// Le format de la chaîne à lire, si l'on force le format de la source.
        /// </summary>
        private string formatCodeABarresSpecifiqueBadge;

        /// <summary>
        /// L'élément de la source à scanner.
        /// </summary>
        private ElementMetierEnum elementMetierScanBadge;

        #endregion Private Fields

        #region Initialization Methods

        public TemplateAuthentificationAvecBadge()
        {
            // By default the scanned badge value is read as the person identifier.
            ElementMetierScanBadge = ElementMetierEnum.IdIndividu;
        }

        #endregion Initialization Methods

        #region Public Attributes

        /// <summary>
        /// Obtient ou définit le format si l'on scanne un code barre qui se rapporte bien au code barre (format unique)
        /// </summary>
        [XmlAttribute]
        public string FormatCodeABarresSpecifiqueBadge
        {
            // Null or empty when the source format is not forced; the value is stored as given
            // with no validation.
            get
            {
                return this.formatCodeABarresSpecifiqueBadge;
            }
            set
            {
                this.formatCodeABarresSpecifiqueBadge = value;
            }
        }

        /// <summary>
        /// Obtient ou définit l'élément de la source associé au code barre.
        /// </summary>
        [XmlAttribute]
        public ElementMetierEnum ElementMetierScanBadge
        {
            get
            {
                return this.elementMetierScanBadge;
            }
            set
            {
                this.elementMetierScanBadge = value;
            }
        }

        #endregion Public Attributes
    }
}
