/*
 * Holds the settings for the workflow that talks to the dispatch orderer API, loaded from and
 * saved to XML attributes through XmlSerializer. A workflow definition is deserialized into this
 * object, and Check then validates it, first with the shared base rules and then by reporting any
 * leftover attributes or elements that no property took.
 */
namespace TorreRix.Engine.WorkflowDefinition.WorkflowOptions
{
    using Core.Interfaces;

    using System.ComponentModel;
    using System.Xml.Serialization;
    using Core.ExtensionMethods;
    using Newtonsoft.Json;

    [XmlRoot(Namespace = "", IsNullable = false)]
    public sealed class DispatchOrdererWorkflowOptions : WorkflowOptionsBase
    {
        private string dispatchOrdererApiBaseUrl;
        /// <summary>
        /// Backs UseLastestApiVersion; the constructor sets it to true so a missing attribute does
        /// not leave the bool at its false default.
        /// </summary>
        private bool useLastestApiVersion;

        public DispatchOrdererWorkflowOptions()
            : base()
        {
            // XmlSerializer does not apply DefaultValue on read, so this line makes an absent
            // attribute mean true. Because DefaultValue is also true, a true value is left out
            // when writing and only false is written, so a round trip keeps the meaning.
            this.UseLastestApiVersion = true;
        }

        [XmlAttribute]
        public string DispatchOrdererApiBaseUrl
        {
            get { return this.dispatchOrdererApiBaseUrl; }
            set { this.dispatchOrdererApiBaseUrl = value; }
        }

        /// <summary>
        /// Collects any child element no property matches, so older definitions still load and
        /// their stray content can be reported by Check.
        /// </summary>
        [XmlAnyElement()]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public object[] depreacatedFields;

        /// <summary>
        /// Collects any attribute no property matches, which Check passes on together with
        /// depreacatedFields.
        /// </summary>
        [XmlAnyAttribute()]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public System.Xml.XmlAttribute[] depreacatedAttributes;

        /// <summary>
        /// Runs BaseCheck first and returns its response at once on failure, so the
        /// unmatched-content check only runs for options that pass the base rules; otherwise the
        /// result is whatever DeprecatedCheck returns.
        /// </summary>
        public IWorkflowResponse Check(WorkflowContext workflowContext)
        {
            var basicCheck = WorkflowValidator.BaseCheck(this, workflowContext);

            if (!basicCheck.Succeeded)
            {
                return basicCheck;
            }

            return ResponseFactory.DeprecatedCheck(depreacatedFields, depreacatedAttributes);
        }

        [XmlAttribute]
        [DefaultValue(true)]
        public bool UseLastestApiVersion
        {
            get { return this.useLastestApiVersion; }
            set { this.useLastestApiVersion = value; }
        }
    }
}
