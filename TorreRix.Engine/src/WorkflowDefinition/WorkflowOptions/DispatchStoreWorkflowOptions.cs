/*
 * Holds the settings for the workflow that calls the store maintenance web service: a licence
 * code, the service URL, an update mode and a switch for flow updates. All are XML attributes
 * filled by XmlSerializer. After loading, Check runs the shared base validation before any test on
 * unmatched content. The constructor sets the URL and mode so that attributes missing from the XML
 * keep those values.
 */
namespace TorreRix.Engine.WorkflowDefinition.WorkflowOptions {
    using Core.ExtensionMethods;
    using Core.Interfaces;

    using System.ComponentModel;
    using System.Xml.Serialization;
    using Core.Attributes;

    [XmlRoot(Namespace = "", IsNullable = false)]
    [XmlInclude(typeof(UpdateModeEnum))]
    public sealed class DispatchStoreWorkflowOptions : WorkflowOptionsBase {
        private string codeLicenceWorkflow;
        private string urlWebServiceDrarenoStore;
        private UpdateModeEnum modeMAJ;
        private bool desactiverMiseAJourDesFlux;

        /// <summary>
        /// The constructor matters because XmlSerializer leaves properties untouched when their
        /// attribute is absent, and DefaultValue only controls whether a value is omitted on write.
        /// </summary>
        public DispatchStoreWorkflowOptions()
            : base() {
            this.URLWebServiceDrarenoStore = Constantes.WCF.UrlStore;
            // Matches the DefaultValue on ModeMAJ, so Tous is never written out and a missing
            // attribute reads back as Tous.
            this.ModeMAJ = UpdateModeEnum.Tous;
        }

        [WorkflowUserOptionAttribute(false)]
        [WorkflowLoggableOption]
        [XmlAttribute]
        public string CodeLicenceWorkflow {
            get { return this.codeLicenceWorkflow; }
            set { this.codeLicenceWorkflow = value; }
        }

        [XmlAttribute]
        [DefaultValue("http://store.example/DrarenoStoreWebSite/api/MaintenanceApi.svc/REST/json/")]
        public string URLWebServiceDrarenoStore {
            get { return this.urlWebServiceDrarenoStore; }
            set { this.urlWebServiceDrarenoStore = value; }
        }

        [DefaultValue(UpdateModeEnum.Tous)]
        [XmlAttribute]
        public UpdateModeEnum ModeMAJ {
            get { return this.modeMAJ; }
            set { this.modeMAJ = value; }
        }

        /// <summary>
        /// Needs no constructor line, because false is already the default of the backing bool and
        /// matches the DefaultValue.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool DesactiverMiseAJourDesFlux {
            get { return this.desactiverMiseAJourDesFlux; }
            set { this.desactiverMiseAJourDesFlux = value; }
        }

        /// <summary>
        /// Unknown child elements land here rather than being lost, for Check to report.
        /// </summary>
        [XmlAnyElement()]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public object[] depreacatedFields;

        [XmlAnyAttribute()]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public System.Xml.XmlAttribute[] depreacatedAttributes;

        /// <summary>
        /// The base validation comes first, and its failure response is returned unchanged; only
        /// when it passes are the unmatched elements and attributes checked.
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
