/*
 * Describe an HTTP response in three layers: the status code, reason phrase and headers, where
 * each header name holds a list of values; then the content as an untyped object; then the same
 * content under a generic type.
 */
using System.Collections.Generic;
using System.Net;
using TorreRix.Engine.Core;

namespace TorreRix.Engine.API
{
    public interface IHttpResponseWrapper
    {
        HttpStatusCode StatusCode { get; }
        string ReasonPhrase { get; }
        FlowDictionary<string, List<string>> Headers { get; }
    }
    public interface IHttpResponseWrapperContent : IHttpResponseWrapper
    {
        object ContentObject { get; }
    }
    public interface IHttpResponseWrapper<TResponseContentType> : IHttpResponseWrapperContent
    {
        TResponseContentType Content { get; }
    }
}
