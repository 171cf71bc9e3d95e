/*
 * Write-only CheckedState flag: only a setter is declared, so the value can't be read through this
 * interface.
 */
#pragma warning disable 169
#pragma warning disable 414
#pragma warning disable 239
using Newtonsoft.Json;
using System.Xml.Serialization;
using TorreRix.Engine.Core.Attributes;

internal interface IWorkflowWritable
{
    [XmlIgnore]
    [Newtonsoft.Json.JsonIgnore]
    [WorkflowControlPropertyWriteAccess(true)]
    bool CheckedState { set; }
}
