using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Enums;

namespace TorreRix.Engine.Actions
{
    public partial class Foreach
    {
        /// <summary>
        /// The items ordered by the value SortBy gives for each (tags replaced on the item), as
        /// text, number or date (SortType), ascending or descending (SortOrder).
        /// </summary>
        private static List<object> SortValues(WorkflowContext context, IAggregationSettings settings, IList source)
        {
            Func<object, IComparable> key;
            switch (settings.SortType)
            {
                case SortTypeEnum.Numeric:
                    key = item => WorkflowEngine.ReplaceTagsInternal(context, settings.SortBy, item).ToFlowNumeric(false, context);
                    break;
                case SortTypeEnum.DateTime:
                    key = item => WorkflowEngine.ReplaceTagsInternal(context, settings.SortBy, item).ToDateTime(context) ?? DateTime.MinValue;
                    break;
                default:
                    key = item => WorkflowEngine.ReplaceTagsInternal(context, settings.SortBy, item) ?? string.Empty;
                    break;
            }

            var items = source.Cast<object>();
            return (settings.SortOrder == SortDirectionEnum.Descendant ? items.OrderByDescending(key) : items.OrderBy(key)).ToList();
        }

        /// <summary>
        /// OnGetItems runs with the item as data source and the iterating control or loop as the
        /// screen's iterator (as AutocompleteBaseAbstract does); the items it leaves there are the collection.
        /// </summary>
        private static WorkflowResponse<List<object>> ProcessToEnumerable(WorkflowContext context, IDataSourceSettings foreachContract, object item)
        {
            IDataSourceProxy previous = context.GetScreenHistory();
            IDataSourceProxy iterator = foreachContract as IDataSourceProxy ?? previous;
            if (iterator != previous)
                iterator.ViewModels = null;
            context.SetScreenHistory(iterator);
            IWorkflowResponse response;
            try
            {
                response = WorkflowEngine.Exec(foreachContract.OnGetItems, context, item);
            }
            finally
            {
                context.SetScreenHistory(previous);
            }
            if (!response.Succeeded)
                return new WorkflowResponse<List<object>>(response) { Succeeded = false };
            var items = iterator?.ViewModels;
            return new WorkflowResponse<List<object>> { Succeeded = true, Data = items == null ? new List<object>() : items.Cast<object>().ToList() };
        }

        internal sealed partial class PagedViewModelsProxy
        {
            /// <summary>
            /// The next page (MaxPageSize items) of the whole collection, read once and kept;
            /// EndOfPaginatedViewModels once the last page is given.
            /// </summary>
            internal WorkflowResponse<IList> GetCurrentWorkList(WorkflowContext context, IPagedDataSource foreachContract, object collection)
            {
                if (pageIndex == 0)
                {
                    var all = GetCollection(context, (IDataSourceSettings)foreachContract, collection);
                    if (!all.Succeeded)
                        return new WorkflowResponse<IList>(all) { Succeeded = false };
                    viewModelCache.Clear();
                    viewModelCache.AddRange(ApplyItemPipeline(context, (IAggregationSettings)foreachContract, collection, all.Data).Cast<object>());
                }

                var size = foreachContract.MaxPageSize;
                var page = viewModelCache.Skip(pageIndex * size).Take(size).ToList();
                pageIndex++;
                EndOfPaginatedViewModels = pageIndex * size >= viewModelCache.Count;
                NextViewModelsPageIndex = EndOfPaginatedViewModels ? (int?)null : pageIndex;
                ViewModels = page;
                return new WorkflowResponse<IList> { Succeeded = true, Data = page };
            }
        }
    }
}

namespace TorreRix.Engine
{
    /// <summary>
    /// The paging state an iterator (Foreach, list controls) keeps between passes.
    /// </summary>
    internal static partial class ControlStateTracker
    {
        /// <summary>
        /// An iteration starts: its paging starts again from the first page.
        /// </summary>
        internal static void Register(IDataSourceProxy iterator) => ResetInternalFlags(iterator);

        internal static void ResetInternalFlags(IDataSourceProxy iterator)
        {
            iterator.EndOfPaginatedViewModels = false;
            iterator.NextViewModelsPageIndex = null;
            iterator.PaginationProxy = null;
        }
    }
}
