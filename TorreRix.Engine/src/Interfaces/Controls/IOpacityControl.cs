/*
 * Stores Opacity as a string XML attribute and resolves it to a FlowNumeric through
 * GetComputedOpacity, which needs the WorkflowContext.
 */
using TorreRix.Engine.Core;
using System.Xml.Serialization; 
 
namespace TorreRix.Engine.Interfaces.Controls 
{ 
    public interface IOpacityControl 
    { 
        [XmlAttribute] 
        string Opacity { get; set; } 
 
        FlowNumeric GetComputedOpacity(WorkflowContext workflowContext); 
    } 
}
