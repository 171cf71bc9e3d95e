/*
 * Sealed partial class that bundles a WorkflowContext with a FlowControl, a
 * WorkflowStates.BusyState and two more fields. Reference fields start null and
 * disableQueryFilters starts false.
 */
#pragma warning disable 169
#pragma warning disable 414
#pragma warning disable 239
using System.Xml.Serialization;
using TorreRix.Engine;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.API;

internal sealed partial class FlowControlState
{
    private WorkflowStates.BusyState busyState;
    private TorreRix.Engine.Controls.FlowControl foregroundPage;
    private string customerCode;
    private WorkflowContext context;
    private bool disableQueryFilters;
}
