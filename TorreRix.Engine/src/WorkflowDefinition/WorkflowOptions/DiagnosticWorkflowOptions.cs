/*
 * Holds a workflow definition's debugging and diagnostic switches, which XmlSerializer reads from
 * and writes to XML attributes. Every property starts at its CLR default, so no constructor is
 * needed for the boolean DefaultValue(false) attributes to agree with the values after
 * deserialization. Check resolves the response for this instance first, then hands any unmapped
 * XML to XmlAttributeFilters.CheckUnsupportedMembers.
 */
namespace TorreRix.Engine.WorkflowDefinition.WorkflowOptions
{
    using System.ComponentModel;
    using Core.Attributes;
    using Core.Interfaces;
    using System.Xml.Serialization;

    [XmlRoot("DiagnosticWorkflowOptions", Namespace = "", IsNullable = false)]
    public sealed class DiagnosticWorkflowOptions : IWorkflowChecker
    {
        [DefaultValue(false)]
        [WorkflowUserOption(false)]
        [XmlAttribute]
        [WorkflowLoggableOption]
        public bool Debug { get; set; }

        [XmlAttribute]
        [DefaultValue(false)]
        public bool DebuggerContexte { get; set; }

        [XmlAttribute]
        [WorkflowLoggableOption]
        [DefaultValue(false)]
        public bool DebugFunction { get; set; }

        [DefaultValue(false)]
        [XmlAttribute]
        public bool LoggerEtEnvoyerErreursApi { get; set; }

        [DefaultValue(false)]
        [XmlAttribute]
        public bool DebuggerPopup { get; set; }

        [DefaultValue(false)]
        [XmlAttribute]
        public bool MeasureTagEvaluationElsapsedTime { get; set; }

        [DefaultValue(false)]
        [XmlAttribute]
        public long MeasureTagEvaluationMinTime { get; set; }

        [DefaultValue(false)]
        [XmlAttribute]
        public bool HardcoreSlowdownFinder { get; set; }

        [XmlAttribute]
        [DefaultValue(false)]
        public bool DebugNotifications { get; set; }

        #region unsupported fields

        /// <summary>
        /// XmlSerializer puts unmapped child elements here and unmapped attributes in the next
        /// array, rather than failing the read. Both fields stay null unless the serializer assigns
        /// them.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAnyElement]
        public object[] depreacatedFields;

        [XmlAnyAttribute]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public System.Xml.XmlAttribute[] depreacatedAttributes;

        #endregion

        /// <summary>
        /// Returns the ResolveResponse result unchanged when it has not succeeded, so unmapped
        /// members are only checked for an instance that passed the first stage.
        /// </summary>
        public IWorkflowResponse Check(WorkflowContext workflowContext)
        {
            var checkResult = WorkflowStates.ResolveResponse(this, workflowContext);
            if (!checkResult.Succeeded)
                return checkResult;

            return XmlAttributeFilters.CheckUnsupportedMembers(this.depreacatedFields, this.depreacatedAttributes);
        }
    }
}
