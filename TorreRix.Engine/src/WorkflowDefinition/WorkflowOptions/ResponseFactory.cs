using System.Xml;

namespace TorreRix.Engine.WorkflowDefinition.WorkflowOptions
{
    /// <summary>
    /// The response for the elements and attributes of an option group this version no longer
    /// reads: each is warned about, and the group still loads.
    /// </summary>
    internal static class ResponseFactory
    {
        internal static IWorkflowResponse DeprecatedCheck(object[] fields, XmlAttribute[] attributes)
        {
            return XmlAttributeFilters.CheckUnsupportedMembers(fields, attributes);
        }

        internal static IWorkflowResponse TryWarnElementAttributesDeprecationInternal(object[] fields, XmlAttribute[] attributes)
        {
            return XmlAttributeFilters.CheckUnsupportedMembers(fields, attributes);
        }

        internal static IWorkflowResponse CheckDepreacatedElements(object[] fields, XmlAttribute[] attributes)
        {
            return XmlAttributeFilters.CheckUnsupportedMembers(fields, attributes);
        }
    }
}
