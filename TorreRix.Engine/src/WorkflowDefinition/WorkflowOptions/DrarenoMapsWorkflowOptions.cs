/*
 * Holds the token and service URL for the maps workflow, both serialized as XML attributes. The
 * constructor fills the URL from a constant and leaves the token null. Check runs the base
 * validation first, then reports unmatched XML content.
 */
namespace TorreRix.Engine.WorkflowDefinition.WorkflowOptions {
    using Core.Interfaces;

    using System.ComponentModel;
    using System.Xml.Serialization;

    [XmlRoot(Namespace = "", IsNullable = false)]
    public sealed class DrarenoMapsWorkflowOptions : WorkflowOptionsBase {
        private string drarenoMapsToken;
        private string drarenoMapsUrl;

        public DrarenoMapsWorkflowOptions()
            : base() {
            // XmlSerializer does not apply DefaultValue on read, so this assignment is what a
            // definition without the attribute ends up with.
            this.DrarenoMapsUrl = Constantes.WCF.UrlApi.DrarenoMaps;
        }

        /// <summary>
        /// Has no default, so it is null unless the XML supplies it.
        /// </summary>
        [XmlAttribute]
        public string DrarenoMapsToken {
            get { return this.drarenoMapsToken; }
            set { this.drarenoMapsToken = value; }
        }

        [XmlAttribute]
        [DefaultValue("https://maps.example/DrarenoMaps-31800/DrarenoMaps.svc/")]
        public string DrarenoMapsUrl {
            get { return this.drarenoMapsUrl; }
            set { this.drarenoMapsUrl = value; }
        }

        /// <summary>
        /// Stores child elements no property matches, so they reach DeprecatedCheck instead of
        /// being dropped.
        /// </summary>
        [XmlAnyElement()]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public object[] depreacatedFields;

        [XmlAnyAttribute()]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public System.Xml.XmlAttribute[] depreacatedAttributes;

        /// <summary>
        /// Returns the BaseCheck response on failure; otherwise the result of DeprecatedCheck
        /// decides.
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
