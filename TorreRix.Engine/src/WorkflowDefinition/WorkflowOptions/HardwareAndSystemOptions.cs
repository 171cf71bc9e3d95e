/*
 * Holds low-level runtime switches: how often the pending download form refreshes, an SSL-check
 * toggle and a choice of HTTP request mechanism. All are XML attributes with constructor or field
 * defaults. Check applies the shared base validation, then looks at unmatched XML content.
 */
namespace TorreRix.Engine.WorkflowDefinition.WorkflowOptions {
    using Core.Interfaces;

    using System.ComponentModel;
    using System.Xml.Serialization;

    [XmlRoot(Namespace = "", IsNullable = false)]
    public sealed class HardwareAndSystemOptions : WorkflowOptionsBase {
        /// <summary>
        /// An unsigned type, so it cannot hold a negative value; zero is still accepted.
        /// </summary>
        private uint pendingDownloadFormRefreshIntervalMs;
        private bool disableSslCheck;
        private bool useHttpWebRequest;

        public HardwareAndSystemOptions()
            : base() {
            // 5000 ms is a five-second refresh. The value is set here because the serializer does
            // not apply the DefaultValue on read.
            this.PendingDownloadFormRefreshIntervalMs = 5000;
        }

        [XmlAnyElement()]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public object[] depreacatedFields;

        [XmlAnyAttribute()]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public System.Xml.XmlAttribute[] depreacatedAttributes;

        /// <summary>
        /// The base validation runs first, and its failure response is returned unchanged.
        /// </summary>
        public IWorkflowResponse Check(WorkflowContext workflowContext) {
            var basicCheck = WorkflowValidator.BaseCheck(this, workflowContext);

            if (!basicCheck.Succeeded) {
                return basicCheck;
            }

            return ResponseFactory.DeprecatedCheck(depreacatedFields, depreacatedAttributes);
        }

        [XmlAttribute]
        [DefaultValue(5000L)]
        public uint PendingDownloadFormRefreshIntervalMs {
            get { return this.pendingDownloadFormRefreshIntervalMs; }
            set { this.pendingDownloadFormRefreshIntervalMs = value; }
        }

        [XmlAttribute]
        [DefaultValue(false)]
        public bool DisableSslCheck {
            get { return this.disableSslCheck; }
            set { this.disableSslCheck = value; }
        }

        [XmlAttribute]
        [DefaultValue(false)]
        public bool UseHttpWebRequest {
            get { return this.useHttpWebRequest; }
            set { this.useHttpWebRequest = value; }
        }
    }
}
