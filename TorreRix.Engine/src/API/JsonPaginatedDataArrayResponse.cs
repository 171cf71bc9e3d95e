namespace TorreRix.Engine.API
{
    /// <summary>
    /// Json wrappers for lists of items with included metadata.
    /// </summary>
    /// <typeparam name="T">Type of items in response</typeparam>
    public class JsonPaginatedDataArrayResponse<T> : JsonDataArrayResponse<T>
    {
        #region Private Fields

        /// <summary>
        /// Null until assigned; unlike data in the base class, no default instance is created.
        /// </summary>
        private Paging paging_;

        #endregion

        /// <summary>
        /// Gets or sets paging metadata.
        /// </summary>
        public Paging paging
        {
            // Lower-case member names are kept as they stand; a name-based serializer matches them
            // exactly.
            get { return this.paging_; }
            set { this.paging_ = value; }
        }

        /// <summary>
        /// Page metadata.
        /// </summary>
        public class Paging
        {
            #region Private Fields

            /// <summary>
            /// All values are stored as received; nothing here checks that hasNextPage matches
            /// nextLink, that pageNumber lies within pageCount, or that the item indices agree with
            /// pageSize.
            /// </summary>
            private string prevLink_;
            private string nextLink_;
            private int pageCount_;
            private int totalItemCount_;
            private int pageNumber_;
            private int pageSize_;
            private bool hasPreviousPage_;
            private bool hasNextPage_;
            private bool isFirstPage_;
            private bool isLastPage_;
            private int firstItemOnPage_;
            private int lastItemOnPage_;

            #endregion

            /// <summary>
            /// Gets or sets link to previous page.
            /// </summary>
            public string prevLink
            {
                // Stays null when never assigned; callers must check before following it.
                get { return prevLink_; }
                set { prevLink_ = value; }
            }

            /// <summary>
            /// Gets or sets link to next page.
            /// </summary>
            public string nextLink
            {
                // Like prevLink, null when never assigned.
                get { return nextLink_; }
                set { nextLink_ = value; }
            }

            /// <summary>
            /// Gets or sets number of available pages.
            /// </summary>
            public int pageCount
            {
                // Int members default to 0 when never assigned, which cannot be told apart from a
                // real zero.
                get { return pageCount_; }
                set { pageCount_ = value; }
            }
            /// <summary>
            /// Gets or sets number of available items.
            /// </summary>
            public int totalItemCount
            {
                get { return totalItemCount_; }
                set { totalItemCount_ = value; }
            }

            /// <summary>
            /// Gets or sets number of page returned.
            /// </summary>
            public int pageNumber
            {
                get { return pageNumber_; }
                set { pageNumber_ = value; }
            }
            /// <summary>
            /// Gets or sets page-size used.
            /// </summary>
            public int pageSize
            {
                get { return pageSize_; }
                set { pageSize_ = value; }
            }

            /// <summary>
            /// Gets or sets presence of previous page.
            /// </summary>
            public bool hasPreviousPage
            {
                // Bool members default to false when never assigned, so a missing flag reads as no
                // previous page.
                get { return hasPreviousPage_; }
                set { hasPreviousPage_ = value; }
            }
            
            /// <summary>
            /// Gets or sets presence of next page.
            /// </summary>
            public bool hasNextPage
            {
                get { return hasNextPage_; }
                set { hasNextPage_ = value; }
            }

            /// <summary>
            /// Gets or sets presence if a page is the first page.
            /// </summary>
            public bool isFirstPage
            {
                get { return isFirstPage_; }
                set { isFirstPage_ = value; }
            }

            /// <summary>
            /// Gets or sets presence if a page is the last page.
            /// </summary>
            public bool isLastPage
            {
                get { return isLastPage_; }
                set { isLastPage_ = value; }
            }

            /// <summary>
            /// Gets or sets index of first item on page.
            /// </summary>
            public int firstItemOnPage
            {
                // Taken as given, not computed from pageNumber and pageSize.
                get { return firstItemOnPage_; }
                set { firstItemOnPage_ = value; }
            }

            /// <summary>
            /// Gets or sets index of last item on page.
            /// </summary>
            public int lastItemOnPage
            {
                get { return lastItemOnPage_; }
                set { lastItemOnPage_ = value; }
            }
        }
    }
}
