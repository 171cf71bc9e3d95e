/*
 * Runs a list of child actions once per element of a collection, and can also filter, group,
 * aggregate or merge that collection first. RunCore builds an IterationState and reuses the
 * ItemSource stored in the view state, or creates one. It then calls IterateSourceItems, which
 * takes items from a virtualized page proxy, from a cached list, or from GetCollection followed by
 * ApplyItemPipeline. Process then hands each kept item, or the whole list in Chain mode, to the
 * item handler. When UseAsIteratorSource is set, the collected items are finally written into the
 * screen history's view models.
 */
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Enums;
using TorreRix.Engine.Interfaces;
using TorreRix.Engine.Tools;
using TorreRix.Engine.ViewModels;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Text;
using System.Xml.Serialization;

namespace TorreRix.Engine.Actions
{
	/// <summary>
	/// Permet de faire une boucle sur chacun des éléments d'une collection
	/// </summary>
	[XmlRoot("Foreach", Namespace = "", IsNullable = false)]
	[XmlInclude(typeof(SortDirectionEnum))]
	[XmlInclude(typeof(SortTypeEnum))]
	[XmlInclude(typeof(IterateurSourceEnum))]
	public partial class Foreach : ProcessAction, IActionsHolder, IPagedDataSource, IPaginationSettings, IIterationSettings, IDataSourceSettings, IIteratorSettings,
		IDataSourceProxy, IAggregationSettings, IConditionEvaluator, IAuthenticationAction, IScreenAction, IEntitySearchAction
	{
		/// <summary>
		/// Total of items handled across the successful passes of RunCore; LastCount and LastResult
		/// read it. It is reset to 0 only when no ItemSource is found in the view state, so a
		/// resumed run keeps adding to the earlier total.
		/// </summary>
		[JsonIgnore]
		[XmlIgnore]
		private int ZLastCount;

		/// <summary>
		/// These values match the DefaultValue attributes on the same properties, so XML
		/// serialization omits them when they are left unchanged.
		/// </summary>
		public Foreach()
		{
			Actions = new List<ProcessAction>();
			IteratorSource = IterateurSourceEnum.NonDefini;
			UseContext = true;
			SortOrder = SortDirectionEnum.Ascendant;
			Api = RequestApiDestinationEnum.NotSet;
			SortType = SortTypeEnum.Alphabetic;
		}

		#region Main process

		/// <summary>
		/// <see cref="ProcessAction.RunCore(WorkflowContext)"/>
		/// </summary>
		internal override IWorkflowResponse RunCore(WorkflowContext context)
		{
			IterationState state = new IterationState();
			state.owner = this;
			state.context = context;
			// A non-null ItemSource here means an earlier run stored its state, and the iteration
			// resumes from it instead of starting over.
			state.source = context.GetVariableBag().GetViewState() as ItemSource;
			// The list exists only when the results must be published as an iterator source;
			// otherwise it stays null and the publishing block below is skipped.
			state.collectedItems = UseAsIteratorSource ? new List<object>() : null;

			if (state.source == null)
			{
				ControlStateTracker.Register(this);
				ZLastCount = 0;
				ItemSource newSource = new ItemSource(context.GetVariableBag());
				newSource.SetViewModels(DataSource);
				state.source = newSource;
			}


			state.lastResultIndex = -1;
			bool endOfIteration;
			IWorkflowResponse<int> response;
			do
			{
				// With Virtualize off this runs exactly once; with Virtualize on, each pass
				// handles one page and the loop stops when a pass handles zero items.
				response = IterateSourceItems(context, this, state.source.GetViewModels(), new ItemHandler(state.HandleItem));
				endOfIteration = response.Data == 0;
				// A failed pass adds nothing, so the total counts only items from passes that
				// succeeded.
				ZLastCount += (response.Succeeded ? response.Data : 0);
				// A failure or a suspended process ends the run at once, before any results are
				// published to the screen history.
				if (!response.Succeeded || response.SuspendProcess)
					return response;

				if (Virtualize && !response.SuspendProcess)
				{
					// Drops the page just handled so the next pass fetches new items instead of
					// holding every page in memory.
					state.source.ClearViewModels(0);
				}
			} while (Virtualize && !endOfIteration);


			if (!UseAsIteratorSource)
				return response;

			// Replaces the screen history list when appending is off or the list is empty;
			// otherwise the new items are added after the existing ones.
			if (!AppendResultsOnIterator || context.GetScreenHistory().ViewModels.IsListNullOrEmpty())
			{
				context.GetScreenHistory().ViewModels = state.collectedItems;
			}
			else
			{
				// In asynchronous runs several iterations may append to the same screen history,
				// so the additions are done under a lock on that object.
				if (context.Async)
				{
					if (state.collectedItems != null)
						lock (context.GetScreenHistory())
						{
							foreach (var item in state.collectedItems)
							{
								context.GetScreenHistory().ViewModels.Add(item);
							}
						}
				}
				else
				{
					if (state.collectedItems != null)
						foreach (var item in state.collectedItems)
						{
							context.GetScreenHistory().ViewModels.Add(item);
						}
				}
			}
			// Marks the published list as complete and clears the next page index, so no further
			// page is requested for it.
			context.GetScreenHistory().EndOfPaginatedViewModels = true;
			context.GetScreenHistory().NextViewModelsPageIndex = default(int?);
			return response;

		}

		/// <summary>
		/// Handler called per item (or once with the whole list in Chain mode); the second argument
		/// is the size of the collection being iterated, passed as the expected total.
		/// </summary>
		internal delegate IWorkflowResponse ItemHandler(object viewModel, int totalIterationCountAttendu);


		/// <summary>
		/// Appel les actions en passant à chaque fois c.Item en ViewModel
		/// </summary>
		internal static IWorkflowResponse<int> IterateSourceItems(WorkflowContext context, IPagedDataSource foreachContract, object collection, ItemHandler action)
		{
			// Items come from one of three places: a virtualized page from the proxy, the cached
			// list, or a freshly obtained collection run through ApplyItemPipeline. Only the last
			// of these applies the pipeline.
			IList items;
			// Paging needs both Virtualize and a positive MaxPageSize; with MaxPageSize 0 the full
			// collection is read even when Virtualize is set.
			if (foreachContract.Virtualize && foreachContract.MaxPageSize > 0)
			{
				PagedViewModelsProxy proxy = foreachContract.PaginationProxy as PagedViewModelsProxy;
				// The proxy is created on first use and stored on the contract, so later passes
				// reuse its page position.
				if (proxy == null)
				{
					proxy = new PagedViewModelsProxy();
					foreachContract.PaginationProxy = proxy;
				}
				var currentWorkList = proxy.GetCurrentWorkList(context, foreachContract, collection);
				if (!currentWorkList.Succeeded)
					return new WorkflowResponse<int>(currentWorkList);

				// An empty page returns success with Data 0, which RunCore treats as the end of a
				// virtualized iteration.
				if (currentWorkList.Data.SafeListCount() <= 0)
					return new WorkflowResponse<int>() { Succeeded = true };

				items = currentWorkList.Data;
			}
			else
			if (foreachContract.ViewModelsCache != null)
			{
				items = foreachContract.ViewModelsCache;
			}
			else
			{
				var obtainCollectionResponse = GetCollection(context, (IDataSourceSettings)foreachContract, collection);
				// The cache keeps the list exactly as GetCollection returned it. The contract is
				// registered once in the screen's ZForeachPagers, and the Contains check keeps it
				// from being added twice.
				if ((foreachContract.KeepSourceInCache) && obtainCollectionResponse.Succeeded)
				{
					foreachContract.ViewModelsCache = obtainCollectionResponse.Data;

					if (!context.Screen.ZForeachPagers.Contains((IDataSourceSettings)foreachContract))
					{
						context.Screen.ZForeachPagers.Add((IDataSourceSettings)foreachContract);
					}
				}


				if (!obtainCollectionResponse.Succeeded)
					return new WorkflowResponse<int>(obtainCollectionResponse);
				if (obtainCollectionResponse.Data.SafeListCount() <= 0)
					return new WorkflowResponse<int>() { Succeeded = true };

				items = ApplyItemPipeline(context, (IAggregationSettings)foreachContract, collection, obtainCollectionResponse.Data);

			}

			// IterationNumber is resolved against the collection argument; an empty or non-numeric
			// value leaves max null, which means no count limit in Process.
			int? max = WorkflowEngine.ReplaceTagsInternal(context, foreachContract.IterationNumber, collection).ToNullableInt32(context);
			return Process(context, (IPaginationSettings)foreachContract, items, max, action);
		}

		/// <summary>
		/// Applique filtres, regroupements, agrégats, tri et fusion sur la collection obtenue
		/// </summary>
		internal static IList ApplyItemPipeline(WorkflowContext context, IAggregationSettings settings, object item, IList source)
		{
			// Timing is measured only when the diagnostic slowdown finder is on; runs longer than
			// 500 ms are logged in the finally block.
			Stopwatch sw = null;
			if (context.Engine.Options.Diagnostic.HardcoreSlowdownFinder)
			{
				sw = new Stopwatch();
				sw.Start();
			}
			try
			{
				if (source.IsListNullOrEmpty())
					return source;

				// Inclusion and exclusion values are resolved against the parent item before the
				// collection is reshaped, although the filter itself runs later.
				bool hasFilter = !settings.FilterBy.IsNullOrWhiteSpace();
				string inclusion = null;
				string exclusion = null;
				if (hasFilter)
				{
					inclusion = WorkflowEngine.ReplaceTagsInternal(context, settings.FilteredValuesIncluded, item);
					exclusion = WorkflowEngine.ReplaceTagsInternal(context, settings.FilteredValuesExcluded, item);
				}

				IList result = source;
				// Stages run in this order: FromCollection, OnBeforeFilteringItems, GroupBy, then
				// one aggregate or the sort, then the FilterBy filter, MergeBy and the item count.
				if (!settings.FromCollection.IsNullOrWhiteSpace())
					result = FromCollectionValues(context, settings, result);

				if (!settings.OnBeforeFilteringItems.IsNullOrWhiteSpace())
					result = FilterValues(context, result, settings.OnBeforeFilteringItems);

				if (!settings.GroupBy.IsNullOrWhiteSpace())
					result = GroupPerValues(context, settings, result, item);

				// Only the first of SumBy, MinBy, MaxBy, AvgBy or SortBy that is set takes effect.
				// For example, with both SumBy and SortBy set, the result is a single sum and no
				// sort is done.
				if (!settings.SumBy.IsNullOrWhiteSpace())
				{
					ViewModelBase.SetViewModelsFlags(context, result, item);
					result = SumValues(context, settings, result, item);
				}
				else if (!settings.MinBy.IsNullOrWhiteSpace())
				{
					// Without MinMaxDefault the minimum starts at the largest FlowNumeric, so the
					// first value read always replaces it.
					FlowNumeric min = string.IsNullOrEmpty(settings.MinMaxDefault) ? FlowNumeric.MaxValue
						: WorkflowEngine.ReplaceTagsInternal(context, settings.MinMaxDefault, item).ToFlowNumeric(true, context);
					ViewModelBase.SetViewModelsFlags(context, result, item);
					result = MinValues(context, settings, result, item, min);
				}
				else if (!settings.MaxBy.IsNullOrWhiteSpace())
				{
					// Without MinMaxDefault the maximum starts at the smallest FlowNumeric, so the
					// first value read always replaces it.
					FlowNumeric max = string.IsNullOrEmpty(settings.MinMaxDefault) ? FlowNumeric.MinValue
						: WorkflowEngine.ReplaceTagsInternal(context, settings.MinMaxDefault, item).ToFlowNumeric(true, context);
					ViewModelBase.SetViewModelsFlags(context, result, item);
					result = MaxValues(context, settings, result, item, max);
				}
				else if (!settings.AvgBy.IsNullOrWhiteSpace())
				{
					ViewModelBase.SetViewModelsFlags(context, result, item);
					result = AvgValues(context, settings, result, item);
				}
				else if (!settings.SortBy.IsNullOrWhiteSpace())
				{
					result = SortValues(context, settings, result);
				}

				// Filtering comes after aggregation, so it tests the aggregate or group view
				// models rather than the original items.
				if (hasFilter)
				{
					ViewModelBase.SetViewModelsFlags(context, result, item);
					result = FilterValues2(context, settings, result, inclusion, exclusion);
				}

				ViewModelBase.SetViewModelsFlags(context, result, item);
				if (!string.IsNullOrEmpty(settings.MergeBy))
				{
					// With SkipEmptyMerge set, an empty result is left as an empty list instead of
					// becoming one view model with an empty string.
					if (!settings.SkipEmptyMerge || result.Count > 0)
					{
						string separator = string.IsNullOrEmpty(settings.MergeSeparator) ? StreamStateHolder.GetString(-2037960963)
							: WorkflowEngine.ReplaceTagsInternal(context, settings.MergeSeparator, item);
						result = SourceToListOfViewModel(context, result, settings.MergeBy, separator, item);
					}
				}

				// Counts whatever the earlier stages left. After a merge or an aggregate this is
				// always one, so ReturnItemCount then yields a single view model holding 1.
				if (settings.ReturnItemCount)
					result = CountValues(context, result, item);

				return result;
			}
			finally
			{
				if (sw != null)
				{
					sw.Stop();
					if (sw.ElapsedMilliseconds > 500)
					{
						// slow down detected
						string conditionEnum = StreamStateHolder.GetString(-2037960971);
						LoggingTools.LogDebug(string.Format(CultureInfo.InvariantCulture, "{0} >= {1} ms", conditionEnum, sw.ElapsedMilliseconds), context);
					}
				}
			}
		}

		private static List<object> CountValues(WorkflowContext context, IList source, object parameter)
		{
			// Replaces the whole list with one view model holding its count; an empty list gives a
			// count of 0.
			var newViewModel = new SimpleValueViewModel(source.Count, context);
			ViewModelBase.SetViewModelFlags(context, newViewModel, parameter);
			return new List<object>() { newViewModel };
		}


		/// <summary>
		/// Appel les actions en passant à chaque fois c.Item en ViewModel
		/// </summary>
		private static IWorkflowResponse<int> Process(WorkflowContext context, IPaginationSettings foreachContract, IList collection, int? max, ItemHandler action)
		{
			int index;
			int count = 0;

			// Missing or non-numeric Skip and Limit resolve to 0. Skip 0 skips nothing and Limit 0
			// sets no limit.
			int skip = WorkflowEngine.ReplaceTagsInternal(context, foreachContract.Skip, collection).ToNullableInt32(context).GetValueOrDefault();
			int limit = WorkflowEngine.ReplaceTagsInternal(context, foreachContract.Limit, collection).ToNullableInt32(context).GetValueOrDefault();

			bool hasWhile = !foreachContract.While.IsNullOrWhiteSpace();
			// In Chain mode the items are gathered here and passed to the handler once, instead of
			// one call per item.
			List<object> listeVMs=foreachContract.Chain?new List<object>():null;

			for (index = 0; index < collection.Count; index++)
			{
				// Skipped items do not add to count. For example, Skip 2 and Limit 3 on ten items
				// handle the items at indexes 2, 3 and 4 and end with count 3.
				if (index < skip) continue;

				// Stops before handling an item once max or limit is reached, or when the While
				// expression is no longer positive for the current item.
				if ((max.HasValue && count >= max.Value) || (limit>0 && count>=limit) || (hasWhile && !MathAndUnitTools.IsExpressionPositive(context, foreachContract.While, collection[index]))) break;
				count++;

				if (foreachContract.Chain)
				{
					// Items that are not view models are wrapped in SimpleValueViewModel, so the
					// chained list holds only view models.
					if (collection[index] is ViewModelBase)
						listeVMs.Add(collection[index]);
					else
						listeVMs.Add(new SimpleValueViewModel(collection[index], context));
				}
				else
				{
					var response = action(collection[index], collection.Count);
					// The loop stops early only when the handler both asks to return its response
					// and does not ask to continue; the response is then passed on with the count
					// reached so far.
					if (response.ReturnThisResponseToCaller && !response.ContinueIterationProcess)
					{
						return new WorkflowResponse<int>(response)
						{
							Data = count
						};
					}
				}


				// With While or IterationNumber set, GetCollection returns a one-item list, and
				// stepping the index back re-runs that item on each pass. For example,
				// IterationNumber 3 calls the handler three times, and the max test stops the loop
				// once count reaches 3.
				if (max.HasValue || hasWhile)
					index--;
			}

			if (foreachContract.Chain)
			{
				ViewModelBase.SetViewModelsFlags(context, listeVMs, null, true);
				// The handler receives the whole chained list as its view model, with the number
				// of gathered items as the total.
				var responseChain = action(listeVMs, count);
				// When the handler does not ask to return its response, the result is forced to
				// success and ContinueIterationProcess is cleared.
				if (responseChain.ReturnThisResponseToCaller)
				{
					return new WorkflowResponse<int>(responseChain) { Data = count };
				}
				else
					return new WorkflowResponse<int>(responseChain) { Data = count,
						ContinueIterationProcess=false,
						Succeeded=true,
					};
			}
			else
				return new WorkflowResponse<int>() { Data = count, Succeeded = true };
		}

		/// <summary>
		/// Succeeds at once when telemetry is enabled. Otherwise it fails only when a Source text
		/// is set together with an IteratorSource other than NonDefini.
		/// </summary>
		internal static IWorkflowResponse ValidateSource(IPagedDataSource contract)
		{
			if (WorkflowConfiguration.GetEnableTelemetry())
				return new WorkflowResponse() { Succeeded = true };

			if (!contract.Source.IsNullOrWhiteSpace() && contract.IteratorSource != IterateurSourceEnum.NonDefini)
				return new WorkflowResponse() { Succeeded = false, UserFriendlyErrorMessage = "Foreach n'a pas de source. Manque attribut DataSource sur Foreach ?" };
			return new WorkflowResponse() { Succeeded = true };
		}

		/// <summary>
		/// Checks the source settings first, then each child action in order, and returns the first
		/// failure before running the base validation.
		/// </summary>
		internal override IWorkflowResponse Validate(WorkflowContext context)
		{
			IWorkflowResponse response = ValidateSource(this);
			if (!response.Succeeded)
				return response;


			foreach (var item in Actions)
			{
				var childrenResponse = item.Validate(context);
				if (!childrenResponse.Succeeded)
				{
					return childrenResponse;
				}
			}

			return base.Validate(context);
		}

		#endregion Main process

		#region Obtention de la collection

		private static WorkflowResponse<List<object>> GetCollection(WorkflowContext context, IDataSourceSettings foreachContract, object item)
		{
			Stopwatch sw = null;
			if (context.Engine.Options.Diagnostic.HardcoreSlowdownFinder)
			{
				sw = new Stopwatch();
				sw.Start();
			}
			try
			{

				// End-of-pagination flags are set on the paging proxy when one exists, otherwise
				// on the contract itself.
				IDataSourceProxy notNullForeachPagination = foreachContract.PaginationProxy as IDataSourceProxy;
				if (notNullForeachPagination == null)
					notNullForeachPagination = foreachContract;

				// A While or IterationNumber loop iterates the current item itself: the collection
				// is a one-item list, which Process repeats.
				if (!foreachContract.While.IsNullOrWhiteSpace() || !foreachContract.IterationNumber.IsNullOrWhiteSpace())
				{
					return new WorkflowResponse<List<object>>() { Succeeded = true, Data = new List<object> { item } };
				}

				// OnGetItems takes precedence over Source and IteratorSource, and its result is
				// returned unchanged.
				if (!foreachContract.OnGetItems.IsNullOrWhiteSpace())
				{
					var response2 = ProcessToEnumerable(context, foreachContract, item);
					return response2;
				}

				WorkflowResponse<List<object>> result;
				if (foreachContract.Source.IsNullOrWhiteSpace())
				{
					// DataSourcePath has its tags replaced only for the CSV and UTF-8 file
					// sources; every other iterator source receives the raw path text.
					var resultIter = IteratorSourceRegistry.GetCollection(context, foreachContract.IteratorSource,
						item, foreachContract.IteratorSource.Any(IterateurSourceEnum.FichierCsvAvecEntete, IterateurSourceEnum.FichierCsvSansEntete, IterateurSourceEnum.FichierUtf8)
							? WorkflowEngine.ReplaceTagsInternal(context, foreachContract.DataSourcePath, item) : foreachContract.DataSourcePath, foreachContract.UseContext, foreachContract.Api);
					if (resultIter.Succeeded)
						notNullForeachPagination.EndOfPaginatedViewModels = true;
					result = resultIter;
				}
				else
				{
					string strItemSource = WorkflowEngine.ReplaceTagsInternal(context, foreachContract.Source, item);
					// A Source that resolves to blank yields a successful empty list, which
					// IterateSourceItems turns into a zero-count success.
					if (strItemSource.IsNullOrWhiteSpace())
						return new WorkflowResponse<List<object>>() { Succeeded = true, Data = new List<object>() };

					// The resolved Source text is split into strings, and each string becomes one
					// item.
					var itemSourceViewModels = strItemSource.SplitStrings().SafeConvertAll(zItem => zItem as object);
					ViewModelBase.SetViewModelsFlags(context, itemSourceViewModels, item);
					notNullForeachPagination.EndOfPaginatedViewModels = true;
					result = new WorkflowResponse<List<object>>() { Data = itemSourceViewModels, Succeeded = true };
				}

				return result;
			}
			finally
			{
				if (sw != null)
				{
					sw.Stop();
					if (sw.ElapsedMilliseconds > 500)
					{
						// slow down detected
						string conditionEnum = "Collection recuperation";
						LoggingTools.LogDebug(string.Format(CultureInfo.InvariantCulture, "{0} >= {1} ms", conditionEnum, sw.ElapsedMilliseconds), context);
					}
				}
			}
		}




		private static List<object> SourceToListOfViewModel(WorkflowContext context, IList source, string item, string delimiter, object parameter)
		{
			// Always returns exactly one view model: an empty string for an empty source, or the
			// single formatted item for one element.
			if (source.IsListNullOrEmpty())
			{
				var newViewModel = new SimpleValueViewModel(string.Empty, context);
				ViewModelBase.SetViewModelFlags(context, newViewModel, parameter);
				return new List<object>() { newViewModel };
			}
			if (source.Count == 1)
			{
				var newViewModel = new SimpleValueViewModel(WorkflowEngine.ReplaceTagsInternal(context, item, source[0]), context);
				ViewModelBase.SetViewModelFlags(context, newViewModel, parameter);
				return new List<object>() { newViewModel };
			}

			// The pooled builder is returned in the finally block, so it goes back to the pool
			// even when formatting throws.
			StringBuilder sb = StringBuilderPool.Shared.Get();
			try
			{
				foreach (var itemSourceItem in source)
				{
					sb.AppendWithSeparator(WorkflowEngine.ReplaceTagsInternal(context, item, itemSourceItem), delimiter);
				}

				var newViewModel = new SimpleValueViewModel(sb.ToString(), context);
				ViewModelBase.SetViewModelFlags(context, newViewModel, parameter);
				return new List<object>() { newViewModel };
			}
			finally
			{
				StringBuilderPool.Shared.Return(sb);
			}
		}


		/// <summary>
		/// Keeps the items for which the OnBeforeFilteringItems condition resolves to true, in
		/// their original order.
		/// </summary>
		private static List<object> FilterValues(WorkflowContext context, IList source, string contient)
		{
			object item = null;
			List<object> output = new List<object>();
			foreach (var sourceItem in source)
			{
				item = sourceItem;
				if (!WorkflowStates.ResolveResponse(contient, item, context))
					continue;
				output.Add(item);
			}

			return output;
		}

		/// <summary>
		/// Keeps the items accepted by InclusionExclusion, in their original order.
		/// </summary>
		private static List<object> FilterValues2(WorkflowContext context, IAggregationSettings filter, IList source, string inclusion, string exclusion)
		{

			object item = null;
			List<object> output = new List<object>();
			foreach (var sourceItem in source)
			{
				item = sourceItem;
				if (!InclusionExclusion(filter, inclusion, exclusion, item, context))
					continue;
				output.Add(item);
			}

			return output;
		}

		private static bool InclusionExclusion(IAggregationSettings filter, string inclusion, string exclusion, object item, WorkflowContext context)
		{
			// Iterator sources that read CSV files filter on the named column of the table line
			// directly when the item is a table line. Every other item resolves FilterBy as a tag
			// expression on the item.
			string test = filter.IteratorSource.Any(IterateurSourceEnum.FichierCsvAvecEntete, IterateurSourceEnum.FichierCsvSansEntete) && item is TableViewModel.TableLineViewModel tableLine ? tableLine.Colonnes[filter.FilterBy] :
				WorkflowEngine.ReplaceTagsInternal(context, filter.FilterBy, item);

			// Contains mode tests plain substrings and ignores empty values. The token mode skips
			// a value only when it is null, so an empty inclusion string is still tested.
			if (filter.UseContainsForFilter)
			{
				if (!string.IsNullOrEmpty(inclusion) && !test.SafeContains(inclusion))
					return false;
				if (!string.IsNullOrEmpty(exclusion) && test.SafeContains(exclusion))
					return false;
			}
			else
			{
				// Inclusion and exclusion lists are split on the '¤' character; matching any
				// single token is enough.
				if (inclusion != null && !TextMatcher.ContainsAnyToken(test, inclusion, '¤'))
					return false;
				if (exclusion != null && TextMatcher.ContainsAnyToken(test, exclusion, '¤'))
					return false;
			}

			return true;
		}

		private static List<object> MaxValues(WorkflowContext context, IAggregationSettings filter, IList source, object parameter, FlowNumeric max)
		{
			// Only a strictly greater value replaces the current maximum. For example, starting
			// from the minimum with values 3, 7 and 5 gives 7, while MinMaxDefault 10 with values
			// 3 and 7 keeps 10.
			FlowNumeric maxAct = max;
			object item = null;
			foreach (var sourceItem in source)
			{
				item = sourceItem;
				var curValue = WorkflowEngine.ReplaceTagsInternal(context, filter.MaxBy, item).ToFlowNumeric(false,context);
				if (curValue <= maxAct)
					continue;
				maxAct = curValue;
			}

			var newViewModel = new SimpleValueViewModel(maxAct, context);
			ViewModelBase.SetViewModelFlags(context, newViewModel, parameter);
			return new List<object>() { newViewModel };
		}

		private static List<object> MinValues(WorkflowContext context, IAggregationSettings filter, IList source, object parameter, FlowNumeric max)
		{
			// The start value comes from the parameter named max, which the caller fills with the
			// minimum's default. Only a strictly smaller value replaces it.
			FlowNumeric min = max;
			object item = null;
			foreach (var sourceItem in source)
			{
				item = sourceItem;
				var curValue = WorkflowEngine.ReplaceTagsInternal(context, filter.MinBy, item).ToFlowNumeric(false, context);
				if (curValue >= min)
					continue;
				min = curValue;
			}

			var newViewModel = new SimpleValueViewModel(min, context);
			ViewModelBase.SetViewModelFlags(context, newViewModel, parameter);
			return new List<object>() { newViewModel };
		}

		private static List<object> AvgValues(WorkflowContext context, IAggregationSettings filter, IList source, object parameter)
		{
			// Divides only when there are items. For example, values 2, 4 and 9 sum to 15, and
			// dividing by 3 gives 5.
			FlowNumeric sum = 0.0M;
			object item = null;
			foreach (var sourceItem in source)
			{
				item = sourceItem;
				sum += WorkflowEngine.ReplaceTagsInternal(context, filter.AvgBy, item).ToFlowNumeric(false,context);
			}
			if (source.Count > 0)
				sum /= source.Count;

			var newViewModel = new SimpleValueViewModel(sum, context);
			ViewModelBase.SetViewModelFlags(context, newViewModel, parameter);
			return new List<object>() { newViewModel };
		}

		private static List<object> SumValues(WorkflowContext context, IAggregationSettings filter, IList source, object parameter)
		{
			// The sum starts at 0, so a list of items gives the total of the SumBy values read
			// from each item.
			FlowNumeric sum = 0.0M;
			object item = null;
			foreach (var sourceItem in source)
			{
				item = sourceItem;
				sum += WorkflowEngine.ReplaceTagsInternal(context, filter.SumBy, item).ToFlowNumeric(false, context);
			}

			var newViewModel = new SimpleValueViewModel(sum, context);
			ViewModelBase.SetViewModelFlags(context, newViewModel, parameter);
			return new List<object>() { newViewModel };
		}

		private static List<object> GroupPerValues(WorkflowContext context, IAggregationSettings filter, IList source, object parameter)
		{
			FlowDictionary<string, GroupViewModel> valeurCles = new FlowDictionary<string, GroupViewModel>();
			for (int i = 0; i < source.Count; i++)
			{
				// A null group key becomes the empty string, so items with no value share one
				// empty-named group unless ExcludeEmptyGroupName drops them.
				string groupKey = (WorkflowEngine.ReplaceTagsInternal(context, filter.GroupBy, source[i])) ?? string.Empty;
				if (!filter.ExcludeEmptyGroupName || !string.IsNullOrEmpty(groupKey))
				{
					// The first item with a new key creates its group; later items with the same
					// key are appended to that group's Valeurs.
					if (!valeurCles.ContainsKey(groupKey))
						valeurCles.Add(groupKey, new GroupViewModel { Nom = groupKey, Valeurs = new List<object> { source[i] } });
					else
						valeurCles[groupKey].Valeurs.Add(source[i]);
				}
			}

			List<GroupViewModel> cles = valeurCles.GetValueList();
			foreach (var cle in cles)
			{
				// Flags are set on the members of each group, not on the group view models
				// themselves.
				ViewModelBase.SetViewModelsFlags(context, cle.Valeurs, parameter);
			}

			return cles.SafeConvertAll(a => (object)a);
		}

		private static IList FromCollectionValues(WorkflowContext context, IAggregationSettings filter, IList source)
		{
			List<object> output = new List<object>();
			foreach (var sourceItem in source)
			{
				// A resolved value that is enumerable is flattened into the output; any other
				// value, including null, is added as one item.
				var result = DelimiterTables.ResolvePath(sourceItem, filter.FromCollection, context);
				switch (result)
				{
					case IEnumerable ienumerable:
						foreach (var itemOut in ienumerable)
						{
							output.Add(itemOut);
						}
						break;
					default:
						output.Add(result);
						break;
				}
			}

			return output;
		}

		#endregion Obtention de la collection

		#region IForeachSource

		/// <summary>
		/// Selects the built-in iterator source that GetCollection uses when Source is blank.
		/// </summary>
		[XmlAttribute]
		[DefaultValue(IterateurSourceEnum.NonDefini)]
		#region Implémentation de IForeachSource

		public IterateurSourceEnum IteratorSource { get; set; }

		[XmlAttribute]
		public string Limit { get; set; }

		[XmlAttribute]
		public string Skip { get; set; }

		[XmlAttribute]
		public string DataSourcePath { get; set; }

		[XmlAttribute]
		public string Source { get; set; }

		/// <summary>
		/// Passed on to the iterator source registry together with the iterator source and its
		/// path.
		/// </summary>
		[DefaultValue(true)]
		[XmlAttribute]
		public bool UseContext { get; set; }

		#endregion Implémentation de IForeachSource

		#endregion IForeachSource

		#region IForeachFilter

		[XmlAttribute]
		public string GroupBy { get; set; }

		[XmlAttribute]
		[DefaultValue(false)]
		public bool ExcludeEmptyGroupName { get; set; }

		/// <summary>
		/// Définit le comportement du foreach, si TRUE
		/// il sera SYNCHRONE, il ne cherchera pas à appeler les actions de la collection item par item
		/// mais il appelera le multi foreach avec item = la collection en entier.
		/// </summary>
		[XmlAttribute]
		[DefaultValue(false)]
		public bool Chain { get; set; }

		#region Implémentation de IForeachFilter

		[XmlAttribute]
		public string FilterBy { get; set; }

		[XmlAttribute]
		public string FilteredValuesIncluded { get; set; }

		[XmlAttribute]
		public string FilteredValuesExcluded { get; set; }

		[XmlAttribute]
		public string SortBy { get; set; }

		[XmlAttribute]
		[DefaultValue(SortDirectionEnum.Ascendant)]
		public SortDirectionEnum SortOrder { get; set; }

		[XmlAttribute]
		public string SumBy { get; set; }

		[DefaultValue(SortTypeEnum.Alphabetic)]
		[XmlAttribute]
		public SortTypeEnum SortType { get; set; }

		/// <summary>
		/// Obsolète, utilisé uniquement pour compatibilité descendante
		/// </summary>
		[XmlAttribute]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DefaultValue(false)]
		public bool UseNumericSort
		{
			get { return SortType == SortTypeEnum.Numeric; }
			// Setting false leaves SortType unchanged; only true switches it to Numeric.
			set
			{
				if (value)
				{
					SortType = SortTypeEnum.Numeric;
				}
			}
		}

		[XmlAttribute]
		public string OnBeforeFilteringItems { get; set; }

		[XmlAttribute]
		public string FromCollection { get; set; }

		[XmlAttribute]
		public string MergeBy { get; set; }

		[XmlAttribute]
		public string MinMaxDefault { get; set; }

		[XmlAttribute]
		public string MinBy { get; set; }

		[XmlAttribute]
		public string MaxBy { get; set; }

		[XmlAttribute]
		public string AvgBy { get; set; }

		[XmlAttribute]
		public string MergeSeparator { get; set; }

		[XmlAttribute]
		[DefaultValue(false)]
		public bool SkipEmptyMerge { get; set; }

		[XmlAttribute]
		[DefaultValue(false)]
		public bool UseContainsForFilter { get; set; }

		#endregion Implémentation de IForeachFilter

		#endregion IForeachFilter

		#region IForeachContract

		#region Implémentation de IForeachContract

		[XmlAttribute]
		[DefaultValue(false)]
		public bool UseAsIteratorSource { get; set; }

		[XmlAttribute]
		public string While { get; set; }

		[XmlIgnore]
		[JsonIgnore]
		public ConditionEnum Condition => ConditionEnum.Si;

		[XmlAttribute]
		public string IterationNumber { get; set; }

		[XmlIgnore]
		[JsonIgnore]
		public int? LastCount => ZLastCount;
		[XmlIgnore]
		[JsonIgnore]
		public FlowBoolean LastResult => ZLastCount > 0;

		[XmlAttribute]
		[DefaultValue(RequestApiDestinationEnum.NotSet)]
		public RequestApiDestinationEnum Api { get; set; }

		[XmlAttribute]
		[DefaultValue(false)]
		public bool ReturnItemCount { get; set; }

		/// <summary>
		/// Together with Virtualize, a positive value makes IterateSourceItems read items in pages
		/// through PagedViewModelsProxy.
		/// </summary>
		[DefaultValue(0)]
		[XmlAttribute]
		public int MaxPageSize { get; set; }



		[XmlAttribute]
		public string OnGetItems { get; set; }


		#endregion Implémentation de IForeachContract

		#endregion IForeachContract

		#region IForeachActions

		public List<ProcessAction> Actions { get; set; }

		#endregion IForeachActions

		#region IForeachPaginationProxy

		[XmlIgnore]
		[JsonIgnore]
		public IList ViewModels { get; set; }
		[XmlIgnore]
		[JsonIgnore]
		public int? NextViewModelsPageIndex { get; set; }
		[XmlIgnore]
		[JsonIgnore]
		public bool EndOfPaginatedViewModels { get; set; }
		[XmlIgnore]
		[JsonIgnore]
		public IForeachPaginationProxy PaginationProxy { get; set; }

		[DefaultValue(false)]
		[XmlAttribute]
		public bool Virtualize { get; set; }

		[DefaultValue(false)]
		[XmlAttribute]
		public bool AppendResultsOnIterator { get; set; }

		[XmlIgnore]
		[JsonIgnore]
		public IList ViewModelsCache { get; set; }
		#endregion IForeachPaginationProxy

		#region Source Cache

		[DefaultValue(false)]
		[XmlAttribute]
		public bool KeepSourceInCache { get; set; }
		#endregion Cache

		#region koppel
		internal sealed partial class PagedViewModelsProxy : IForeachPaginationProxy, IDataSourceProxy
		{
			/// <summary>
			/// Created lazily by IterateSourceItems the first time virtualized paging is used, then
			/// stored as the contract's PaginationProxy.
			/// </summary>
			public PagedViewModelsProxy()
			{

			}

			private int pageIndex;

			readonly List<object> viewModelCache = new FlowList<object>();

			public IList ViewModels { get; set; }
			public int? NextViewModelsPageIndex { get; set; }
			public bool EndOfPaginatedViewModels { get; set; }
			/// <summary>
			/// The proxy carries no page size or nested proxy of its own: both getters return fixed
			/// values and both setters throw.
			/// </summary>
			public int MaxPageSize { get => 0; set => throw new InvalidOperationException("NOT Supported !"); }
			public IForeachPaginationProxy PaginationProxy { get => null; set => throw new InvalidOperationException("NOT Supported !"); }
		}

		private sealed partial class IterationState
		{
			/// <summary>
			/// Set to -1 by RunCore before the first pass.
			/// </summary>
			public int lastResultIndex;
			/// <summary>
			/// Reused from the view state when one exists; otherwise RunCore creates it from the
			/// variable bag and DataSource.
			/// </summary>
			public ItemSource source;
			/// <summary>
			/// Created only when UseAsIteratorSource is set; RunCore publishes it to the screen
			/// history once iteration ends.
			/// </summary>
			public List<object> collectedItems;
			public Foreach owner;
			public WorkflowContext context;
		}

		internal sealed partial class ItemSource : ViewStateBase
		{
			private int currentIndex;
		}

		#endregion koppel
	}
}
