/*
 * Declares the dispatch controls template: two XML-attribute settings for client autocompletion,
 * with no overrides of the base template's skin or setup behaviour.
 */
using System.Xml.Serialization;

namespace TorreRix.Engine.Templates.DispatchUser
{
    [XmlType("TemplateControlesDispatch", Namespace = "")]
    public class TemplateControlesDispatch : WorkflowTemplateAbstract
    {
        /// <summary>
        /// Sets AttributIdsClients as the default element. Because the serializer constructs the
        /// object before reading attributes, this default is kept when the XML omits
        /// ElementMetierAutocompletionClient.
        /// </summary>
        public TemplateControlesDispatch() : base()
        {
            ElementMetierAutocompletionClient = ElementMetierEnum.AttributIdsClients;
        }     

        private string actionToucheEntreeAutocompletionClient;
        [XmlAttribute()]
        public string ActionToucheEntreeAutocompletionClient
        {
            get
            {
                return actionToucheEntreeAutocompletionClient;
            }
            set
            {
                actionToucheEntreeAutocompletionClient = value;
            }
        }

        private ElementMetierEnum elementMetierAutocompletionClient;

        [XmlAttribute()]
        public ElementMetierEnum ElementMetierAutocompletionClient
        {
            get
            {
                return elementMetierAutocompletionClient;
            }
            set
            {
                elementMetierAutocompletionClient = value;
            }
        }
    }
}
