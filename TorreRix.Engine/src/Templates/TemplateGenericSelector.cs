/*
 * Holds the settings of a selector workflow template as XML attributes and checks that they are
 * complete before the template is used. The constructor sets numeric and flag defaults, so a
 * deserialized instance keeps those values for any attribute absent from the XML.
 * GetDynamicProperties builds a string dictionary of sixteen entries, each pairing a configured
 * property with a fallback string from StreamStateHolder. GetSetupError checks required settings
 * in a fixed order and returns a failed WorkflowResponse for the first one missing, deferring to
 * the base class only when all of them pass.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Xml.Serialization;
using TorreRix.Engine;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Controls;
using TorreRix.Engine.Core.Interfaces;


namespace TorreRix.Engine.Templates
{
    /// <summary>
    /// An empty namespace keeps the element unqualified in the XML. XmlInclude registers the
    /// autocompletion enum type with the serializer alongside the TypeAutocompletion property.
    /// </summary>
    [XmlType("TemplateGenericSelector",Namespace = "")]
    [XmlInclude(typeof(AutocompleteTextBoxAbstract.AutocompletionTypeEnum))]
    public class TemplateGenericSelector : WorkflowTemplateAbstract
    {
        /// <summary>
        /// XmlSerializer creates the object through this parameterless constructor before reading
        /// attributes, so these assignments act as defaults for attributes missing from the XML.
        /// Every property not assigned here starts at its CLR default: null strings, false flags
        /// and zero integers, including ElementMetier, which GetSetupError then rejects.
        /// </summary>
        public TemplateGenericSelector()
        { 
            NombreElementsMaximum = 10;
            LongueurMinimumAutocompletion = 3;
            TypeAutocompletion = AutocompleteTextBoxAbstract.AutocompletionTypeEnum.Aucun;
            HauteurAutomatiqueConteneurChips = true;
            TailleTexteBoutonAjouterElement = 8;
            TailleTexteBoutonSupprimerElement = 8;
            // A chained assignment gives both footer buttons the same text size of 10, while most
            // other text sizes default to 8.
            TailleTexteBoutonFooterOk = TailleTexteBoutonFooterCancel =10;
            TailleTexteChips = 8;
            TailleTexteBindingList = 8;
            TailleTexteLibelleBoutonSupprimerToutChips = 8;
            HauteurAutomatiqueConteneurChips = true;
            TailleImageToutSupprimerChips = 20;
        }


        /// <summary>
        /// Each entry key is the matching property name with a lowercase first letter. The value
        /// comes from FirstNonBlank, called with the configured property first and a
        /// StreamStateHolder string second. The name and context parameters are not read here. Only
        /// these sixteen properties get a fallback; every other property is left out of the
        /// dictionary.
        /// </summary>
        internal override FlowDictionary<string, string> GetDynamicProperties(string name, WorkflowContext context)
        {
            var flowDictionary = new FlowDictionary<string, string>();
            // A new array is built for every entry, so the configured value always sits at index 0
            // and the StreamStateHolder string at index 1.
            flowDictionary.Add("couleurFondBoutonListeElements", ParsingTools.FirstNonBlank(new string[] { CouleurFondBoutonListeElements, StreamStateHolder.GetString(-2038077859) }));
            flowDictionary.Add("couleurPictogrammeBoutonListeElements", ParsingTools.FirstNonBlank(new string[] { CouleurPictogrammeBoutonListeElements, StreamStateHolder.GetString(-2038000481) }));
            flowDictionary.Add("libelleVotreSelection", ParsingTools.FirstNonBlank(new string[] { LibelleVotreSelection, StreamStateHolder.GetString(-2038077941) }));
            flowDictionary.Add("libelleBoutonAjouterElement", ParsingTools.FirstNonBlank(new string[] { LibelleBoutonAjouterElement, StreamStateHolder.GetString(-2038077457) }));
            flowDictionary.Add("couleurBoutonAjouterElementActif", ParsingTools.FirstNonBlank(new string[] { CouleurBoutonAjouterElementActif, StreamStateHolder.GetString(-2038077505) }));
            flowDictionary.Add("couleurBoutonAjouterElementInactif", ParsingTools.FirstNonBlank(new string[] { CouleurBoutonAjouterElementInactif, StreamStateHolder.GetString(-2038077628) }));
            flowDictionary.Add("couleurTexteVotreSelection", ParsingTools.FirstNonBlank(new string[] { CouleurTexteVotreSelection, StreamStateHolder.GetString(-2038077675) }));
            flowDictionary.Add("couleurTexteBoutonFooterOk", ParsingTools.FirstNonBlank(new string[] { CouleurTexteBoutonFooterOk, StreamStateHolder.GetString(-2038077654) }));
            flowDictionary.Add("couleurTexteBoutonFooterCancel", ParsingTools.FirstNonBlank(new string[] { CouleurTexteBoutonFooterCancel, StreamStateHolder.GetString(-2038079241) }));
            flowDictionary.Add("couleurTexteTitreFormulaireModal", ParsingTools.FirstNonBlank(new string[] { CouleurTexteTitreFormulaireModal, StreamStateHolder.GetString(-2037987548) }));
            // Margin values are kept as strings, like the other spacing and size properties, so no
            // numeric parsing happens before they reach the dictionary.
            flowDictionary.Add("marginAllConteneurChips", ParsingTools.FirstNonBlank(new string[] { MarginAllConteneurChips, StreamStateHolder.GetString(-2037957153) }));
            flowDictionary.Add("libelleBoutonSupprimerToutChips", ParsingTools.FirstNonBlank(new string[] { LibelleBoutonSupprimerToutChips, StreamStateHolder.GetString(-2038079362) }));
            flowDictionary.Add("marginAllConteneurCorpsFormulaireModal", ParsingTools.FirstNonBlank(new string[] { MarginAllConteneurCorpsFormulaireModal, StreamStateHolder.GetString(-2038079013) }));
            flowDictionary.Add("couleurFondChips", ParsingTools.FirstNonBlank(new string[] { CouleurFondChips, StreamStateHolder.GetString(-2038001413) }));
            flowDictionary.Add("couleurTexteChips", ParsingTools.FirstNonBlank(new string[] { CouleurTexteChips, StreamStateHolder.GetString(-2038001494) }));
            flowDictionary.Add("couleurCroixChips", ParsingTools.FirstNonBlank(new string[] { CouleurCroixChips, StreamStateHolder.GetString(-2038001595) }));

            // The dictionary is newly created on each call, so callers never share entries across
            // calls.
            return flowDictionary;

        }

        /// <summary>
        /// Integer properties without an explicit value in the XML keep the constructor value; this
        /// one starts at 20.
        /// </summary>
        [XmlAttribute]
        public int TailleImageToutSupprimerChips { get; set; }

        /// <summary>
        /// When true, GetSetupError requires TexteChips to be filled in, and that check runs before
        /// any other.
        /// </summary>
        [XmlAttribute]
        public bool ModeChips { get; set; }

        [XmlAttribute]
        public string TexteChips { get; set; }

        [XmlAttribute]
        public string TooltipChips { get; set; }
        
        [XmlAttribute]
        public string LibelleBoutonSupprimerToutChips { get; set; }

        [XmlAttribute]
        public string CouleurTexteLibelleBoutonSupprimerToutChips { get; set; }
        
        [XmlAttribute]
        public string CouleurFondChips { get; set; }

        [XmlAttribute]
        public string CouleurTexteChips { get; set; }

        [XmlAttribute]
        public string CouleurCroixChips { get; set; }

        [XmlAttribute]
        public string HauteurCroixChips { get; set; }

        /// <summary>
        /// DefaultValue tells XmlSerializer to leave the attribute out of the output when the
        /// property equals 9. The starting value on a new instance still comes from the
        /// constructor, which sets 8.
        /// </summary>
        [DefaultValue(9)]
        [XmlAttribute]
        public int TailleTexteChips { get; set; }

        [XmlAttribute]
        public int TailleTexteLibelleBoutonSupprimerToutChips { get; set; }

        /// <summary>
        /// The constructor sets this to true, which matches the declared default, so a true value
        /// is not written to the XML.
        /// </summary>
        [XmlAttribute][DefaultValue(true)]
        public bool HauteurAutomatiqueConteneurChips { get; set; }

        [XmlAttribute]
        public string CouleurBordureConteneurChips { get; set; }
        [XmlAttribute]
        public string CouleurFondConteneurChips { get; set; }

        /// <summary>
        /// A value of 0, which is also the starting value, is omitted when serializing.
        /// </summary>
        [XmlAttribute][DefaultValue(0)]
        public int EpaisseurBordureConteneurChips { get; set; }

        [XmlAttribute][DefaultValue(false)]
        public bool ExtruderConteneurChips { get; set; }

        /// <summary>
        /// Heights and widths are free-form strings here, while
        /// HauteurConteneurBindingListSousAutocomplete is an int.
        /// </summary>
        [XmlAttribute]
        public string HauteurConteneurChips { get; set; }

        [XmlAttribute]
        public string ClassConteneurChips { get; set; }

        [XmlAttribute]
        public string HauteurPourcentageConteneurChips { get; set; }
        [XmlAttribute]
        public string LargeurConteneurChips { get; set; }

        [XmlAttribute]
        public string MarginAllConteneurChips { get; set; }

        [XmlAttribute]
        public string PaddingAllConteneurChips { get; set; }

        [XmlAttribute]
        public string LargeurPourcentageConteneurBindingList { get; set; }


        [XmlAttribute]
        public bool AfficherFooterFormulaireModal { get; set; }

        [XmlAttribute]
        public string CouleurTexteBoutonFooterOk { get; set; }

        [XmlAttribute]
        public string CouleurTexteBoutonFooterCancel { get; set; }

        [XmlAttribute]
        public string CouleurFondBoutonFooterOk { get; set; }

        [XmlAttribute]
        public string CouleurFondBoutonFooterCancel { get; set; }

        [XmlAttribute]
        public string ActionBoutonFooterOk { get; set; }

        [XmlAttribute]
        public string ActionBoutonFooterCancel { get; set; }

        [XmlAttribute]
        public int TailleTexteBoutonFooterOk { get; set; }

        [XmlAttribute]
        public int TailleTexteBoutonFooterCancel { get; set; }

        [XmlAttribute]
        public bool AfficherHeaderFormulaireModal { get; set; }

        [XmlAttribute]
        public string CouleurFondHeaderFormulaireModal { get; set; }

        [XmlAttribute]
        public string CouleurTexteCroixFermerFormulaireModal { get; set; }

        [XmlAttribute]
        public string CouleurTexteTitreFormulaireModal { get; set; }

        /// <summary>
        /// When no attribute is present, this starts false, because the constructor does not set
        /// it.
        /// </summary>
        [XmlAttribute]
        public bool HauteurAutomatiqueConteneurBindingListSousAutocomplete { get; set; }

        [XmlAttribute]
        public int HauteurConteneurBindingListSousAutocomplete{ get; set; }


        [XmlAttribute]
        public bool AfficherBindingListSousAutoComplete { get; set; }


        [XmlAttribute]
        public string MarginAllConteneurCorpsFormulaireModal{ get; set; }


        [XmlAttribute]
        [DefaultValue(9)]
        public int TailleTexteBindingList { get; set; }

        [XmlAttribute]
        public string CouleurTexteVotreSelection { get; set; }

        [XmlAttribute]
        public string CouleurTexteBindingListHeader { get; set; }

        [XmlAttribute]
        public string CouleurTexteBindingList { get; set; }

        [XmlAttribute]
        public int TailleTexteBoutonAjouterElement { get; set; }

        [XmlAttribute]
        public int TailleTexteBoutonSupprimerElement { get; set; }

        [XmlAttribute]
        public string CouleurBoutonAjouterElementActif { get; set; }

        [XmlAttribute]
        public string CouleurBoutonAjouterElementInactif { get; set; }

        [XmlAttribute]
        public string LibelleBoutonAjouterElement { get; set; }

        [XmlAttribute]
        public string LibelleVotreSelection { get; set; }
        #region PROPRIETES vue Autocomplete

        [XmlAttribute]
        public string ActionAvantInitialisation { get; set; }

        /// <summary>
        /// Starts at 3 from the constructor when no attribute overrides it.
        /// </summary>
        [XmlAttribute]
        public int LongueurMinimumAutocompletion { get; set; }

        [XmlAttribute]
        public string Actif { get; set; }

        /// <summary>
        /// Hidden from IntelliSense but still serialized as an attribute. It is a string rather
        /// than a bool, so ShouldSerializeMandatory decides whether it counts as set.
        /// </summary>
        [XmlAttribute]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string Obligatoire { get; set; }

        /// <summary>
        /// The method is public with no parameters and returns bool, and it reads only Obligatoire.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeMandatory()
        {
            // Null, empty or whitespace gives false, and so does the exact text "False". The
            // comparison is ordinal and case-sensitive, so "false" or "FALSE" gives true, as does
            // "True" or any other text.
            return !String.IsNullOrWhiteSpace(this.Obligatoire) && this.Obligatoire != "False";
        }

        [XmlAttribute]
        public string ActionToucheEntree { get; set; }

        [XmlAttribute]
        public string ActionChangementSelection { get; set; }

        [XmlAttribute]
        public string ValeurInitiale { get; set; }

        /// <summary>
        /// GetSetupError treats the underlying value 0 as unset, and 0 is also what a new instance
        /// holds until the XML supplies a value.
        /// </summary>
        [XmlAttribute]
        public ElementMetierEnum ElementMetier { get; set; }

        [XmlAttribute]
        public string LibelleEntete1 { get; set; }

        [XmlAttribute]
        public string CouleurFondFormulaire { get; set; }

        [XmlAttribute]
        public string CouleurFondBoutonListeElements { get; set; }

        [XmlAttribute]
        public string CouleurPictogrammeBoutonListeElements { get; set; }

        [XmlAttribute]
        public string LibelleEntete2 { get; set; }

        [XmlAttribute]
        public string LibelleEntete3 { get; set; }

        [XmlAttribute]
        public string BindingColonne1 { get; set; }

        [XmlAttribute]
        public string BindingColonne2 { get; set; }

        [XmlAttribute]
        public string BindingColonne3 { get; set; }
        [XmlAttribute]
        public bool ToujourAfficherColonnes2 { get; set; }
        [XmlAttribute]
        public bool ToujourAfficherColonnes3 { get; set; }

        /// <summary>
        /// ValuePath, SuggestionPath and TextPath must all be non-blank for GetSetupError to
        /// succeed.
        /// </summary>
        [XmlAttribute]
        public string ValuePath { get; set; }

        [XmlAttribute]
        public string SuggestionPath { get; set; }

        [XmlAttribute]
        public string TextPath { get; set; }

        [XmlAttribute]
        public string Description { get; set; }

        [XmlAttribute]
        public string ActionSuggestion { get; set; }

        [XmlAttribute]
        public string ActionIterateurTousLesElementsDisponibles { get; set; }
        
        [XmlAttribute]
        public string ActionIterateurListe { get; set; }

        /// <summary>
        /// Starts at 10 from the constructor. It is serialized like any other int attribute and has
        /// no range check here.
        /// </summary>
        [XmlAttribute]
        public int NombreElementsMaximum { get; set; }

        [XmlAttribute]
        public string ActionElementSelectionne { get; set; }

        [XmlAttribute]
        public string LibelleAutocomplete { get; set; }

        [XmlAttribute]
        public string TitreFormulaireModal { get; set; }

        /// <summary>
        /// Serialized as the enum member name, and it starts at Aucun from the constructor.
        /// </summary>
        [XmlAttribute]
        public AutocompleteTextBoxAbstract.AutocompletionTypeEnum TypeAutocompletion { get; set; }

        #endregion

        /// <summary>
        /// Each check returns immediately, so only the first missing setting is reported, in this
        /// order: chips text when ModeChips is on, ActionSuggestion, ValuePath, SuggestionPath,
        /// TextPath, LibelleEntete1, BindingColonne1, ActionIterateurListe, ElementMetier. Every
        /// message includes context.ActionId to identify the failing action. For example, if
        /// ValuePath and TextPath are both blank, only the ValuePath message comes back.
        /// </summary>
        internal override IWorkflowResponse GetSetupError(WorkflowContext context)
        {
            // TexteChips is checked only when ModeChips is true. A template with chips turned off
            // may leave the text empty.
            if (ModeChips && TexteChips.IsNullOrWhiteSpace())
            {
                return new WorkflowResponse { Succeeded = false, UserFriendlyErrorMessage = $"TemplateGenericSelector : actionId {context.ActionId} : la chips est activé mais le texte est vide " };
            }

            // The columns, headers and actions for columns 2 and 3, and
            // ActionIterateurTousLesElementsDisponibles, are not checked, so they may stay unset.
            if (ActionSuggestion.IsNullOrWhiteSpace())
            {
                return new WorkflowResponse
                {
                    Succeeded = false,
                    UserFriendlyErrorMessage = $"TemplateGenericSelector : actionId {context.ActionId} : " +
                                               $"ActionSuggestion non paramétré"
                };
            }
            if (ValuePath.IsNullOrWhiteSpace())
            {
                return new WorkflowResponse
                {
                    Succeeded = false,
                    UserFriendlyErrorMessage = $"TemplateGenericSelector : actionId {context.ActionId} : " +
                                               $"ValuePath non paramétré"
                };
            }
            if (SuggestionPath.IsNullOrWhiteSpace())
            {
                return new WorkflowResponse
                {
                    Succeeded = false,
                    UserFriendlyErrorMessage = $"TemplateGenericSelector : actionId {context.ActionId} : " +
                                               $"SuggestionPath non paramétré"
                };
            }
            if (TextPath.IsNullOrWhiteSpace())
            {
                return new WorkflowResponse
                {
                    Succeeded = false,
                    UserFriendlyErrorMessage = $"TemplateGenericSelector : actionId {context.ActionId} : " +
                                               $"TextPath non paramétré"
                };
            }

            if (LibelleEntete1.IsNullOrWhiteSpace())
            { 
                return new WorkflowResponse
                {
                    Succeeded = false,
                    UserFriendlyErrorMessage = $"TemplateGenericSelector : actionId {context.ActionId} : " +
                                               $"LibelleEntete1 non paramétré"
                };
            }
            if (BindingColonne1.IsNullOrWhiteSpace())
            {
                return new WorkflowResponse
                {
                    Succeeded = false,
                    UserFriendlyErrorMessage = $"TemplateGenericSelector : actionId {context.ActionId} : " +
                                               $"BindingColonne1 non paramétré"
                };
            }

            if (ActionIterateurListe.IsNullOrWhiteSpace())
            {
                return new WorkflowResponse
                {
                    Succeeded = false,
                    UserFriendlyErrorMessage = $"TemplateGenericSelector : actionId {context.ActionId} : " +
                                               $"ActionIterateurListe non paramétré"
                };
            }
            // The enum is cast to int so that the unset value 0 is caught whether or not the enum
            // declares a named member for it.
            if ((int)ElementMetier == 0)
            {
                return new WorkflowResponse
                {
                    Succeeded = false,
                    UserFriendlyErrorMessage = $"TemplateGenericSelector : actionId {context.ActionId} : " +
                                               $"ElementMetier non paramétré"
                };
            }

            // This runs only after every local check has passed, so the base class's checks are
            // reached last and its result is returned unchanged.
            return base.GetSetupError(context);
        }
        
    }
}
