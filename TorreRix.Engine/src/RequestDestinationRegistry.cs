using TorreRix.Engine;
using TorreRix.Engine.Core;
using TorreRix.Engine.RequestAndOperation;

/// <summary>
/// Chooses the handler table for a request by its API destination, either mobile or orderer.
/// </summary>
internal static partial class RequestDestinationRegistry
{
    private static readonly FlowDictionary<RequestApiDestinationEnum, FlowDictionary<string, RequestHandler>> Destinations;

    static RequestDestinationRegistry()
    {
        // Each destination refers to an existing handler table. Since this holds references,
        // changes made later to dq.bvo or HandlerTable.Handlers are seen through this registry. A
        // destination with no entry here has no handlers.
        Destinations = new FlowDictionary<RequestApiDestinationEnum, FlowDictionary<string, RequestHandler>>
        {
#if OTHER_VERSION // the DispatchMobile handler table (dq.bvo) exists nowhere
            {
                RequestApiDestinationEnum.DispatchMobile,
                dq.bvo
            },
#endif
            {
                RequestApiDestinationEnum.DispatchOrderer,
                HandlerTable.Handlers
            }
        };
    }

    /// <summary>
    /// Every handler receives the compiled request together with the workflow context. It returns a
    /// HandlerResult in which success and handled are recorded separately.
    /// </summary>
    internal delegate HandlerResult RequestHandler(CompiledRequest request, WorkflowContext context);

    internal sealed class HandlerResult
    {
        /// <summary>
        /// The fields default to false, so a result that no one fills in reads as neither
        /// successful nor handled.
        /// </summary>
        private bool success;

        private bool handled;
    }
}
