/*
 * Extends IEntities with a settable, mutable list of dispatch transports.
 */
using System.Collections.Generic;
using TorreRix.Engine;
using TorreRix.Engine.API.DispatchQuai;

internal interface EntitiesBase : IEntities
{
    List<DispatchTransport> Transports { get; set; }
}
