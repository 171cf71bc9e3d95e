/*
 * Holds XML-read settings for the order approach step and turns immediate data sending on by
 * default. It maps two workflow values: the multiple-order action and the address control to
 * display.
 */
using System.Xml.Serialization;
using TorreRix.Engine.Core;

namespace TorreRix.Engine.Templates.DispatchMobile
{
    [XmlType("TemplateApprocheOrdre",
        Namespace = "")]
    public class TemplateApprocheOrdre : WorkflowTemplateAbstract
    {
        #region Constructor

        /// <summary>
        /// XmlSerializer creates instances through this parameterless constructor, so the true
        /// value is in place before any attribute values from the XML are applied.
        /// </summary>
        public TemplateApprocheOrdre()
        {
            this.EnvoyerImmediatementLesDonnees = true;
        }

        #endregion

        [XmlAttribute]
        public string ActionApprocheOrdreMultiple { get; set; }

        [XmlAttribute]
        public string ActionApprocheOrdre { get; set; }

        [XmlAttribute]
        public string ActionRefusApprocheOrdre { get; set; }

        [XmlAttribute]
        public string ActionAvantDemandeApprocheOrdre { get; set; }

        [XmlAttribute]
        public string CustomAddressUserControl { get; set; }

        internal override FlowDictionary<string, string> GetDynamicProperties(string Route, WorkflowContext Context)
        {
            FlowDictionary<string, string> lValueMapping = new FlowDictionary<string, string>();

            // The multiple-order action falls back to the single-order action when it is left
            // blank.
            lValueMapping.Add(WorkflowTags.ACTION_APPROCHE_ORDRE_MULTIPLE,
                ParsingTools.FirstNonBlank(this.ActionApprocheOrdreMultiple, this.ActionApprocheOrdre));

            // The default control name is built from Route. For example, Route "Dispatch/" gives
            // "Dispatch/ApprocheOrdreMobileAdresse".
            lValueMapping.Add(WorkflowTags.CUSTOM_ADDRESS_USER_CONTROL,
                ParsingTools.FirstNonBlank(this.CustomAddressUserControl, Route + @"ApprocheOrdreMobileAdresse"));

            return lValueMapping;
        }
    }
}
