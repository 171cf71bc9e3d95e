using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Xml.Serialization;
using TorreRix.Engine.Core.Attributes;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Core.Resources.Culture;
using TorreRix.Engine.Core.Utilities;
using TorreRix.Engine.Enums;
using TorreRix.Engine.ExtensionMethods;
using TorreRix.Engine.Interfaces;
using TorreRix.Engine.ViewModels;
using Newtonsoft.Json;

namespace TorreRix.Engine.Controls
{
    /// <summary>
    /// Registers the nested enum and SortTypeEnum with the XML serializer, since both are written
    /// as attribute values of derived controls.
    /// </summary>
    [XmlInclude(typeof(AutocompleteTextBoxAbstract.AutocompletionTypeEnum))]
    [XmlInclude(typeof(SortTypeEnum))]
    public abstract partial class AutocompleteTextBoxAbstract : AutocompleteBaseAbstract, IDataSourceProxy, IAggregationSettings, IIteratorSettings, IRequestApiTarget
    {
        /// <summary>
        /// Holds the suggestion text from the last lookup. It is cleared on each attach so a new
        /// attach never reuses text left over from a previous run.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        private string _lastSuggestionText;

        /// <summary>
        /// Attribute that indicates whether putting a selected ViewModel as the data source or not for further use.
        /// The guaranteed type of data source is the type of ViewModel if this option is active. If the ViewModelValue property 
        /// points to another element rather than ViewModel the data source will contain the corresponding  element and not the ViewModel.
        /// </summary>
        [XmlAttribute]
        public bool ReplaceDataSourceBySelectedItem { 
            get; 
            set; 
        } 

        /// <summary>
        /// Attribute that indicates the path to get the value part of a ViewModel from a data source.
        /// This count as main attribute for Autocomplete controls, does not have any default value and must be set.
        /// </summary>
        [XmlAttribute]
        public string ValuePath { get; set; }

        /// <summary>
        /// Attribute that indicates the path to get the text part of a ViewModel from a data source.
        /// It defaults to ValuePath if this attribute is not defined.
        /// </summary>
        [XmlAttribute]
        public string TextPath { get; set; }

        /// <summary>
        /// Attribute that indicates the path to get the suggestion part of a ViewModel from a data source.
        /// It defaults to ValuePath if this attribute is not defined.
        /// </summary>
        [XmlAttribute]
        public string SuggestionPath { get; set; }        

        /// <summary>
        /// Attribute that defines the default behavior to display the suggestions (the default value is <c>AutocompletionTypeEnum.Aucun</c>).
        /// Current possible values are:
        ///  - Aucun that means NO AUTOCOMPLETION is done after the text is filled; only suggestions of the back-end will be displayed, if any;
        ///  - CommencePar shows all the autocompletions that start with the text entered;
        ///  - CommenceParCaseInsensitive shows all the autocompletions that start with the text entered, case insensitive;
        ///  - FiniPar shows all the autocompletions that ends with the text entered;
        ///  - FiniParCaseInsensitive shows all the autocompletions that ends with the text entered, case insensitive;
        ///  - Contient shows all the autocompletions that contains the text entered;
        ///  - ContientCaseInsensitive shows all the autocompletions that contains the text entered, case insensitive;
        /// </summary>
        [XmlAttribute]
        public AutocompletionTypeEnum AutocompletionType { get; set; }

        /// <summary>
        /// Defines kind of business object assigned to data source used in case none is specified manually in automation flow.
        /// Complete description for this properties is available on class <c>ElementMetierEnum</c>.
        /// </summary>
        [XmlAttribute]
        public ElementMetierEnum BusinessObjectSource { get; set; }


        /// <summary>
        /// If provided, this source will be used instead of data source itself to assign items to iterate on.
        /// If data source is a view model list, it is recommanded to use this property to avoid forcing gateway to provide view model list in consummation contracts.
        /// </summary>
        [XmlAttribute]
        public IterateurSourceEnum IteratorSource { get; set; }

        /// <summary>
        /// Path used to extract the items to iterate on in the source object.
        /// </summary>
        [XmlAttribute]
        public string DataSourcePath { get; set; }

        /// <summary>
        /// Attribute that indicates if the context will be sent to the back-end.
        /// </summary>
        [XmlAttribute]
        public bool UseContext { get; set; }

        /// <summary>
        /// When true, the back-end will have to return both items and total count of available elements.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool ReturnItemCount { get; set; }

        /// <summary>
        /// Attribute that defines if the suggestions are provided from the back-end just once or each time the autocompletion
        /// control is needed. It defaults to false, meaning that each time the autocomplete box changes, a call to the back-end to request suggestions
        /// is performed.
        /// </summary>
        [XmlAttribute]
        public bool FindSuggestionsOnlyOnce { get; set; }


        /// <summary>
        /// Attribute that disables the suggestions memory when it is necessary that the suggestions should be searched every time.
        /// It defaults to false. Note that if the FindSuggestionsOnlyOnce attribute is activated, it will be able to disable
        /// the suggestions memory control.
        /// </summary>
        [XmlAttribute]
        public bool DisableSuggestionsCache  { get; set; }

        /// <summary>
        /// This activity aims to inform the back-end that the application needs the list of suggestions.
        /// This is thus an activity that will happen a certain number of times (once if the suggestions are only retrieved once for instance).
        /// One should register the business method as on this workflow match. One will be able to use the properties filled by the user (through
        /// the attribute UseContext) for instance to do the proper queries.
        /// The result of the query MUST be a list of <c>IAutocompleteViewModel</c>. The list will then be used to inform the back-end and fill the control itself.
        /// Note that this activity must not be used to show a list of elements for the user to choose. If it is the case, please use the <c>DataGridBoxAbstract</c> control.
        /// </summary>
        [XmlAttribute]
        public string OnGetSuggestions { get; set; }

        /// <summary>
        /// Attribute that defines the Suggestions or ViewModels returned by the back-end
        /// </summary>
        [JsonIgnore, XmlIgnore]
        public IList ViewModels { get; set; }

        /// <summary>
        /// Contains next page index value if server provided one on lastest back-end communication.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        public int? NextViewModelsPageIndex { get;  set; }

        /// <summary>
        /// Indicates if the new page provided by the server on last back-end communication is the last available page.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        public bool EndOfPaginatedViewModels { get;  set; }

        internal override void ResetInternalFlagsBeforeAttach(WorkflowContext workflowContext)
        {
            // Cleared before the view model value is restored from the JSON extended data, then
            // the base reset runs last, so stale suggestion text never survives a reattach.
            _lastSuggestionText = null;
            ControlStateTracker.FillViewModelValueFromJsonExtendedData(this);
            base.ResetInternalFlagsBeforeAttach(workflowContext);
        }

        [JsonIgnore]
        [XmlIgnore]
        [WorkflowControlPropertyWriteAccessAttribute(true)]
        internal object CurrentObject
        {
            set
            {
                var workflowContext = CreateWorkflowContext();
                // A null value becomes an empty AutocompleteViewModel, which clears the input
                // instead of failing. An AutocompleteViewModel is used as given; any other object
                // is mapped through ValuePath, TextPath and SuggestionPath.
                var viewModel = value == null ? new AutocompleteViewModel() :
                                value is AutocompleteViewModel ? (AutocompleteViewModel)value : ConvertToAutocompleteViewModel(value, workflowContext);
                InternalSetUserInput(viewModel, workflowContext);
            }
        }

        /// <summary>
        /// Gets or sets the api with which the query will be executed.
        /// </summary>
        [XmlAttribute]
        public RequestApiDestinationEnum Api { get; set; }

        /// <summary>
        /// Internal Proxy to the back-end in charge of contact the back-end and handle the pagination data.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        public IForeachPaginationProxy PaginationProxy { get; set; }


        /// <summary>
        /// Number of elements to display by virtual page.
        /// As not all back-end support this feature when the value is under 0, 
        /// it is the responsiblity of the back-end to provide proper default value in this case.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(0)]
        public int MaxPageSize { get; set; }

        /// <summary>
        /// Filters of the listed ViewModels. 
        /// </summary>
        [XmlAttribute]
        public string FilterBy { get; set; }


        /// <summary>
        /// List of included values separated by |. 
        /// </summary>
        [XmlAttribute]
        public string FilteredValuesIncluded { get; set; }

        /// <summary>
        /// List of excluded values separated by |. 
        /// </summary>
        [XmlAttribute]
        public string FilteredValuesExcluded { get; set; }

        /// <summary>
        /// Use contains in filteres instead of equals. 
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool UseContainsForFilter { get; set; }

        /// <summary>
        /// Indicates if we show group or we show items.
        /// </summary>
        [XmlAttribute]
        public string GroupBy { get; set; }

        /// <summary>
        /// Indicates if we hide item having an empty group name
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool ExcludeEmptyGroupName { get; set; }

        /// <summary>
        /// Indicates if we sum by
        /// </summary>
        [XmlAttribute]
        public string SumBy { get; set; }

        /// <summary>
        /// Attribute that defines the Sorting attribute from the collection 
        /// </summary>
        [XmlAttribute]
        public string SortBy { get; set; }

        /// <summary>
        /// Illustrates from what collection we are sourcing the variable
        /// </summary>
        [XmlAttribute]
        public string FromCollection { get; set; }

        /// <summary>
        /// Attribute that defines the attribute to merge by
        /// </summary> 
        [XmlAttribute]
        public string MergeBy { get; set; }

        /// <summary>
        /// Attribute that indicates if we should skip the null value or not when we merge the collection
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool SkipEmptyMerge { get; set; }

        /// <summary>
        /// Attribute that defines the default text to display when we use the minimum or the maximum aggregation function
        /// </summary>
        [XmlAttribute]
        public string MinMaxDefault { get; set; }

        /// <summary>
        /// Attribute that defines the attribute to get the minimum from  
        /// </summary>
        [XmlAttribute]
        public string MinBy { get; set; }

        /// <summary>
        /// Attribute that defines the attribute to get the maximum from  
        /// </summary>
        [XmlAttribute]
        public string MaxBy { get; set; }

        /// <summary>
        /// Attribute that defines the attribute to get the average from  
        /// </summary>
        [XmlAttribute]
        public string AvgBy { get; set; }

        /// <summary>
        /// Separator to use to separate the items we are merging
        /// </summary>
        [XmlAttribute]
        public string MergeSeparator { get; set; }

        /// <summary>
        /// Order to sort with 
        /// </summary>
        [XmlAttribute]
        public SortDirectionEnum SortOrder { get; set; }

        /// <summary>
        /// The sort type can be either alphabetic or numeric.
        /// Alphabetic is the default type.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(SortTypeEnum.Alphabetic)]
        public SortTypeEnum SortType { get; set; }

        /// <summary>
        /// Kept for older definitions that still use the boolean form. Hidden from editors;
        /// SortType is the property to use.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool UseNumericSort
        {
            // Derived from SortType: true only when the sort type is Numeric.
            get { return SortType == SortTypeEnum.Numeric; }

            set
            {
                // Setting true switches to Numeric, while setting false leaves SortType unchanged.
                // A false value read after SortType can therefore never reset a numeric sort.
                if (value)
                    SortType = SortTypeEnum.Numeric;
            }
        }

        /// <summary>
        /// Activity raised before the items are filtered.
        /// </summary>
        [XmlAttribute]
        public string OnBeforeFilteringItems { get; set; }

        /// <summary>
        /// Sets every source to undefined, so Check fails until exactly one source has been
        /// configured.
        /// </summary>
        protected AutocompleteTextBoxAbstract()
        {
            IteratorSource = IterateurSourceEnum.NonDefini;
            BusinessObjectSource = ElementMetierEnum.NonDefini;
            AutocompletionType = AutocompletionTypeEnum.Aucun;
            // Autocompletion starts from a single character unless a definition overrides it.
            MinAutocompletionLength = 1;
            Api = RequestApiDestinationEnum.NotSet;
            // Matches the DefaultValue declared on SortType, so a control left at the default
            // writes no attribute.
            SortType = SortTypeEnum.Alphabetic;
        }

        private string GetAutocompleteViewModelValueFromObject(object item, WorkflowContext workflowContext)
        {
            // The value is produced by replacing tags in ValuePath against the item. The selection
            // lookup compares this same string, so both places must use this method.
            return WorkflowEngine.ReplaceTagsInternal(workflowContext, ValuePath, item);
        }

        private AutocompleteViewModel ConvertToAutocompleteViewModel(object item, WorkflowContext workflowContext)
        {
            string text, suggestion;
            var value = GetAutocompleteViewModelValueFromObject(item, workflowContext);
            // TextPath and SuggestionPath fall back to ValuePath when not set, using the same tag
            // replacement as the value.
            text = WorkflowEngine.ReplaceTagsInternal(workflowContext, TextPath ?? ValuePath, item);
            suggestion = WorkflowEngine.ReplaceTagsInternal(workflowContext, SuggestionPath ?? ValuePath, item);
            // Object keeps the source item so a later selection can put it back as the data
            // source.
            return new AutocompleteViewModel(value, text, suggestion) { Object = item };
        }

        private List<AutocompleteViewModel> GetSuggestionFromViewModels(WorkflowContext workflowContext)
        {
            // Always returns a new list, never null, so callers can filter it without a null
            // check.
            if (ViewModels.IsListNullOrEmpty())
                return new List<AutocompleteViewModel>();
            // Each raw item is mapped through the three paths, and the original item is kept in
            // Object for later selection.
            return ViewModelBase.ToViewModels<object, AutocompleteViewModel>(ViewModels, item => ConvertToAutocompleteViewModel(item, workflowContext), this.DataSource, workflowContext);
        }


        /// <summary>
        /// For Aucun, and for any value not listed, the list is left untouched. A null Text is
        /// compared as an empty string, so such items survive only when the entered text is empty.
        /// </summary>
        private void NativeAutocompleteFilter(List<AutocompleteViewModel> list, string text)
        {
            switch (AutocompletionType)
            {
                case AutocompletionTypeEnum.CommencePar:
                    // Ordinal comparison: with text "ab", "abc" is kept and "Abc" is removed.
                    list.RemoveAll(item => !(item.Text ?? string.Empty).StartsWith(text, StringComparison.Ordinal));
                    break;
                case AutocompletionTypeEnum.CommenceParCaseInsensitive:
                    // Ignores case, so with text "ab" both "abc" and "ABC" are kept.
                    list.RemoveAll(item => !(item.Text ?? string.Empty).StartsWith(text, StringComparison.OrdinalIgnoreCase));
                    break;
                case AutocompletionTypeEnum.FiniPar:
                    list.RemoveAll(item => !(item.Text ?? string.Empty).EndsWith(text, StringComparison.Ordinal));
                    break;
                case AutocompletionTypeEnum.FiniParCaseInsensitive:
                    list.RemoveAll(item => !(item.Text ?? string.Empty).EndsWith(text, StringComparison.OrdinalIgnoreCase));
                    break;
                case AutocompletionTypeEnum.Contient:
                    // IndexOf returns -1 when the text is absent, so only items whose Text holds
                    // the entered text survive.
                    list.RemoveAll(item => (item.Text ?? string.Empty).IndexOf(text, StringComparison.Ordinal) < 0);
                    break;
                case AutocompletionTypeEnum.ContientCaseInsensitive:
                    list.RemoveAll(item => (item.Text ?? string.Empty).IndexOf(text, StringComparison.OrdinalIgnoreCase) < 0);
                    break;
            }
        }

        /// <summary>
        /// Only the global, user, system and template variable slots are accepted as a business
        /// object source. Any other defined value fails Check with the unknown element message.
        /// </summary>
        private static bool IsAutocompletionSourceAllowedFor(ElementMetierEnum elementMetierEnum)
        {
            return elementMetierEnum.Any(
                ElementMetierEnum.VariableGlobale1, ElementMetierEnum.VariableGlobale2,
                ElementMetierEnum.VariableGlobale3, ElementMetierEnum.VariableGlobaleUtilisateur1,
                ElementMetierEnum.VariableGlobaleUtilisateur2, ElementMetierEnum.VariableGlobaleUtilisateur3,
                ElementMetierEnum.VariableSysteme1, ElementMetierEnum.VariableSysteme2, ElementMetierEnum.VariableSysteme3,
                ElementMetierEnum.VariableTemplate1, ElementMetierEnum.VariableTemplate2, ElementMetierEnum.VariableTemplate3,
                ElementMetierEnum.VariableUtilisateur1, ElementMetierEnum.VariableUtilisateur2, ElementMetierEnum.VariableUtilisateur3);
        }

        internal override IWorkflowResponse Check(WorkflowContext workflowContext)
        {
            // Counts the configured suggestion sources. Exactly one of BusinessObjectSource,
            // IteratorSource or OnGetSuggestions must be set: zero fails as missing, and two or
            // more fail as incompatible.
            var checkCount = (BusinessObjectSource != ElementMetierEnum.NonDefini ? 1 : 0)
                            + (IteratorSource != IterateurSourceEnum.NonDefini ? 1 : 0)
                             + (OnGetSuggestions.IsNullOrWhiteSpace() ? 0 : 1);
            if (checkCount <= 0)
                return new WorkflowResponse() { Succeeded = false, UserFriendlyErrorMessage = ErrorCulture.AUTOCOMPLETE_MISSING_BUSINESS_SOURCE };

            // Check incompatible element have been set
            if (checkCount > 1)
                return new WorkflowResponse() { Succeeded = false, UserFriendlyErrorMessage = ErrorCulture.AUTOCOMPLETE_INCOMPATIBLE_BUSINESS_SOURCE };

            // Check value path is set if it is needed
            if (BusinessObjectSource != ElementMetierEnum.NonDefini || IteratorSource != IterateurSourceEnum.NonDefini)
            {
                // ValuePath is required only for the business object and iterator sources. For
                // OnGetSuggestions the back-end returns view models directly. A whitespace-only
                // path counts as missing.
                if (ValuePath.IsNullOrWhiteSpace())
                    return new WorkflowResponse() { Succeeded = false, UserFriendlyErrorMessage = ErrorCulture.AUTOCOMPLETE_MISSING_VALUE_PATH };

                // Check that kind of autocompletion is supported
                if (BusinessObjectSource != ElementMetierEnum.NonDefini && !IsAutocompletionSourceAllowedFor(BusinessObjectSource))
                    return new WorkflowResponse() { Succeeded = false, UserFriendlyErrorMessage = string.Format(CultureInfo.InvariantCulture, ErrorCulture.AUTOCOMPLETE_UNKNOWN_ELEMENT_METIER, BusinessObjectSource.ToString()) };
            }
            // The base checks run only after all of this control's own source checks have passed.
            return base.Check(workflowContext);
        }

        protected void InitWatermark(WorkflowContext workflowContext)
        {
            // Throws before any tag replacement is attempted. The error message text is passed as
            // the exception's parameter name.
            if (workflowContext == null)
                throw new ArgumentNullException(ErrorCulture.AUTOCOMPLETE_MISSING_WORKFLOW_CONTEXT);
            // The watermark comes from Description, with its tags resolved against the current
            // data source.
            SetWatermark(WorkflowEngine.ReplaceTagsInternal(workflowContext, Description, DataSource));
        }

        /// <summary>
        /// Sets the user input and, if requested, replaces the data source by the selected item.
        /// </summary>
        internal override void InternalSetUserInput(AutocompleteViewModel autocompleteViewModel, WorkflowContext workflowContext)
        {
            if (ReplaceDataSourceBySelectedItem)
            {
                // An attached Object takes priority, so the data source becomes the exact selected
                // item and no value lookup is done.
                if (autocompleteViewModel.Object != null)
                    DataSource = autocompleteViewModel.Object;
                else if (!ViewModels.IsListNullOrEmpty() && autocompleteViewModel.Value != null)
                {
                    //First we se if the value is present
                    foreach (var item in ViewModels)
                    {
                        // Compares with string equality, so the match is ordinal and
                        // case-sensitive. When several items resolve to the same value, the first
                        // one in ViewModels wins.
                        if (GetAutocompleteViewModelValueFromObject(item, workflowContext) == autocompleteViewModel.Value)
                        {
                            DataSource = item;
                            // Returns straight away so the base call at the end of the method runs
                            // only once for this path.
                            base.InternalSetUserInput(autocompleteViewModel, workflowContext);
                            return;
                        }
                    }
                    //If we did not succeed we try the text 
                    var suggestion = QuerySuggestion(autocompleteViewModel.Text, workflowContext).SafeFirstOrDefault(item => item.Value == autocompleteViewModel.Value);
                    // When no item matches, the data source falls back to the
                    // AutocompleteViewModel itself. Its type can then differ from the items in
                    // ViewModels.
                    DataSource = suggestion != null ? suggestion.Object : autocompleteViewModel;
                }
                else
                {
                    // Reached when there is no Object and either ViewModels is empty or Value is
                    // null. The view model itself becomes the data source.
                    DataSource = autocompleteViewModel;
                }
            }
            // Runs for every path except the early return above, whether or not the data source
            // was replaced.
            base.InternalSetUserInput(autocompleteViewModel, workflowContext);
        }

        /// <summary>
        /// The values are explicit and Aucun is 0, so an unset field means no local filtering.
        /// </summary>
        public enum AutocompletionTypeEnum
        {
            Aucun = 0,
            CommencePar = 1,
            CommenceParCaseInsensitive = 2,
            FiniPar = 3,
            FiniParCaseInsensitive = 4,
            Contient = 5,
            ContientCaseInsensitive = 6,
        }
    }
}
