using System.Globalization;
using System.Linq;
using System.Xml;
using TorreRix.Engine;

internal static partial class XmlAttributeFilters
{
    /// <summary>
    /// Elements and attributes of a definition that this version no longer reads are kept by the
    /// serializer; each is named in a warning and the definition still loads.
    /// </summary>
    internal static IWorkflowResponse CheckUnsupportedMembers(object[] fields, XmlAttribute[] attributes)
    {
        if (fields != null)
        {
            foreach (var field in fields.OfType<XmlNode>())
                LoggingTools.LogWarn(string.Format(CultureInfo.InvariantCulture, "Unsupported element \"{0}\" ignored.", field.Name), null);
        }

        if (attributes != null)
        {
            foreach (var attribute in attributes)
                LoggingTools.LogWarn(string.Format(CultureInfo.InvariantCulture, "Unsupported attribute \"{0}\" ignored.", attribute.Name), null);
        }

        return new WorkflowResponse(true);
    }

    internal static IWorkflowResponse CreateResponse(object[] fields, XmlAttribute[] attributes) => CheckUnsupportedMembers(fields, attributes);

    internal static IWorkflowResponse ValidateObject(object[] fields, XmlAttribute[] attributes) => CheckUnsupportedMembers(fields, attributes);

    internal static IWorkflowResponse TryWarnElementAttributesDeprecationInternal(object[] fields, XmlAttribute[] attributes) => CheckUnsupportedMembers(fields, attributes);

    internal static IWorkflowResponse ValidateDeprecatedMembers(object[] fields, XmlAttribute[] attributes) => CheckUnsupportedMembers(fields, attributes);

    internal static IWorkflowResponse CheckDeprecatedMarkup(object[] fields, XmlAttribute[] attributes) => CheckUnsupportedMembers(fields, attributes);

    internal static IWorkflowResponse CollectObjectsInDepreacatedXmlData(object[] fields, XmlAttribute[] attributes) => CheckUnsupportedMembers(fields, attributes);

    internal static IWorkflowResponse GetFieldsStringValues(object[] fields, XmlAttribute[] attributes) => CheckUnsupportedMembers(fields, attributes);

    internal static IWorkflowResponse CheckErrorsOnTemplateParameters(object[] fields, XmlAttribute[] attributes) => CheckUnsupportedMembers(fields, attributes);

    internal static IWorkflowResponse VerifyReflectedCollection(object[] fields, XmlAttribute[] attributes) => CheckUnsupportedMembers(fields, attributes);

    /// <summary>
    /// CheckUnsupportedMembers as an extension of the unread elements.
    /// </summary>
    internal static IWorkflowResponse Error(this object[] fields, XmlAttribute[] attributes)
    {
        return CheckUnsupportedMembers(fields, attributes);
    }
}
