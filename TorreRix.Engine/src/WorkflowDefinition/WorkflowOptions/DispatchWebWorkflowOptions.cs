/*
 * Holds the settings for the e-commerce dispatch web workflow: an agency code, a key and the web
 * service URL, all serialized as XML attributes. Only the URL gets a value in the constructor, so
 * the code and key stay null unless the XML supplies them. Check runs the base validation and then
 * looks at any unmatched elements and attributes.
 */
namespace TorreRix.Engine.WorkflowDefinition.WorkflowOptions {
    using Core.ExtensionMethods;
    using Core.Interfaces;

    using System.ComponentModel;
    using System.Xml.Serialization;

    [XmlRoot(Namespace = "", IsNullable = false)]
    public sealed class DispatchWebWorkflowOptions : WorkflowOptionsBase {
        private string codeAgenceEcommerceDispatchWeb;
        private string clefEcommerceDispatchWeb;
        private string dispatchWebWebServiceUrl;

        public DispatchWebWorkflowOptions()
            : base() {
            // Set in the constructor because XmlSerializer ignores DefaultValue on read; an absent
            // attribute therefore keeps the value of this constant.
            DispatchWebWebServiceUrl = Constantes.WCF.UrlApi.DispatchApi;
        }

        /// <summary>
        /// No default: this stays null when the attribute is missing, and nothing in this class
        /// requires it.
        /// </summary>
        [XmlAttribute]
        public string CodeAgenceEcommerceDispatchWeb {
            get { return this.codeAgenceEcommerceDispatchWeb; }
            set { this.codeAgenceEcommerceDispatchWeb = value; }
        }

        [XmlAttribute]
        public string ClefEcommerceDispatchWeb {
            get { return this.clefEcommerceDispatchWeb; }
            set { this.clefEcommerceDispatchWeb = value; }
        }

        [XmlAttribute]
        [DefaultValue("https://dispatchweb.example/webmanager/WCFDispatchAPI.svc/REST_HTTPS/")]
        public string DispatchWebWebServiceUrl {
            get { return this.dispatchWebWebServiceUrl; }
            set { this.dispatchWebWebServiceUrl = value; }
        }

        /// <summary>
        /// Receives child elements that map to no property, so a definition with removed settings
        /// still deserializes.
        /// </summary>
        [XmlAnyElement()]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public object[] depreacatedFields;

        [XmlAnyAttribute()]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public System.Xml.XmlAttribute[] depreacatedAttributes;

        /// <summary>
        /// Returns the BaseCheck response as soon as it fails; the deprecated-content check runs
        /// only on options that pass it.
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
