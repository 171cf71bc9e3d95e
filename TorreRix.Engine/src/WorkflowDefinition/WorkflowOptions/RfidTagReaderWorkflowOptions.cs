/*
 * Holds a single switch that turns the RFID tag reader on for a workflow, stored as an XML
 * attribute. Check validates it with the shared base rules and then reports any XML content that
 * no property took.
 */
namespace TorreRix.Engine.WorkflowDefinition.WorkflowOptions {
    using Core.Interfaces;

    using System.ComponentModel;
    using System.Xml.Serialization;

    [XmlRoot(Namespace = "", IsNullable = false)]
    public sealed class RfidTagReaderWorkflowOptions : WorkflowOptionsBase {
        /// <summary>
        /// The class has no constructor, so this starts false, matching the DefaultValue; a missing
        /// attribute leaves the reader off.
        /// </summary>
        private bool enableRfidTagReader;

        [XmlAttribute]
        [DefaultValue(false)]
        public bool EnableRfidTagReader {
            get { return this.enableRfidTagReader; }
            set { this.enableRfidTagReader = value; }
        }

        [XmlAnyElement()]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public object[] depreacatedFields;

        [XmlAnyAttribute()]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public System.Xml.XmlAttribute[] depreacatedAttributes;

        /// <summary>
        /// Returns the BaseCheck response at once on failure; otherwise DeprecatedCheck gives the
        /// result.
        /// </summary>
        public IWorkflowResponse Check(WorkflowContext workflowContext) {
            var basicCheck = WorkflowValidator.BaseCheck(this, workflowContext);

            if (!basicCheck.Succeeded) {
                return basicCheck;
            }

            return ResponseFactory.DeprecatedCheck(depreacatedFields, depreacatedAttributes);
        }
    }
}
