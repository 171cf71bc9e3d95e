internal sealed partial class HandlerRegistry4
{
    /// <summary>
    /// Built once per process and shared by all instances; lookups by action name go here.
    /// </summary>
    private static readonly TorreRix.Engine.Core.FlowDictionary<string, HandlerRegistry4.ResponseHandler> handlers;

    static HandlerRegistry4()
    {
        TorreRix.Engine.Core.FlowDictionary<string, HandlerRegistry4.ResponseHandler> registry = new TorreRix.Engine.Core.FlowDictionary<string, HandlerRegistry4.ResponseHandler>();
        System.Collections.Generic.Dictionary<string, HandlerRegistry4.ResponseHandler> map = registry;
        // Keys come from StreamStateHolder.GetString at type initialization. Dictionary.Add throws
        // on a duplicate key, which would fail this static constructor and make every later use of
        // HandlerRegistry4 throw TypeInitializationException.
#if OTHER_VERSION // HandleAction1..14 (scan command barcodes keyed by hidden strings) exist nowhere: the table stays empty
        map.Add(StreamStateHolder.GetString(-2037970080), HandleAction11);
        // Several keys share one handler, so either key string routes to the same action; remove
        // an alias without touching the other.
        map.Add(StreamStateHolder.GetString(-2037970162), HandleAction11);
        map.Add(StreamStateHolder.GetString(-2037970121), HandleAction10);
        map.Add(StreamStateHolder.GetString(-2037970144), HandleAction10);
        map.Add(StreamStateHolder.GetString(-2037967662), HandleAction1);
        map.Add(StreamStateHolder.GetString(-2037967618), HandleAction2);
        map.Add(StreamStateHolder.GetString(-2037967638), HandleAction2);
        map.Add(StreamStateHolder.GetString(-2037967727), HandleAction3);
        map.Add(StreamStateHolder.GetString(-2037967681), HandleAction4);
        map.Add(StreamStateHolder.GetString(-2037967701), HandleAction5);
        map.Add(StreamStateHolder.GetString(-2037967786), HandleAction6);
        map.Add(StreamStateHolder.GetString(-2037967805), HandleAction7);
        map.Add(StreamStateHolder.GetString(-2037967761), HandleAction8);
        map.Add(StreamStateHolder.GetString(-2037967851), HandleAction9);
        map.Add(StreamStateHolder.GetString(-2037967872), HandleAction12);
        map.Add(StreamStateHolder.GetString(-2037967822), HandleAction12);
        map.Add(StreamStateHolder.GetString(-2037967400), HandleAction13);
        map.Add(StreamStateHolder.GetString(-2037967418), HandleAction14);
#endif
        // The field is assigned only after every Add succeeds, so handlers is never seen half
        // filled.
        handlers = registry;
    }

    /// <summary>
    /// Wraps one list item view model as view state.
    /// </summary>
    internal sealed class ListItemRow : ViewStateBase
    {
        private TorreRix.Engine.ViewModels.ListItemViewModel item;
    }

    internal sealed partial class ElementMetierState
    {
        private bool enabled;

        private TorreRix.Engine.ElementMetierEnum elementType;

        private string firstText;

        private string secondText;

        private string thirdText;

        private bool firstFlag;

        private bool secondFlag;
    }

    /// <summary>
    /// Every registered handler takes the current WorkflowContext and returns the response to send
    /// back.
    /// </summary>
    private delegate TorreRix.Engine.Core.Interfaces.IWorkflowResponse ResponseHandler(TorreRix.Engine.WorkflowContext context);
}
