/*
 * Holds the URL of the platform scan web service for the dispatch scan workflow, read from and
 * written to an XML attribute. A definition is deserialized into this object. Check applies the
 * base validation and then looks at any unmatched XML content.
 */
namespace TorreRix.Engine.WorkflowDefinition.WorkflowOptions
{
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Core.Interfaces;

    [XmlRoot(Namespace = "", IsNullable = false)]
    public sealed class DispatchScanWorkflowOptions : WorkflowOptionsBase
    {
        private string urlWebServiceDispatchScanAQuai;

        public DispatchScanWorkflowOptions()
            : base()
        {
            // Builds a URL template from two constant path segments; the bracketed host and
            // licence parts are left as literal placeholders here and are not replaced in this
            // class.
            UrlWebServiceDispatchScanAQuai = $"http://[hostname]/{Constantes.WCF.UrlApi.Racine}/{Constantes.WCF.UrlApi.Platform}/[licenceDispatch]/platformscan";
        }

        [XmlAttribute]
        [DefaultValue("http://[hostname]/drareno/dispatch/[licenceDispatch]/platformscan")]
        public string UrlWebServiceDispatchScanAQuai
        {
            get
            {
                return this.urlWebServiceDispatchScanAQuai;
            }
            set
            {
                this.urlWebServiceDispatchScanAQuai = value;
            }
        }

        /// <summary>
        /// Catches unknown child elements during deserialization instead of dropping them, so Check
        /// can report them.
        /// </summary>
        [XmlAnyElement()]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public object[] depreacatedFields;

        [XmlAnyAttribute()]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public System.Xml.XmlAttribute[] depreacatedAttributes;

        /// <summary>
        /// Returns early with the BaseCheck response on failure. Only valid options reach
        /// DeprecatedCheck, which gets the unknown elements and attributes.
        /// </summary>
        public IWorkflowResponse Check(WorkflowContext workflowContext)
        {
            var basicCheck = WorkflowValidator.BaseCheck(this, workflowContext);

            if (!basicCheck.Succeeded) return basicCheck;

            return ResponseFactory.DeprecatedCheck(depreacatedFields, depreacatedAttributes);
        }
    }
}
