/*
 * Holds a named style class read from XML and exposes its unmapped attributes as a dictionary.
 */
using TorreRix.Engine.Core;
using System.Xml;
using System.Xml.Serialization;

namespace TorreRix.Engine.WorkflowDefinition
{
    [XmlRoot("StyleClass", Namespace = "", IsNullable = false)]
    public class StyleClass
    {
        private string name;

        [XmlAttribute]
        public string Name { get => name; set => name = value; }

        [XmlAnyAttribute]
        public XmlAttribute[] xmlAttributes;

        /// <summary>
        /// Unlike the template types, this leaves Name out of the dictionary, which holds only the
        /// attributes not mapped to a property; with none present it is empty.
        /// </summary>
        internal FlowDictionary<string, string> GetAttributeDictionary()
        {
            var dict = new FlowDictionary<string, string>();
            if (!xmlAttributes.IsCollectionNullOrEmpty())
            {
                foreach (var xmlAttribute in xmlAttributes)
                {
                    dict.Set(xmlAttribute.Name, xmlAttribute.Value);
                }
            }
            return dict;
        }
    }
}
