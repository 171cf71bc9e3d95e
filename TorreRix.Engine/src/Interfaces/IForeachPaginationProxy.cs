using System.Collections;

namespace TorreRix.Engine.Interfaces
{
    /// <summary>
    /// The paged view models of an iteration (a Foreach, an iterator-based control): the page
    /// loaded, the index of the next one, whether the last page was reached, and the proxy that
    /// loads the pages.
    /// </summary>
    public interface IForeachPaginationProxy
    {
        IList ViewModels { get; set; }

        int? NextViewModelsPageIndex { get; set; }

        bool EndOfPaginatedViewModels { get; set; }

        int MaxPageSize { get; set; }

        IForeachPaginationProxy PaginationProxy { get; set; }
    }
}
