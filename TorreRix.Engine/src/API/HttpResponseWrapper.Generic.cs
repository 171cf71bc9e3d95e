using System.Net;
using System.Collections.Generic;

namespace TorreRix.Engine.API
{
    using TorreRix.Engine.Core;

    /// <summary>
    /// Wrapper class for HttpResponseMessage with content read from it.
    /// </summary>
    /// <typeparam name="TResponseContentType">Type of source content</typeparam>
    public class HttpResponseWrapper<TResponseContentType> : HttpResponseWrapper, IHttpResponseWrapper<TResponseContentType>
    {
        #region Private Fields

        /// <summary>
        /// Http response content.
        /// </summary>
        private TResponseContentType content;

        #endregion

        #region Public Constructors

        /// <summary>
        /// HttpResponseWrapper constructor for internal use only.
        /// </summary>
        /// <param name="content">Http response content</param>
        /// <param name="statusCode">Http response status code</param>
        /// <param name="reasonPhrase">Http response reason phrase</param>
        /// <param name="headers">Http response headers</param>
        public HttpResponseWrapper(TResponseContentType content, HttpStatusCode statusCode, string reasonPhrase, FlowDictionary<string, List<string>> headers) : base(statusCode, reasonPhrase, headers)
        {
            // Content is stored as given; null or default values are accepted.
            Content = content;
        }

        /// <summary>
        /// HttpResponseWrapper constructor for internal use only.
        /// </summary>
        /// <param name="httpResponseWrapper">Contains headers to move in wrapper</param>
        /// <param name="content">Http response content</param>
        public HttpResponseWrapper(IHttpResponseWrapper httpResponseWrapper, TResponseContentType content) : base(httpResponseWrapper)
        {
            // Status code, reason phrase and headers come from the given wrapper through the base
            // constructor; only the content is new here.
            Content = content;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the content associated with the response message.
        /// </summary>
        public TResponseContentType Content
        {
            get { return content; }
            // Private setter: the content is fixed once the wrapper is built.
            private set { content = value; }
        }

        /// <summary>
        /// Gets content as object.
        /// </summary>
        public object ContentObject
        {
            // Returns the same value untyped for callers without the type parameter; value types
            // are boxed and null stays null.
            get { return Content; }
        }

        #endregion
    }
}
