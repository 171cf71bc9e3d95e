/*
 * Holds the persisted settings and per-run state of a flow control that iterates over a data
 * source. XML attributes hold the source, filtering, sorting, grouping, aggregation, merge, limit
 * and pagination settings. Ignored properties hold runtime pagination and cache lists, which are
 * never written with the definition. Validation checks the iterator source before the base checks
 * run. Resetting before attach clears tracked flags before the base reset.
 */
using TorreRix.Engine.Actions;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Enums;
using TorreRix.Engine.Interfaces;

using Newtonsoft.Json;

using System.Collections;
using System.ComponentModel;
using System.Xml.Serialization;

namespace TorreRix.Engine.Controls
{
	/// <summary>
	/// XmlSerializer is told about these enum types so it can handle them in attributes on this
	/// class and its subclasses.
	/// </summary>
	[XmlInclude(typeof(IterateurSourceEnum))]
	[XmlInclude(typeof(SortDirectionEnum))]
	[XmlInclude(typeof(SortTypeEnum))]
	public abstract class IteratorBasedControlAbstract : FlowControl, IPagedDataSource, IPaginationSettings, IIterationSettings, IDataSourceSettings, IIteratorSettings, IDataSourceProxy, IAggregationSettings, IRequestApiTarget
	{
		/// <summary>
		/// Alias of Constants.ExtendedTrue that other code in the assembly can use as a default
		/// value.
		/// </summary>
		internal const string DefaultMandatoryValue = Constants.ExtendedTrue;

		#region Operations

		private string m_source;
		/// <summary>
		/// XmlSerializer leaves out attributes whose value equals their DefaultValue, so each
		/// initializer here must match that attribute. Otherwise an omitted value would come back
		/// as the initializer rather than the declared default.
		/// </summary>
		private IterateurSourceEnum m_iteratorSource = IterateurSourceEnum.NonDefini;
		private string m_dataSourcePath;
		private string m_sumBy;
		private string m_groupBy;
		private bool m_excludeEmptyGroupName;
		private string m_sortBy;
		private SortDirectionEnum m_sortOrder = SortDirectionEnum.Ascendant;
		private string m_filterBy;
		private string m_filteredValuesIncluded;
		private string m_filteredValuesExcluded;
		/// <summary>
		/// Starts true to match the DefaultValue(true) on UseContext; a serialized false is written
		/// out and restored explicitly.
		/// </summary>
		private bool m_useContext = true;
		private string m_limit;
		private string m_skip;
		private SortTypeEnum m_sortType = SortTypeEnum.Alphabetic;
		private string m_onBeforeFilteringItems;
		private bool m_returnItemCount;
		private bool m_useContainsForFilter;
		private string m_fromCollection;
		private string m_mergeBy;
		private bool m_skipEmptyMerge;
		private string m_minMaxDefault;
		private string m_minBy;
		private string m_maxBy;
		private string m_avgBy;
		private string m_mergeSeparator;
		private string m_while;
		private string m_iterationNumber;
		/// <summary>
		/// Nullable so an unset value can be told apart from an explicit false inside this class;
		/// the public Chain getter reports false for both.
		/// </summary>
		private bool? m_chain = null;

		#endregion

		#region HTTP Optional
		private RequestApiDestinationEnum m_api = RequestApiDestinationEnum.NotSet;
		#endregion

		#region Pagination
		/// <summary>
		/// Zero is both the field default and the declared DefaultValue, so a zero page size is not
		/// written to XML.
		/// </summary>
		private int m_maxPageSize;
		private IForeachPaginationProxy m_paginationProxy;
		private string m_onGetItems;

		/// <summary>
		/// Runtime pagination state; neither XML nor JSON serialization writes these fields.
		/// </summary>
		private IList m_viewModels;
		private int? m_nextViewModelsPageIndex;
		private bool m_endOfPaginatedViewModels;

		private bool m_virtualize;

		private IList m_viewModelsCache;
		#endregion

		protected IteratorBasedControlAbstract()
		{

		}

		#region Operations

		[XmlAttribute]
		public string Source
		{
			get => m_source;
			set => m_source = value;
		}

		[DefaultValue(IterateurSourceEnum.NonDefini)]
		[XmlAttribute]
		public IterateurSourceEnum IteratorSource
		{
			get => m_iteratorSource;
			set => m_iteratorSource = value;
		}

		[XmlAttribute]
		public string DataSourcePath
		{
			get => m_dataSourcePath;
			set => m_dataSourcePath = value;
		}

		[XmlAttribute]
		public string SumBy
		{
			get => m_sumBy;
			set => m_sumBy = value;
		}

		[XmlAttribute]
		public string GroupBy
		{
			get => m_groupBy;
			set => m_groupBy = value;
		}

		[DefaultValue(false)]
		[XmlAttribute]
		public bool ExcludeEmptyGroupName
		{
			get => m_excludeEmptyGroupName;
			set => m_excludeEmptyGroupName = value;
		}

		[XmlAttribute]
		public string SortBy
		{
			get => m_sortBy;
			set => m_sortBy = value;
		}

		[XmlAttribute]
		[DefaultValue(SortDirectionEnum.Ascendant)]
		public SortDirectionEnum SortOrder
		{
			get => m_sortOrder;
			set => m_sortOrder = value;
		}

		[XmlAttribute]
		public string FilterBy
		{
			get => m_filterBy;
			set => m_filterBy = value;
		}

		[XmlAttribute]
		public string FilteredValuesIncluded
		{
			get => m_filteredValuesIncluded;
			set => m_filteredValuesIncluded = value;
		}

		[XmlAttribute]
		public string FilteredValuesExcluded
		{
			get => m_filteredValuesExcluded;
			set => m_filteredValuesExcluded = value;
		}

		[XmlAttribute]
		[DefaultValue(true)]
		public bool UseContext
		{
			get => m_useContext;
			set => m_useContext = value;
		}

		[XmlAttribute]
		public string Limit
		{
			get => m_limit;
			set => m_limit = value;
		}

		[XmlAttribute]
		public string Skip
		{
			get => m_skip;
			set => m_skip = value;
		}

		[DefaultValue(SortTypeEnum.Alphabetic)]
		[XmlAttribute]
		public SortTypeEnum SortType
		{
			get => m_sortType;
			set => m_sortType = value;
		}

		/// <summary>
		/// Second view of SortType, hidden from editor browsing; its getter is true only while
		/// SortType is Numeric.
		/// </summary>
		[XmlAttribute]
		[DefaultValue(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool UseNumericSort
		{
			get => SortType == SortTypeEnum.Numeric;
			set
			{
				// Only true changes anything, so assigning false never resets a Numeric SortType
				// to Alphabetic. For example, SortType Numeric followed by UseNumericSort = false
				// leaves SortType Numeric.
				if (value)
					SortType = SortTypeEnum.Numeric;
			}
		}

		[XmlAttribute]
		public string OnBeforeFilteringItems
		{
			get => m_onBeforeFilteringItems;
			set => m_onBeforeFilteringItems = value;
		}

		[XmlAttribute]
		[DefaultValue(false)]
		public bool ReturnItemCount
		{
			get => m_returnItemCount;
			set => m_returnItemCount = value;
		}

		[XmlAttribute]
		[DefaultValue(false)]
		public bool UseContainsForFilter
		{
			get => m_useContainsForFilter;
			set => m_useContainsForFilter = value;
		}

		[XmlAttribute]
		public string FromCollection
		{
			get => m_fromCollection;
			set => m_fromCollection = value;
		}

		[XmlAttribute]
		public string MergeBy
		{
			get => m_mergeBy;
			set => m_mergeBy = value;
		}

		[DefaultValue(false)]
		[XmlAttribute]
		public bool SkipEmptyMerge
		{
			get => m_skipEmptyMerge;
			set => m_skipEmptyMerge = value;
		}

		[XmlAttribute]
		public string MinMaxDefault
		{
			get => m_minMaxDefault;
			set => m_minMaxDefault = value;
		}

		[XmlAttribute]
		public string MinBy
		{
			get => m_minBy;
			set => m_minBy = value;
		}

		[XmlAttribute]
		public string MaxBy
		{
			get => m_maxBy;
			set => m_maxBy = value;
		}

		[XmlAttribute]
		public string AvgBy
		{
			get => m_avgBy;
			set => m_avgBy = value;
		}

		[XmlAttribute]
		public string MergeSeparator
		{
			get => m_mergeSeparator;
			set => m_mergeSeparator = value;
		}

		[XmlAttribute]
		public string While
		{
			get => m_while;
			set => m_while = value;
		}

		[XmlAttribute]
		public string IterationNumber
		{
			get => m_iterationNumber;
			set => m_iterationNumber = value;
		}

		[XmlAttribute]
		[DefaultValue(false)]
		public bool Chain
		{
			// An unset backing field reads as false, matching the DefaultValue(false) declared
			// above.
			get => m_chain ?? false;
			set => m_chain = value;
		}

		#endregion

		#region Abstract members of FlowControl

		[JsonIgnore]
		[XmlIgnore]
		public override object RootControl => null;

		#endregion

		#region Validation

		internal override IWorkflowResponse Check(WorkflowContext workflowContext)
		{
			// Source validation runs first, and a failure returns its response at once, so the
			// base checks run only for a valid source.
			var iteratorSourceCheck = Foreach.ValidateSource(this);
			if (!iteratorSourceCheck.Succeeded)
			{
				return iteratorSourceCheck;
			}

			return base.Check(workflowContext);
		}

		[JsonIgnore]
		[XmlIgnore]
		protected int lastCount;
		[JsonIgnore]
		[XmlIgnore]
		public int? LastCount => lastCount;

		#endregion

		internal override void ResetInternalFlagsBeforeAttach(WorkflowContext workflowContext)
		{
			// Tracked internal flags are cleared before the base reset, so the base step sees this
			// control already reset.
			ControlStateTracker.ResetInternalFlags(this);

			base.ResetInternalFlagsBeforeAttach(workflowContext);
		}

		#region Http Optional

		/// <summary>
		/// NotSet is both the initializer and the declared default, so an unset destination is left
		/// out of the XML.
		/// </summary>
		[DefaultValue(RequestApiDestinationEnum.NotSet)]
		[XmlAttribute]
		public RequestApiDestinationEnum Api
		{
			get => m_api;
			set => m_api = value;
		}

		#endregion

		#region Pagination

		[DefaultValue(0)]
		[XmlAttribute]
		public int MaxPageSize
		{
			get => m_maxPageSize;
			set => m_maxPageSize = value;
		}

		/// <summary>
		/// The proxy is attached at runtime and kept out of both serializers.
		/// </summary>
		[XmlIgnore]
		[JsonIgnore]
		public IForeachPaginationProxy PaginationProxy
		{
			get => m_paginationProxy;
			set => m_paginationProxy = value;
		}

		[XmlAttribute]
		public string OnGetItems
		{
			get => m_onGetItems;
			set => m_onGetItems = value;
		}

		[XmlIgnore]
		[JsonIgnore]
		public IList ViewModels
		{
			get => m_viewModels;
			set => m_viewModels = value;
		}

		/// <summary>
		/// Null means no next page index has been set; together with EndOfPaginatedViewModels it
		/// tracks progress through paged view models.
		/// </summary>
		[XmlIgnore]
		[JsonIgnore]
		public int? NextViewModelsPageIndex
		{
			get => m_nextViewModelsPageIndex;
			set => m_nextViewModelsPageIndex = value;
		}

		[XmlIgnore]
		[JsonIgnore]
		public bool EndOfPaginatedViewModels
		{
			get => m_endOfPaginatedViewModels;
			set => m_endOfPaginatedViewModels = value;
		}

		/// <summary>
		/// Persisted as an attribute, unlike the runtime pagination lists around it.
		/// </summary>
		[XmlAttribute]
		[DefaultValue(false)]
		public bool Virtualize
		{
			get => m_virtualize;
			set => m_virtualize = value;
		}

		#endregion

		#region Cache

		/// <summary>
		/// Runtime cache of view models, kept out of serialization like ViewModels.
		/// </summary>
		[XmlIgnore]
		[JsonIgnore]
		public IList ViewModelsCache
		{
			get => m_viewModelsCache;
			set => m_viewModelsCache = value;
		}

		/// <summary>
		/// Auto-property with no backing field; its CLR default of false matches the declared
		/// DefaultValue.
		/// </summary>
		[DefaultValue(false)]
		[XmlAttribute]
		public bool KeepSourceInCache { get; set; }

		#endregion
	}
}
