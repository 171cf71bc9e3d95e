/*
 * Holds XML-read settings for the order anomaly step and exposes one workflow value, the action to
 * run after an anomaly.
 */
using System.Xml.Serialization;
using TorreRix.Engine.Core;

namespace TorreRix.Engine.Templates.DispatchMobile
{
    [XmlType("TemplateAnomalieOrdre",
        Namespace = "")]
    public class TemplateAnomalieOrdre : WorkflowTemplateAbstract
    {
        [XmlAttribute]
        public string ActionApresAnomalie { get; set; }

        [XmlAttribute]
        public string Uniquement { get; set; }

        [XmlAttribute]
        public string Sauf { get; set; }
		
        [XmlAttribute]
        public bool AfficherPhoto { get; set; }

        [XmlAttribute]
        public bool PhotoObligatoire { get; set; }

        /// <summary>
        /// The after-anomaly action is passed to FirstNonBlank in order: the configured value, then
        /// the parent menu action, then the main menu action.
        /// </summary>
        internal override FlowDictionary<string, string> GetDynamicProperties(string Route, WorkflowContext Context)
        {
            FlowDictionary<string, string> lValueMapping = new FlowDictionary<string, string>();

            lValueMapping.Add(WorkflowTags.ACTION_APRES_ANOMALIE, ParsingTools.FirstNonBlank(this.ActionApresAnomalie, this.ActionMenuParent, this.ActionMenuPrincipal));

            return lValueMapping;
        }
    }
}
