/*
 * Stores chat template settings as XML attributes, and its constructor sets the inherited
 * EnvoyerImmediatementLesDonnees flag to true before any deserialized attribute values are
 * applied.
 */
using System.Xml.Serialization;

namespace TorreRix.Engine.Templates.DispatchMobile
{
    [XmlType("TemplateChat")]
    public class TemplateChat : WorkflowTemplateAbstract
    {
        public TemplateChat()
        {
            EnvoyerImmediatementLesDonnees = true;
        }
        [XmlAttribute]
        public string LibellesPourExclusion
        {
            get;
            set;
        }

        [XmlAttribute]
        public bool HideDefaultMessageButtons
        {
            get;
            set;
        }
    }
}
