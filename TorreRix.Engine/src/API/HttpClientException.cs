using System;
using System.Net;
using System.Collections.Generic;

using TorreRix.Engine.Core;

namespace TorreRix.Engine.API
{
    /// <summary>
    /// Exception thrown by Http Client wrapper if Http status code was not in the success range of status codes.
    /// Use this exception in onStart/onFinish event handlers in order to get a message and an exception when
    /// corresponding result has not been successful.
    /// </summary>
    public sealed class HttpClientException : Exception
    {
        #region Private Fields

        /// <summary>
        /// Http response HttpStatusCode.
        /// </summary>
        private HttpStatusCode statusCode;

        /// <summary>
        /// Http response headers.
        /// </summary>
        private FlowDictionary<string, List<string>> headers;

        /// <summary>
        /// Http request uri.
        /// </summary>
        private Uri requestUri;

        /// <summary>
        /// Http response content.
        /// </summary>
        private string content;

        #endregion

        #region Public Constructors

        /// <summary>
        /// HttpClientException constructor
        /// </summary>
        /// <param name="httpStatusCode">Http response status code</param>
        /// <param name="message">Exception message</param>
        /// <param name="headers">Http response headers</param>
        /// <param name="requestUri">Http request uri</param>
        /// <param name="content">Http response content</param>
        public HttpClientException(HttpStatusCode httpStatusCode, string message, FlowDictionary<string, List<string>> headers, Uri requestUri, string content) : base(message)
        {
            // Only StatusCode is fixed here; the other three properties keep public setters and
            // can be replaced later.
            StatusCode = httpStatusCode;
            // A null headers argument becomes an empty dictionary, so Headers is non-null right
            // after construction.
            Headers = headers ?? new FlowDictionary<string, List<string>>();
            RequestUri = requestUri;
            // Content is stored as given and may be null.
            ResponseContent = content;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the response <see cref="HttpStatusCode"/>.
        /// </summary>
        public HttpStatusCode StatusCode
        {
            get { return statusCode; }
            // Private setter: the status code cannot change after construction.
            private set { statusCode = value; }
        }

        /// <summary>
        /// Gets the response headers.
        /// </summary>
        public FlowDictionary<string, List<string>> Headers
        {
            get { return headers; }
            // This setter accepts null; only the constructor substitutes an empty dictionary.
            set { headers = value; }
        }

        /// <summary>
        /// Gets the original <see cref="Uri"/>.
        /// </summary>
        public Uri RequestUri
        {
            get { return requestUri; }
            // Null is kept as is; the constructor does not check it either.
            set { requestUri = value; }
        }

        /// <summary>
        /// Gets the original content returned by request.
        /// </summary>
        public string ResponseContent
        {
            get { return content; }
            set { content = value; }
        }

        #endregion
    }
}
