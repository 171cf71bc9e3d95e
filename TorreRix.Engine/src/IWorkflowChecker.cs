/*
 * Check maps a WorkflowContext to an IWorkflowResponse. The @ in @ctx is verbatim syntax and has
 * no effect, since ctx is not a keyword.
 */
#pragma warning disable 169
#pragma warning disable 414
#pragma warning disable 239
using System.Xml.Serialization;
using Newtonsoft.Json;
using TorreRix.Engine;
using TorreRix.Engine.ViewModels.DispatchMobile;
using TorreRix.Engine.Core.Attributes;
using TorreRix.Engine.API.DispatchMobile;

internal interface IWorkflowChecker
{
    TorreRix.Engine.Core.Interfaces.IWorkflowResponse Check(WorkflowContext @ctx);
}
