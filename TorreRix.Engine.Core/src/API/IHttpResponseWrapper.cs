/*
 * Three layered read-only contracts for an HTTP response: status code, reason phrase and headers
 * mapped to value lists, then untyped content, then typed content.
 */
using System.Collections.Generic;
using System.Net;

namespace TorreRix.Engine.Core.API
{
    public interface IHttpResponseWrapper
    {
        HttpStatusCode StatusCode { get; }
        FlowDictionary<string, List<string>> Headers { get; }
        string ReasonPhrase{ get; }
    }

    public interface IHttpResponseWrapperContent:IHttpResponseWrapper
    {
        object ContentObject { get; }
    }

    public interface IHttpResponseWrapper<TResponseContentType>: IHttpResponseWrapperContent
    {
        TResponseContentType Content { get; }
    }
}
