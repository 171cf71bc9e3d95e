/*
 * Holds the settings of a chips template, read from and written to XML attributes. The
 * constructor's starting values agree with the DefaultValue attributes on the same properties.
 * XmlSerializer leaves an attribute out when its value equals the DefaultValue and does not assign
 * it on reading, so an object read from XML keeps the constructor value for any attribute that is
 * missing. GetSetupError checks two rules about the data source before passing control to the base
 * class. GetDynamicProperties sends seven chip style values through ParseAndGetValeur into a
 * dictionary keyed by property name.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Core.ExtensionMethods;

namespace TorreRix.Engine.Templates
{
    /// <summary>
    /// The XML element type name is TemplateChips with an empty namespace, and the two enums are
    /// declared to the serializer through XmlInclude.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute("TemplateChips", Namespace = "")]
    [XmlInclude(typeof(IterateurSourceEnum))]
    [XmlInclude(typeof(SortDirectionEnum))]
    public class TemplateChips : WorkflowTemplateAbstract
    {
        /// <summary>
        /// Each value set here must change together with the DefaultValue attribute of the same
        /// property; if the two disagree, a value equal to the attribute is not written and then
        /// comes back as the constructor value on reading.
        /// </summary>
        public TemplateChips()
        {

            this.Api = RequestApiDestinationEnum.NotSet;
            // NonDefini is the one SourceMetier value that lets a non-blank Source pass the second
            // check in GetSetupError.
            this.SourceMetier = IterateurSourceEnum.NonDefini;

            this.HauteurAutomatiqueConteneur = true;
            this.FiltrerSuivantContexte = true;

            // ArrondiChips has no DefaultValue attribute, so 50 is written to the XML like any
            // other value.
            this.ArrondiChips = 50;

            this.Limite = 0;

            this.TypeInitialisationLibelleChips = TypeInitialisationEnum.Libre;

            this.TailleTexteChips = 9;

            this.TailleTexteLibelleBoutonSupprimerTout = 9;
        }

        /// <summary>
        ///     Récupère le dictionnaire des propriétés spécifiques du template en cours.
        /// </summary>
        /// <param name="pTemplateName">Nom du template.</param>
        /// <param name="pContext">Objet WorkflowContext qui permet de transmettre les propriétés.</param>
        /// <returns>Le dictionnaire.</returns>
        internal override FlowDictionary<string, string> GetDynamicProperties(string pTemplateName, WorkflowContext pContext)
        {
            // Only these seven style properties go into the dictionary; no other property of this
            // class is added here.
            var props = new FlowDictionary<string, string>();

            // Each key is the same text as the receiver of ParseAndGetValeur, so renaming one
            // without the other changes what the entry holds.
            props.Add("CouleurFondChips", "CouleurFondChips".ParseAndGetValeur(this.CouleurFondChips)); //Mettre la couleur de fond des chips
            props.Add("MarginAllChips", "MarginAllChips".ParseAndGetValeur(this.MarginAllChips)); //Mettre la marge de toute les chips
            props.Add("PaddingAllChips", "PaddingAllChips".ParseAndGetValeur(this.PaddingAllChips)); //Mettre la marge intérieur du chips
            props.Add("CouleurTexteChips", "CouleurTexteChips".ParseAndGetValeur(this.CouleurTexteChips)); //Mettre la couleur de texte du chips
            props.Add("CouleurCroix", "CouleurCroix".ParseAndGetValeur(this.CouleurCroix)); //Mettre la couleur de la croix
            props.Add("TailleImageToutSupprimer", "TailleImageToutSupprimer".ParseAndGetValeur(this.TailleImageToutSupprimer)); //Mettre la taille pour tout supprimer
            props.Add("HauteurCroix", "HauteurCroix".ParseAndGetValeur(this.HauteurCroix)); //Mettre la hauteur de la croix

            return props;
        }

        /// <summary>
        /// Récupération du TemplateEngine
        /// </summary>
        internal override IWorkflowResponse GetSetupError(WorkflowContext pContext)
        {
            // Null only until the base validation fills it; the two local checks return their own
            // responses directly.
            IWorkflowResponse vResponse;
           
            //CONTROLES CHAMPS OBLIGATOIRES
            if (this.SourceMetier == IterateurSourceEnum.DataSource &&
                    this.DataSourcePath.IsNullOrWhiteSpace() &&
                    this.ActionIterateur.IsNullOrWhiteSpace())
                return new WorkflowResponse()
                {
                    Succeeded = false,
                    UserFriendlyErrorMessage = Constants.CNST_ER_MSG_ERREUR_CHAMP_OBLIGATOIRE_CHIPS
                };

            // Rule two: Source and SourceMetier cannot both be given. For example, Source "x" with
            // SourceMetier DataSource and a DataSourcePath passes rule one and fails here. If both
            // rules fail, rule one's message is the one returned, because it runs first.
            if (!Source.IsNullOrWhiteSpace() && this.SourceMetier != IterateurSourceEnum.NonDefini)
                return new WorkflowResponse()
                {
                    Succeeded = false,
                    UserFriendlyErrorMessage = Constants.CNST_ER_MSG_ERREUR_SOURCE_ET_SOURCEMETIER_SPECIFIES
                };

            // Reached only when both local rules pass; the base response is returned as is.
            vResponse = base.GetSetupError(pContext);

            return vResponse;
        }

        [XmlAttribute]
        public string ActionIterateurSectionChips { get; set; }

        [XmlAttribute]
        public string ActionClicBoutonSupprimerTout { get; set; }

        [XmlAttribute]
        public string TailleImageToutSupprimer { get; set; }

        [XmlAttribute]
        public string CouleurImageToutSupprimer { get; set; }

        [XmlAttribute]
        public string CouleurTexteLibelleBoutonSupprimerTout { get; set; }

        [XmlAttribute]
        public string LibelleBoutonSupprimerTout { get; set; }

        /// <summary>
        /// Matches the 9 set in the constructor, so a label size of 9 is left out of the XML.
        /// </summary>
        [DefaultValue(9)]
        [XmlAttribute]
        public int TailleTexteLibelleBoutonSupprimerTout { get; set; }

        /// <summary>
        /// The constructor sets true, so only false is written.
        /// </summary>
        [DefaultValue(true)]
        [XmlAttribute]
        public bool HauteurAutomatiqueConteneur { get; set; }

        [XmlAttribute]
        public string CouleurBordureConteneur { get; set; }

        [XmlAttribute]
        public string CouleurFondConteneur { get; set; }

        /// <summary>
        /// A border thickness of 0 matches the default and is not written.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(0)]
        public int EpaisseurBordureConteneur { get; set; }

        [XmlAttribute]
        [DefaultValue(false)]
        public bool ExtruderConteneur { get; set; }

        [XmlAttribute]
        public string HauteurConteneur { get; set; }

        [XmlAttribute]
        public string ClassConteneur { get; set; }

        [XmlAttribute]
        public string HauteurPourcentageConteneur { get; set; }

        [XmlAttribute]
        public string LargeurConteneur { get; set; }

        [XmlAttribute]
        public string MarginAllConteneur { get; set; }

        [XmlAttribute]
        public string PaddingAllConteneur { get; set; }

        [XmlAttribute]
        public string CouleurFondChips { get; set; }

        /// <summary>
        /// Serialized every time, because no DefaultValue is declared; the constructor sets 50.
        /// </summary>
        [XmlAttribute]
        public int ArrondiChips { get; set; }

        [XmlAttribute]
        public string MarginAllChips { get; set; }

        [XmlAttribute]
        public string PaddingAllChips { get; set; }

        [XmlAttribute]
        public string CouleurBordureChips { get; set; }

        [XmlAttribute]
        public string CouleurFondSurvolChips { get; set; }

        [XmlAttribute]
        [DefaultValue(0)]
        public int EpaisseurBordureChips { get; set; }

        [XmlAttribute]
        public string ClassConteneurChips { get; set; }

        [XmlAttribute]
        public string ActionAvantAffichageChips { get; set; }

        [XmlAttribute]
        [DefaultValue(false)]
        public bool Extruder { get; set; }

        [XmlAttribute]
        public string ActionClicCroixChips { get; set; }

        [XmlAttribute]
        public string CouleurCroix { get; set; }

        [XmlAttribute]
        public string ActionAvantAffichageCroix { get; set; }

        [XmlAttribute]
        public string HauteurCroix { get; set; }

        [XmlAttribute]
        public string CouleurTexteChips { get; set; }

        [XmlAttribute]
        public string TexteChips { get; set; }

        [XmlAttribute]
        public string TooltipChips { get; set; }

        [XmlAttribute]
        public string ActionClickChips { get; set; }

        [XmlAttribute]
        public string ActionDoubleClickChips { get; set; }

        [XmlAttribute]
        public string ClassLibelleChips { get; set; }

        [XmlAttribute]
        [DefaultValue(false)]
        public bool TexteChipsEnGras { get; set; }

        /// <summary>
        /// Goes with the constructor's 9; any other size is written.
        /// </summary>
        [DefaultValue(9)]
        [XmlAttribute]
        public int TailleTexteChips { get; set; }

        /// <summary>
        /// Libre is both the constructor value and the default that is not written.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(TypeInitialisationEnum.Libre)]
        public TypeInitialisationEnum TypeInitialisationLibelleChips { get; set; }

        /// <summary>
        /// Checked against SourceMetier in GetSetupError: it may be non-blank only while
        /// SourceMetier is NonDefini.
        /// </summary>
        [XmlAttribute]
        public string Source { get; set; }

        /// <summary>
        /// Starts as NonDefini in the constructor; DataSource turns on the mandatory-field check on
        /// DataSourcePath and ActionIterateur.
        /// </summary>
        [DefaultValue(IterateurSourceEnum.NonDefini)]
        [XmlAttribute]
        public IterateurSourceEnum SourceMetier { get; set; }

        /// <summary>
        /// Together with ActionIterateur, one of the two fields that meets rule one when
        /// SourceMetier is DataSource.
        /// </summary>
        [XmlAttribute]
        public string DataSourcePath { get; set; }

        [XmlAttribute]
        public string ActionFiltrageInitial { get; set; }

        [DefaultValue(false)]
        [XmlAttribute]
        public bool AgregerLesDonneesDansLesIterateurs { get; set; }

        /// <summary>
        /// Set to NotSet in the constructor, so the attribute only shows up for other API
        /// destinations.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(RequestApiDestinationEnum.NotSet)]
        public RequestApiDestinationEnum Api { get; set; }

        [XmlAttribute]
        public string ColonnePourFiltrage { get; set; }

        [XmlAttribute]
        public string ValeurPourExclusion { get; set; }

        [XmlAttribute]
        public string ValeurPourFiltrage { get; set; }

        /// <summary>
        /// True in the constructor, so the XML carries this attribute only when it is false.
        /// </summary>
        [DefaultValue(true)]
        [XmlAttribute]
        public bool FiltrerSuivantContexte { get; set; }

        [XmlAttribute]
        public string FusionnerPar { get; set; }

        /// <summary>
        /// Set to 0 in the constructor, so a missing attribute reads back as 0.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(0)]
        public int Limite { get; set; }

        [XmlAttribute]
        public string TrierPar { get; set; }

        /// <summary>
        /// Ascendant is left out of the XML; a reader that finds no attribute keeps whatever value
        /// the object already had.
        /// </summary>
        [DefaultValue(SortDirectionEnum.Ascendant)]
        [XmlAttribute]
        public SortDirectionEnum SensDuTri { get; set; }

        [XmlAttribute]
        public string SommePar { get; set; }

        [XmlAttribute]
        public string GrouperPar { get; set; }

        [XmlAttribute]
        [DefaultValue(false)]
        public bool IterateurVirtuel { get; set; }

        /// <summary>
        /// Meets rule one alone for a DataSource setup, even when DataSourcePath is blank.
        /// </summary>
        [XmlAttribute]
        public string ActionIterateur { get; set; }

        [XmlAttribute]
        [DefaultValue(false)]
        public bool TriNumerique { get; set; }

        [DefaultValue(false)]
        [XmlAttribute]
        public bool SectionVirtuelle { get; set; }

        [XmlAttribute]
        public string IdentifiantSectionChips { get; set; }
    }
}
