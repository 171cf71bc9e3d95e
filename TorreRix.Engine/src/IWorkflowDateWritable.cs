/*
 * Write-only nullable date: only a setter is declared, so callers can assign or clear CurrentDate
 * but cannot read it back through this interface.
 */
#pragma warning disable 169
#pragma warning disable 414
#pragma warning disable 239
using System;
using System.Xml.Serialization;
using Newtonsoft.Json;
using TorreRix.Engine.Core.Attributes;

internal interface IWorkflowDateWritable
{
    [WorkflowControlPropertyWriteAccess(true)]
    [XmlIgnore]
    [Newtonsoft.Json.JsonIgnore]
    DateTime? CurrentDate { set; }
}
