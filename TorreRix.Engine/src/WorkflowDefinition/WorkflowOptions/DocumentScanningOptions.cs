/*
 * Holds the scanner settings for document capture: manual mode, torch, progressive algorithm and
 * edge smoothing, all serialized as XML attributes. After deserialization, Patch can force manual
 * mode on for particular licence codes, using the engine options in the workflow context. Check
 * applies the base validation and then reports any XML content that no property matched.
 */
namespace TorreRix.Engine.WorkflowDefinition.WorkflowOptions {
    using Core.ExtensionMethods;
    using Core.Interfaces;

    using System.ComponentModel;
    using System.Xml.Serialization;
    using Core.Attributes;

    [XmlRoot(Namespace = "", IsNullable = false)]
    public sealed class DocumentScanningOptions : WorkflowOptionsBase, IScanningOptions {
        private bool useManualModeByDefault;
        private bool useTorchByDefault;
        private bool useProgressiveAlgorithm;
        private int documentDetectionEdgeSmoothingLevel;

        public DocumentScanningOptions()
            : base() {
            // Needed so that a missing attribute means true: XmlSerializer does not apply the
            // DefaultValue(true), and a bool field starts out false.
            UseProgressiveAlgorithm = true;
        }

        [XmlAttribute]
        [DefaultValue(false)]
        [WorkflowUserOption(isLoggable: false, useSudo: true)]
        public bool UseManualModeByDefault {
            get { return this.useManualModeByDefault; }
            set { this.useManualModeByDefault = value; }
        }

        [XmlAttribute]
        [DefaultValue(false)]
        [WorkflowUserOption(isLoggable: false, useSudo: true)]
        public bool UseTorchByDefault {
            get { return this.useTorchByDefault; }
            set { this.useTorchByDefault = value; }
        }

        [XmlAttribute]
        [WorkflowUserOption(isLoggable: false, useSudo: true)]
        [DefaultValue(true)]
        public bool UseProgressiveAlgorithm {
            get { return this.useProgressiveAlgorithm; }
            set { this.useProgressiveAlgorithm = value; }
        }

        [XmlAttribute]
        [DefaultValue(false)]
        public int DocumentDetectionEdgeSmoothingLevel {
            get { return this.documentDetectionEdgeSmoothingLevel; }
            set { this.documentDetectionEdgeSmoothingLevel = value; }
        }

        [XmlAnyElement()]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public object[] depreacatedFields;

        [XmlAnyAttribute()]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public System.Xml.XmlAttribute[] depreacatedAttributes;

        /// <summary>
        /// The base validation failure is returned unchanged; only passing options go on to the
        /// unmatched-content check.
        /// </summary>
        public IWorkflowResponse Check(WorkflowContext workflowContext) {
            var basicCheck = WorkflowValidator.BaseCheck(this, workflowContext);

            if (!basicCheck.Succeeded) {
                return basicCheck;
            }

            return ResponseFactory.DeprecatedCheck(depreacatedFields, depreacatedAttributes);
        }

        /// <summary>
        /// Reads workflowContext.Engine.Options.CodeLicence, so that chain must be set before this
        /// is called. The code is uppercased with SafeToUpper before comparison, so "drareno2"
        /// matches "DRARENO2". On a match, manual mode is set on even if the XML set it to false.
        /// It is never set back to false, so on any other licence the loaded value stays.
        /// </summary>
        public void Patch(WorkflowContext workflowContext) {
            if (workflowContext.Engine.Options.CodeLicence.SafeToUpper().Any("DRARENO2", "EKTATEST")) {
                UseManualModeByDefault = true;
            }
        }
    }
}
