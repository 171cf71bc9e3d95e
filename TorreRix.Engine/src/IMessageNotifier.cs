/*
 * NewMessagesAvailableEvent is an ordinary method taking a WorkflowContext, not a C# event, so
 * callers invoke it directly and cannot subscribe to it.
 */
#pragma warning disable 169
#pragma warning disable 414
#pragma warning disable 239
using Newtonsoft.Json;
using System.Xml.Serialization;
using TorreRix.Engine;
using TorreRix.Engine.ViewModels.DispatchMobile;
using TorreRix.Engine.Core.Attributes;

internal interface IMessageNotifier
{
    void NewMessagesAvailableEvent(WorkflowContext ctx);
}
