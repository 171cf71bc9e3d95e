/*
 * Request-sending contract. Three overloads return IRequestHandler, which allows chained calls;
 * the WorkflowContext overload returns void, so it can only end such a chain.
 */
#pragma warning disable 169
#pragma warning disable 414
#pragma warning disable 239
using System;
using TorreRix.Engine;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Core.API;

internal interface IRequestHandler
{
    /// <summary>
    /// The constraint requires an Exception subtype with a public parameterless constructor.
    /// </summary>
    IRequestHandler SendRequest<TException>()
        where TException : System.Exception, new();

    IRequestHandler SendRequest(
        RequestApiDestinationEnum api,
        RouteBuilder.RequestContext request);

    IRequestHandler SendRequest(RouteBuilder.RequestContext request);
    
    void SendRequest(WorkflowContext context);
}
