namespace TorreRix.Engine.Templates.DispatchWeb
{
    using System;
    using System.Xml.Serialization;
    using TorreRix.Engine;
    using TorreRix.Engine.ActivityDescoverers;
    using TorreRix.Engine.Context.Data;
    using TorreRix.Engine.Core;

    /// <summary>
    /// Template pour les listes de missions en mode web.
    /// </summary>
    [XmlType("TemplateListeMissionsWeb", Namespace = "")]
    public class TemplateListeMissionsWeb : WorkflowTemplateAbstract
    {
        #region Private Fields

        /// <summary>
        /// Action à exécuter quand on clique sur un entête d'ordre de tri.
        /// </summary>
        private string actionOrdre;

        /// <summary>
        /// La couleur de fond de l'entête affichée lors d'un tri
        /// </summary>
        private string couleurFondEnteteOrdre;

        /// <summary>
        /// La couleur du libellé de l'entête affichée lors d'un tri
        /// </summary>
        private string couleurLibelleEnteteOrdre;

        /// <summary>
        /// Indique s'il faut charger le client de la commande ou non.
        /// </summary>
        private bool chargerClient;

        /// <summary>
        /// Indique s'il faut charger la photo du chauffeur ou non.
        /// </summary>
        private bool chargerPhotoChauffeur;

        /// <summary>
        /// Stored independently of ChargerPhotoChauffeur; nothing here makes one depend on the
        /// other.
        /// </summary>
        private bool chargerPhotoChauffeurAuClick;

        /// <summary>
        /// Number of missions shown per page of the list.
        /// </summary>
        private int nombreResultatParPage;
        #endregion Private Fields

        #region Constructors

        public TemplateListeMissionsWeb()
        {
            // The page size defaults to 10 when the attribute is absent from the XML; the value is
            // not checked, so zero or a negative number is stored as given.
            this.NombreResultatParPage = 10;
        }

        #endregion Constructors

        #region Internal Overriden Methods

        /// <inheritdoc/>
        internal override FlowDictionary<string, string> GetDynamicProperties(string locale, WorkflowContext context)
        {
            FlowDictionary<string, string> dico = new FlowDictionary<string, string>();
            // The button colour key reads the sort header background; when that attribute is blank
            // the literal placeholder text is returned instead of an empty value.
            dico.Add("CouleurBoutonTrierAZ", ParsingTools.FirstNonBlank(new string[] { this.CouleurFondEnteteOrdre, "[CouleurFondEnteteOrdre=\"\"]" }));
            // Same fallback rule as above: a blank label colour yields the placeholder string
            // naming the attribute.
            dico.Add("CouleurLibelleEnteteOrdre", ParsingTools.FirstNonBlank(new string[] { this.CouleurLibelleEnteteOrdre, "[CouleurLibelleEnteteOrdre=\"\"]" }));
            return dico;
        }

        #endregion Internal Overriden Methods

        #region Public Attributes

        /// <summary>
        /// Obtient ou définit l'action à exécuter quand on clique sur un bouton de tri.
        /// </summary>
        [XmlAttribute]
        public string ActionOrdre
        {
            get { return this.actionOrdre; }
            set { this.actionOrdre = value; }
        }

        [XmlAttribute]
        public string CouleurFondEnteteOrdre
        {
            get { return this.couleurFondEnteteOrdre; }
            set { this.couleurFondEnteteOrdre = value; }
        }

        [XmlAttribute]
        public string CouleurLibelleEnteteOrdre
        {
            get { return this.couleurLibelleEnteteOrdre; }
            set { this.couleurLibelleEnteteOrdre = value; }
        }

        [XmlAttribute]
        public bool ChargerClient
        {
            get { return this.chargerClient; }
            set { this.chargerClient = value; }
        }

        [XmlAttribute]
        public bool ChargerPhotoChauffeur
        {
            get { return this.chargerPhotoChauffeur; }
            set { this.chargerPhotoChauffeur = value; }
        }

        [XmlAttribute]
        public bool ChargerPhotoChauffeurAuClick
        {
            get { return this.chargerPhotoChauffeurAuClick; }
            set { this.chargerPhotoChauffeurAuClick = value; }
        }

        [XmlAttribute]
        public int NombreResultatParPage
        {
            get { return this.nombreResultatParPage; }
            set { this.nombreResultatParPage = value; }
        }
        #endregion Public Attributes
    }
}
