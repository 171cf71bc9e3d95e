/*
 * Describes, as XML-serialized settings, the package-adding step of a mobile dispatch workflow,
 * and turns those settings into tagged values for the workflow. GetDynamicProperties maps six of
 * the settings to WorkflowTags keys, each paired with a fallback. GetSetupError rejects one
 * contradictory pair of quantity options before deferring to the base class checks.
 */
using TorreRix.Engine.Core.Interfaces;
using System.Xml.Serialization;
using TorreRix.Engine.Core;


namespace TorreRix.Engine.Templates.DispatchMobile
{
    /// <summary>
    /// Namespace is empty, so the element name is matched without an XML namespace.
    /// </summary>
    [XmlType("TemplateAjoutColis",
        Namespace = "")]
    public class TemplateAjoutColis : WorkflowTemplateAbstract
    {
        /// <summary>
        /// Every setting is read from an XML attribute; an absent bool attribute leaves the
        /// property false, and an absent string attribute leaves it null.
        /// </summary>
        [XmlAttribute]
        public bool AfficherSynthese { get; set; }
		
        [XmlAttribute]
        public bool ScanEnContinu { get; set; }

        [XmlAttribute]
        public bool AutoriserSaisieDuPoids { get; set; }

        [XmlAttribute]
        public string CodeUnitePoids { get; set; }

        [XmlAttribute]
        public string LibelleFormulaireAjoutColis { get; set; }

        [XmlAttribute]
        public string ActionAvantAjoutColis { get; set; }

        [XmlAttribute]
        public string CodeEtatHistoriqueColis { get; set; }

        [XmlAttribute]
        public string ActionAnnuler { get; set; }

        [XmlAttribute]
        public string SaufFamilleColis { get; set; }

        [XmlAttribute]
        public string UniquementFamilleColis { get; set; }

        [XmlAttribute]
        public string SaufNatureColis { get; set; }

        [XmlAttribute]
        public string UniquementNatureColis { get; set; }

        [XmlAttribute]
        public string TitreFrmPackageViewModel { get; set; }
		
        [XmlAttribute]
        public bool AutoriserSaisieNatureLibre { get; set; }

        [XmlAttribute]
        public bool UneLigneParQuantite { get; set; }

        [XmlAttribute]
        public string ActionSpecifiqueApresAjoutColis { get; set; }

        [XmlAttribute]
        public string ActionSpecifiqueValidationDesReferencesColis { get; set; }

        [XmlAttribute]
        public bool HidePackageQuantityUserInput { get; set; }

        [XmlAttribute]
        public bool ForcePackageQuantity { get; set; }

        /// <summary>
        /// An absent attribute leaves this count at 0.
        /// </summary>
        [XmlAttribute]
        public int ForcedPackageQuantity { get; set; }

        [XmlAttribute]
        public string AddPackageButtonLabel { get; set; }

        [XmlAttribute]
        public string EndActionLabel { get; set; }

        [XmlAttribute]
        public bool BarcodeMandatory { get; set; }
		
		[XmlAttribute]
		public bool ShowBackButton { get; set; }		
		
		[XmlAttribute]		
		public bool HideReferenceEditButton { get; set; }
		

        /// <summary>
        /// Builds a fresh dictionary on each call, and Route and Context are not used here. Each
        /// entry passes the configured property to FirstNonBlank together with a fallback: a string
        /// from StreamStateHolder, the parent menu action, or a message identifier.
        /// </summary>
        internal override FlowDictionary<string, string> GetDynamicProperties(string Route, WorkflowContext Context)
        {
            FlowDictionary<string, string> lValueMapping = new FlowDictionary<string, string>();

            lValueMapping.Add(WorkflowTags.CODE_UNITE_POIDS, ParsingTools.FirstNonBlank(this.CodeUnitePoids, StreamStateHolder.GetString(-2037996915)));
            lValueMapping.Add(WorkflowTags.LIBELLE_FORM, ParsingTools.FirstNonBlank(this.LibelleFormulaireAjoutColis, StreamStateHolder.GetString(-2037993121)));
            lValueMapping.Add(WorkflowTags.TITRE_FORMULAIRE, ParsingTools.FirstNonBlank(this.TitreFrmPackageViewModel, StreamStateHolder.GetString(-2037993215)));
            // Cancel falls back to ActionMenuParent, inherited from the base template, rather than
            // to a fixed string.
            lValueMapping.Add(WorkflowTags.ACTION_ANNULER, ParsingTools.FirstNonBlank(this.ActionAnnuler, this.ActionMenuParent));
            lValueMapping.Add(WorkflowTags.ADD_PACKAGE_LABEL, ParsingTools.FirstNonBlank(this.AddPackageButtonLabel, StreamStateHolder.GetString(-2037992804)));
            // The fallback here is the identifier WorkflowMessagesIds.Workflow_BarCodeValidated,
            // not a string fetched from StreamStateHolder.
            lValueMapping.Add(WorkflowTags.END_ACTION_LABEL, ParsingTools.FirstNonBlank(this.EndActionLabel, WorkflowMessagesIds.Workflow_BarCodeValidated));

            return lValueMapping;
        }

        /// <summary>
        /// Only one combination fails: HidePackageQuantityUserInput false with ForcePackageQuantity
        /// true, because a forced quantity cannot coexist with a visible quantity input. For
        /// example, Hide=true with Force=true passes through to the base check, as does Force=false
        /// with either Hide value.
        /// </summary>
        internal override IWorkflowResponse GetSetupError(WorkflowContext Context)
        {
            if (!this.HidePackageQuantityUserInput && this.ForcePackageQuantity)
            {
                return new WorkflowResponse()
                {
                    Succeeded = false,
                    UserFriendlyErrorMessage = @"Incompatibilté de paramètrage, impossible de forcer la quantité colis et afficher la saisie de la quantité"
                };
            }

            return base.GetSetupError(Context);
        }
    }
}
