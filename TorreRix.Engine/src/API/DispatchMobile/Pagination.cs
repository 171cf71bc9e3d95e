/*
 * Paging shapes: PaginationResult adds a page count to the row count and page number it inherits.
 */
using Newtonsoft.Json;

namespace TorreRix.Engine.API.DispatchMobile
{
    public class Pagination
    {
        public int RowsNumber { get; set; }

        public int PageNumber { get; set; }
    }

    public class PaginationResult : Pagination
    {
        public int PagesCount { get; set; }
    }
}
