/*
 * Holds the shortener domain and access client id used by the URL shortener workflow, both taken
 * from constants in the constructor and exposed as XML attributes. Check applies the base
 * validation and then reports any XML content that no property matched.
 */
namespace TorreRix.Engine.WorkflowDefinition.WorkflowOptions {
    using Core.Interfaces;

    using System.ComponentModel;
    using System.Xml.Serialization;

    [XmlRoot(Namespace = "", IsNullable = false)]
    public sealed class DispatchUrlShortenerWorkflowOptions : WorkflowOptionsBase {
        private string shortenerDomain;
        private string erkAccessClientId;

        public DispatchUrlShortenerWorkflowOptions()
            : base() {
            // Both values are set here because XmlSerializer does not apply DefaultValue when
            // reading, so a definition without these attributes keeps the constant values.
            this.ShortenerDomain = Constantes.WCF.UrlApi.ShortenerDomain;
            this.ErkAccessClientId = Constantes.WCF.UrlApi.ErkAccessClientId;
        }

        [XmlAttribute]
        [DefaultValue("shortener.example")]
        public string ShortenerDomain {
            get { return this.shortenerDomain; }
            set { this.shortenerDomain = value; }
        }

        [XmlAttribute]
        [DefaultValue("YOUR_ACCESS_CLIENT_ID")]
        public string ErkAccessClientId {
            get { return this.erkAccessClientId; }
            set { this.erkAccessClientId = value; }
        }

        /// <summary>
        /// Keeps unrecognized child elements from the source XML so they can be passed to
        /// DeprecatedCheck.
        /// </summary>
        [XmlAnyElement()]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public object[] depreacatedFields;

        [XmlAnyAttribute()]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public System.Xml.XmlAttribute[] depreacatedAttributes;

        /// <summary>
        /// Short-circuits on a failed BaseCheck; otherwise the response comes from DeprecatedCheck
        /// on the collected unknown content.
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
