/*
 * Configures a remote scanner template from XML attributes and checks it before use. The
 * constructor leaves both business-object targets undefined. GetSetupError rejects the template
 * until ImagePathBusinessObject is set, while PdfPathBusinessObject may stay undefined without an
 * error.
 */
using System.Xml.Serialization;
using Newtonsoft.Json.Linq;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Tools;

namespace TorreRix.Engine.Templates
{
    [XmlType("TemplateRemoteScanner", Namespace = "")]
    public class TemplateRemoteScanner : WorkflowTemplateAbstract
    {
        public TemplateRemoteScanner()
            : base()
        {
            this.ImagePathBusinessObject = ElementMetierEnum.NonDefini;
            this.PdfPathBusinessObject = ElementMetierEnum.NonDefini;
        }

        [XmlAttribute]
        public ElementMetierEnum PdfPathBusinessObject { get; set; }
        [XmlAttribute]
        public ElementMetierEnum ImagePathBusinessObject { get; set; }
        [XmlAttribute]
        public string OnDocumentScanned { get; set; }

        /// <summary>
        /// Only the image target is required here; once it is defined, the remaining checks come
        /// from the base template.
        /// </summary>
        internal override IWorkflowResponse GetSetupError(WorkflowContext context)
        {
            if (this.ImagePathBusinessObject == ElementMetierEnum.NonDefini)
            {
                return new WorkflowResponse
                {
                    Succeeded = false,
                    UserFriendlyErrorMessage = @"Afin d'être opérationnel, la propriété ""ImagePathBusinessObject"" doit être définie. Celle-ci est vide."
                };
            }

            return base.GetSetupError(context);
        }
    }
}
