#pragma warning disable 169
#pragma warning disable 414
#pragma warning disable 239
using System;
using TorreRix.Engine;
using TorreRix.Engine.Core.API;
using TorreRix.Engine.RequestAndOperation;

/// <summary>
/// Base for request handlers. ResolveRequest has three overloads, which differ by parameter list
/// and return type. They are virtual with neutral defaults (no dispatcher, the HTTP response as it
/// came, no type): the handler classes of this version override none of them.
/// </summary>
internal abstract class RequestHandlerBase
{
    /// <summary>
    /// Resolves a dispatcher from a context and a name.
    /// </summary>
    internal virtual RequestDispatcher ResolveRequest(WorkflowContext context, string name) => null;

    /// <summary>
    /// Resolves response data from a name, data, an HTTP string response, a parameter and a
    /// context.
    /// </summary>
    internal virtual TorreRix.Engine.Core.Interfaces.IWorkflowResponseData ResolveRequest(string name, object data, TorreRix.Engine.Core.Interfaces.IWorkflowResponse<IHttpResponseWrapper<string>> response, IWebServiceParameter parameter, WorkflowContext context) => response;

    /// <summary>
    /// Maps a compiled request to a Type.
    /// </summary>
    internal virtual Type ResolveRequest(CompiledRequest request) => null;

    /// <summary>
    /// The delegates below give the signatures used when resolving values from a context.
    /// </summary>
    internal delegate string ContextResolver(WorkflowContext context);

    internal delegate string ObjectContextResolver(object value, WorkflowContext context);

    internal delegate Type TypeResolver(bool flag);

    internal delegate TorreRix.Engine.Core.Interfaces.IWorkflowResponse<string> ResponseResolver(WorkflowContext context);
}
