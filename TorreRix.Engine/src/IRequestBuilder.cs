/*
 * A fluent builder: each With method returns the builder so calls chain. The calls register
 * destination or response handlers and an exception type, then Build produces a T for a workflow
 * context.
 */
using System;
using TorreRix.Engine;

internal interface IRequestBuilder<T>
{
    IRequestBuilder<T> WithDestination(RequestApiDestinationEnum destination, RequestRouter<T>.RequestHandler handler);

    IRequestBuilder<T> WithResponseType(RequestRouter<T>.RequestHandler handler);

    IRequestBuilder<T> WithException<TException>() where TException : Exception, new();

    T Build(WorkflowContext workflowContext);

    FieldMapper.FieldResolver ToFieldResolver();
}
