/*
 * Describes a dispatch request. It carries routing (API destination, action and its direction),
 * the insertion time, behaviour flags, and commands to run before and after sending. The payload
 * is held in a SerializationWrapper, and callers read it back as an object or cast it to a typed
 * class.
 */
using System;
using TorreRix.Engine;
using TorreRix.Engine.Interfaces;

internal interface IDispatchRequest
{
    string ToString();

    bool Drop { get; set; }

    string Formulaire { get; set; }

    string Action { get; set; }

    string Process { get; set; }

    RequestApiDestinationEnum RequestApiDestination { get; set; }

    ActionARealiserEnum ActionARealiser { get; set; }

    SensActionARealiserEnum SensActionARealiser { get; set; }

    DateTime InsertionDateUtc { get; set; }

    bool DelegateActionToAssignedPerson { get; set; }

    bool CreateEntityInDispatchIfNotFound { get; set; }

    bool UseActionClosingDate { get; set; }

    string ActionBeforeSendingRequest { get; set; }

    string ActionAfterSendingRequest { get; set; }

    T GetAndCastRequest<T>() where T : class;

    T TryGetAndCastRequest<T>() where T : class;

    object GetRequest();

    /// <summary>
    /// The command stored here is read back through GetBeforeSendingRequestCommand. The interface
    /// exposes it only through this method pair.
    /// </summary>
    void SetBeforeSendingRequestCommand(IBeforeSendingRequestCommand command);

    IBeforeSendingRequestCommand GetBeforeSendingRequestCommand();

    SerializationWrapper RequestWrapper { get; set; }
}
