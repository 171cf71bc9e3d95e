using System.Collections.Generic;
using System.Text.RegularExpressions;
using TorreRix.Engine;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Controllers.API.DispatchMobile;
using TorreRix.Engine.Core;

internal static partial class HandlerRegistry2
{
    internal static readonly char PlaceholderChar = '�';
#if OTHER_VERSION // Handler01..30 (keyed by hidden strings) exist nowhere and nothing reads Handlers
    /// <summary>
    /// Keys come from StreamStateHolder.GetString, so a key's text is only known at run time; two
    /// ids yielding the same string would make this initializer throw on the duplicate key when the
    /// class is first touched.
    /// </summary>
    private static readonly Dictionary<string, ActionHandler> Handlers = new Dictionary<string, ActionHandler> { { StreamStateHolder.GetString(-2037968973), new ActionHandler(Handler01) }, { StreamStateHolder.GetString(-2037968988), new ActionHandler(Handler02) }, { StreamStateHolder.GetString(-2037969064), new ActionHandler(Handler03) }, { StreamStateHolder.GetString(-2037969076), new ActionHandler(Handler04) }, { StreamStateHolder.GetString(-2037969088), new ActionHandler(Handler05) }, { StreamStateHolder.GetString(-2037969035), new ActionHandler(Handler06) }, { StreamStateHolder.GetString(-2037969042), new ActionHandler(Handler07) }, { StreamStateHolder.GetString(-2037969125), new ActionHandler(Handler08) }, { StreamStateHolder.GetString(-2037969137), new ActionHandler(Handler09) }, { StreamStateHolder.GetString(-2037969095), new ActionHandler(Handler10) }, { StreamStateHolder.GetString(-2037969108), new ActionHandler(Handler11) }, { StreamStateHolder.GetString(-2037969120), new ActionHandler(Handler12) }, { StreamStateHolder.GetString(-2037970732), new ActionHandler(Handler13) }, { StreamStateHolder.GetString(-2037970747), new ActionHandler(Handler14) }, { StreamStateHolder.GetString(-2037970695), new ActionHandler(Handler15) }, { StreamStateHolder.GetString(-2037970708), new ActionHandler(Handler16) }, { StreamStateHolder.GetString(-2037970787), new ActionHandler(Handler17) }, { StreamStateHolder.GetString(-2037970803), new ActionHandler(Handler18) }, { StreamStateHolder.GetString(-2037970755), new ActionHandler(Handler19) }, { StreamStateHolder.GetString(-2037970771), new ActionHandler(Handler20) }, { StreamStateHolder.GetString(-2037970778), new ActionHandler(Handler21) }, { StreamStateHolder.GetString(-2037970857), new ActionHandler(Handler22) }, { StreamStateHolder.GetString(-2037970879), new ActionHandler(Handler23) }, { StreamStateHolder.GetString(-2037970825), new ActionHandler(Handler24) }, { StreamStateHolder.GetString(-2037970841), new ActionHandler(Handler25) }, { StreamStateHolder.GetString(-2037970922), new ActionHandler(Handler26) }, { StreamStateHolder.GetString(-2037970943), new ActionHandler(Handler27) }, { StreamStateHolder.GetString(-2037970896), new ActionHandler(Handler28) }, { StreamStateHolder.GetString(-2037970909), new ActionHandler(Handler29) }, { StreamStateHolder.GetString(-2037970479), new ActionHandler(Handler30) } };
#endif
    /// <summary>
    /// Every handler receives the match state, a string and the workflow context; the registry
    /// holds them by key, so a handler's signature must stay exactly this shape to be added.
    /// </summary>
    private delegate void ActionHandler(MatchState p0, string p1, WorkflowContext p2);
    /// <summary>
    /// Every id used as a key in Handlers also appears here, so each dispatched handler has a
    /// descriptor; -2037962748 and -2037970441 are keyed here with no matching handler.
    /// </summary>
    private static readonly FlowDictionary<string, ActionDescriptor> Descriptors = new FlowDictionary<string, ActionDescriptor> { { StreamStateHolder.GetString(-2037962748), new ActionDescriptor(StreamStateHolder.GetString(-2037970489), StreamStateHolder.GetString(-2037970433)) }, { StreamStateHolder.GetString(-2037970441), new ActionDescriptor(StreamStateHolder.GetString(-2037970489), StreamStateHolder.GetString(-2037970449)) }, { StreamStateHolder.GetString(-2037969137), new ActionDescriptor(StreamStateHolder.GetString(-2037970463), StreamStateHolder.GetString(-2037970539)) }, { StreamStateHolder.GetString(-2037969042), new ActionDescriptor(StreamStateHolder.GetString(-2037970463), StreamStateHolder.GetString(-2037970539)) }, { StreamStateHolder.GetString(-2037969125), new ActionDescriptor(StreamStateHolder.GetString(-2037970463), StreamStateHolder.GetString(-2037970539)) }, { StreamStateHolder.GetString(-2037968973), new ActionDescriptor(StreamStateHolder.GetString(-2037970489), StreamStateHolder.GetString(-2037970433)) }, { StreamStateHolder.GetString(-2037968988), new ActionDescriptor(StreamStateHolder.GetString(-2037970489), StreamStateHolder.GetString(-2037970433)) }, { StreamStateHolder.GetString(-2037969064), new ActionDescriptor(StreamStateHolder.GetString(-2037970489), StreamStateHolder.GetString(-2037970433)) }, { StreamStateHolder.GetString(-2037969076), new ActionDescriptor(StreamStateHolder.GetString(-2037970489), StreamStateHolder.GetString(-2037970433)) }, { StreamStateHolder.GetString(-2037969120), new ActionDescriptor(StreamStateHolder.GetString(-2037970463), StreamStateHolder.GetString(-2037970539)) }, { StreamStateHolder.GetString(-2037969095), new ActionDescriptor(StreamStateHolder.GetString(-2037970463), StreamStateHolder.GetString(-2037970539)) }, { StreamStateHolder.GetString(-2037969108), new ActionDescriptor(StreamStateHolder.GetString(-2037970463), StreamStateHolder.GetString(-2037970539)) }, { StreamStateHolder.GetString(-2037970732), new ActionDescriptor(StreamStateHolder.GetString(-2037970463), StreamStateHolder.GetString(-2037970539)) }, { StreamStateHolder.GetString(-2037970787), new ActionDescriptor(StreamStateHolder.GetString(-2037970463), StreamStateHolder.GetString(-2037970539)) }, { StreamStateHolder.GetString(-2037970803), new ActionDescriptor(StreamStateHolder.GetString(-2037970463), StreamStateHolder.GetString(-2037970539)) }, { StreamStateHolder.GetString(-2037970755), new ActionDescriptor(StreamStateHolder.GetString(-2037970463), StreamStateHolder.GetString(-2037970539)) }, { StreamStateHolder.GetString(-2037970708), new ActionDescriptor(StreamStateHolder.GetString(-2037970463), StreamStateHolder.GetString(-2037970539)) }, { StreamStateHolder.GetString(-2037970695), new ActionDescriptor(StreamStateHolder.GetString(-2037970463), StreamStateHolder.GetString(-2037970539)) }, { StreamStateHolder.GetString(-2037969088), new ActionDescriptor(StreamStateHolder.GetString(-2037970463), StreamStateHolder.GetString(-2037970539)) }, { StreamStateHolder.GetString(-2037969035), new ActionDescriptor(StreamStateHolder.GetString(-2037970463), StreamStateHolder.GetString(-2037970539)) }, { StreamStateHolder.GetString(-2037970747), new ActionDescriptor(StreamStateHolder.GetString(-2037970489), StreamStateHolder.GetString(-2037970433)) }, { StreamStateHolder.GetString(-2037970771), new ActionDescriptor(StreamStateHolder.GetString(-2037970489), StreamStateHolder.GetString(-2037970433)) }, { StreamStateHolder.GetString(-2037970841), new ActionDescriptor(StreamStateHolder.GetString(-2037970489), StreamStateHolder.GetString(-2037970433)) }, { StreamStateHolder.GetString(-2037970922), new ActionDescriptor(StreamStateHolder.GetString(-2037970489), StreamStateHolder.GetString(-2037970433)) }, { StreamStateHolder.GetString(-2037970943), new ActionDescriptor(StreamStateHolder.GetString(-2037970489), StreamStateHolder.GetString(-2037970433)) }, { StreamStateHolder.GetString(-2037970825), new ActionDescriptor(StreamStateHolder.GetString(-2037970489), StreamStateHolder.GetString(-2037970433)) }, { StreamStateHolder.GetString(-2037970879), new ActionDescriptor(StreamStateHolder.GetString(-2037970489), StreamStateHolder.GetString(-2037970433)) }, { StreamStateHolder.GetString(-2037970857), new ActionDescriptor(StreamStateHolder.GetString(-2037970463), StreamStateHolder.GetString(-2037970433)) }, { StreamStateHolder.GetString(-2037970778), new ActionDescriptor(StreamStateHolder.GetString(-2037970489), StreamStateHolder.GetString(-2037970433)) }, { StreamStateHolder.GetString(-2037970896), new ActionDescriptor(StreamStateHolder.GetString(-2037970489), StreamStateHolder.GetString(-2037970433)) }, { StreamStateHolder.GetString(-2037970909), new ActionDescriptor(StreamStateHolder.GetString(-2037970489), StreamStateHolder.GetString(-2037970433)) }, { StreamStateHolder.GetString(-2037970479), new ActionDescriptor(StreamStateHolder.GetString(-2037970489), StreamStateHolder.GetString(-2037970433)) } };

    private sealed partial class ActionDescriptor
    {
        private string kind;
        private string target;

        /// <summary>
        /// Both values go straight through to the properties with no checks, so null or empty
        /// strings are stored as given.
        /// </summary>
        public ActionDescriptor(string kind, string target)
        {
            Kind = kind;
            Target = target;
        }
    }

    internal sealed class BarcodeHolder
    {
        private BarcodeConfiguration configuration;
    }

    /// <summary>
    /// Describes one barcode element: its code, the ElementMetierEnum value, a label, keywords, and
    /// whether it is mandatory or may appear more than once.
    /// </summary>
    internal sealed class ElementInfo
    {
        private string code;
        private ElementMetierEnum element;
        private string label;
        private List<string> keywords;
        private bool mandatory;
        private bool multiple;
    }

    /// <summary>
    /// Pairs a compiled regex with a map from group name to a list of indexes, so one name can
    /// point at several positions.
    /// </summary>
    private sealed class PatternIndex
    {
        private Regex regex;
        private FlowDictionary<string, List<int>> groupIndexes;
    }

    /// <summary>
    /// Bundles one barcode match attempt: the regex Match, the result being filled, the group-name
    /// to index map, and the matched and complete flags.
    /// </summary>
    private sealed class MatchState
    {
        private BarcodeMatchResult result;
        private Match match;
        private IDictionary<string, List<int>> groupIndexes;
        private bool matched;
        private bool complete;
    }
}

#if OTHER_VERSION // keyed by ActionARealiserEnum members this program does not have (see README); not built
internal static class RealiserRegistry
{
    /// <summary>
    /// Lookup is two-level: first by the action to perform, then by the request destination. Only
    /// DispatchMobile is registered for each action, so any other destination has no entry.
    /// </summary>
    private static readonly FlowDictionary<ActionARealiserEnum, FlowDictionary<RequestApiDestinationEnum, FrameHandler>> Realisers = new FlowDictionary<ActionARealiserEnum, FlowDictionary<RequestApiDestinationEnum, FrameHandler>> { { ActionARealiserEnum.RecomputeLastTour, new FlowDictionary<RequestApiDestinationEnum, FrameHandler> { { RequestApiDestinationEnum.DispatchMobile, DispatchMobileRealisers.RecomputeTour } } }, { ActionARealiserEnum.RecoveryTracingLast6, new FlowDictionary<RequestApiDestinationEnum, FrameHandler> { { RequestApiDestinationEnum.DispatchMobile, DispatchMobileRealisers.RecomputeTour } } }, { ActionARealiserEnum.UpdateHubloSyntheseLastTour, new FlowDictionary<RequestApiDestinationEnum, FrameHandler> { { RequestApiDestinationEnum.DispatchMobile, DispatchMobileRealisers.RecomputeTour } } }, { ActionARealiserEnum.ComputeRouteDispatchMobile, new FlowDictionary<RequestApiDestinationEnum, FrameHandler> { { RequestApiDestinationEnum.DispatchMobile, DispatchMobileRealisers.ComputeRoute } } } };
    /// <summary>
    /// Realisers take the dispatch request and a CloneableFrame.
    /// </summary>
    private delegate void FrameHandler(IDispatchRequest p0, CloneableFrame p1);
}
#endif

internal static partial class DelimiterTables
{
    private static readonly char[] BraceDelimiters;
    private static readonly char[] BracketDelimiters;

    /// <summary>
    /// Both tables start with '.', so a path like "a.{b}" or "a.[0]" splits on the dot as well as
    /// on the brace or bracket pair.
    /// </summary>
    static DelimiterTables()
    {
        // Element order is '.', opener, closer; code that reads these arrays by position depends
        // on that order.
        char[] braces = new[] { '.', '{', '}' };
        char[] brackets = new[] { '.', '[', ']' };
        BraceDelimiters = braces;
        BracketDelimiters = brackets;
    }
}

internal static partial class TrackingFilters
{
    internal partial class TrackingOptions
    {
        private bool useStatus;
        private bool useNames;
        private TrackedStatusEnum status;
        private List<string> names;

        /// <summary>
        /// A new options object starts out filtering on TrackedStatusEnum.Tous, and AddFilter(true)
        /// is applied next.
        /// </summary>
        public TrackingOptions()
        {
            // This call comes before AddFilter(true); the order of the two calls is kept as
            // written.
            AddFilter(TrackedStatusEnum.Tous);
            AddFilter(true);
        }
    }
}
