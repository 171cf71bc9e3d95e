/*
 * Maps destination values to handler delegates and, on Build, runs one of them. When an explicit
 * destination is set, only its handler is tried. Otherwise the context's candidate destinations
 * are tried in order, and the first that has a handler wins. The NotSet key acts as a fallback
 * slot, filled by WithResponseType or WithException. If nothing matches, the result is default(T).
 * ToFieldResolver wraps Build as an object-returning resolver.
 */
using TorreRix.Engine;
using System;
using System.Collections.Generic;
using System.Globalization;

internal sealed class RequestRouter<T> : IRequestBuilder<T>
{
    /// <summary>
    /// Starting at NotSet makes Build walk the context's candidate destinations instead of a fixed
    /// one.
    /// </summary>
    private RequestApiDestinationEnum destination = RequestApiDestinationEnum.NotSet;
    private readonly Dictionary<RequestApiDestinationEnum, RequestHandler> handlers = new Dictionary<RequestApiDestinationEnum, RequestHandler>();

    public RequestRouter()
    {
    }

    internal static IRequestBuilder<T> Create()
    {
        return new RequestRouter<T>();
    }

    public FieldMapper.FieldResolver ToFieldResolver()
    {
        return new FieldMapper.FieldResolver(BuildAsObject);
    }

    public IRequestBuilder<T> WithException<TException>() where TException : Exception, new()
    {
        // This fills the NotSet fallback with a handler that throws a fresh TException.
        // Registering WithResponseType as well would then hit the duplicate check and throw
        // ArgumentException.
        return WithDestination(RequestApiDestinationEnum.NotSet, context => throw new TException());
    }

    public IRequestBuilder<T> WithDestination(RequestApiDestinationEnum destination, RequestHandler handler)
    {
        if (handler == null)
            throw new ArgumentNullException(StreamStateHolder.GetString(-2038075670));

        // Each destination may hold one handler only, and a second registration for any key throws
        // instead of replacing the first.
        if (handlers.ContainsKey(destination))
        {
            if (destination == RequestApiDestinationEnum.NotSet)
                throw new ArgumentException(StreamStateHolder.GetString(-2038076116));
            throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, StreamStateHolder.GetString(-2038075702), destination));
        }

        handlers.Add(destination, handler);
        return this;
    }

    public IRequestBuilder<T> WithResponseType(RequestHandler handler)
    {
        return WithDestination(RequestApiDestinationEnum.NotSet, handler);
    }

    public T Build(WorkflowContext context)
    {
        if (GetDestination() != RequestApiDestinationEnum.NotSet)
        {
            // An explicit destination with no handler skips the candidate loop and goes straight
            // to the NotSet fallback.
            if (handlers.ContainsKey(GetDestination()))
                return handlers[GetDestination()](context);
        }
        else
        {
            foreach (RequestApiDestinationEnum candidate in ApiDestinations2.GetDestinations(context))
            {
                // NotSet is skipped here so the fallback handler runs only after every real
                // candidate has failed to match.
                if (candidate == RequestApiDestinationEnum.NotSet)
                    continue;
                if (handlers.ContainsKey(candidate))
                    return handlers[candidate](context);
            }
        }

        if (handlers.ContainsKey(RequestApiDestinationEnum.NotSet))
            return handlers[RequestApiDestinationEnum.NotSet](context);
        // When no handler matches and no fallback is registered, this returns null for reference
        // types and zero-like values otherwise.
        return default(T);
    }

    internal RequestApiDestinationEnum GetDestination()
    {
        return destination;
    }

    internal void SetDestination(RequestApiDestinationEnum value)
    {
        destination = value;
    }

    private object BuildAsObject(WorkflowContext context)
    {
        // Returning through object boxes a value-type T for the resolver delegate.
        return Build(context);
    }

    internal delegate T RequestHandler(WorkflowContext context);
}
