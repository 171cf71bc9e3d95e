using System.Net;
using System.Collections.Generic;

namespace TorreRix.Engine.API
{
    using TorreRix.Engine.Core;

    /// <summary>
    /// Represents a HTTP response message (without content).
    /// </summary>
    public class HttpResponseWrapper : IHttpResponseWrapper
    {
        #region Private Fields

        /// <summary>
        /// Http response status code.
        /// </summary>
        private HttpStatusCode statusCode;

        /// <summary>
        /// Http response reason phrase.
        /// </summary>
        private string reasonPhrase;

        /// <summary>
        /// Http response headers.
        /// </summary>
        private FlowDictionary<string, List<string>> headers;

        #endregion

        #region Public Constructors

        /// <summary>
        /// HttpResponseWrapper constructor for internal use only.
        /// </summary>
        /// <param name="statusCode">Http response status code</param>
        /// <param name="reasonPhrase">Http response reason phrase</param>
        /// <param name="headers">Http response headers</param>
        public HttpResponseWrapper(HttpStatusCode statusCode, string reasonPhrase, FlowDictionary<string, List<string>> headers)
        {
            StatusCode = statusCode;
            ReasonPhrase = reasonPhrase;
            Headers = headers ?? new FlowDictionary<string, List<string>>();
        }

        /// <summary>
        /// Copies status code, reason phrase and headers of another response.
        /// </summary>
        /// <param name="httpResponseWrapper">Response to copy</param>
        public HttpResponseWrapper(IHttpResponseWrapper httpResponseWrapper) : this(httpResponseWrapper.StatusCode, httpResponseWrapper.ReasonPhrase, httpResponseWrapper.Headers)
        {
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the response <see cref="HttpStatusCode"/>.
        /// </summary>
        public HttpStatusCode StatusCode
        {
            get { return statusCode; }
            private set { statusCode = value; }
        }

        /// <summary>
        /// Gets the reason phrase.
        /// </summary>
        public string ReasonPhrase
        {
            get { return reasonPhrase; }
            private set { reasonPhrase = value; }
        }

        /// <summary>
        /// Gets the response headers.
        /// </summary>
        public FlowDictionary<string, List<string>> Headers
        {
            get { return headers; }
            private set { headers = value; }
        }

        /// <summary>
        /// Gets a value indicating whether status code is in successful status codes range.
        /// </summary>
        public bool IsSuccessStatusCode
        {
            get { return StatusCode >= HttpStatusCode.OK && (int) StatusCode <= 299; }
        }

        #endregion
    }
}
