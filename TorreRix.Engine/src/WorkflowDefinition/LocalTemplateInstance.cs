/*
 * Models a reference to a local template inside a workflow definition, carrying Name, Id, two
 * inheritance flags and any further attributes, and turns them into a single attribute dictionary
 * for the engine.
 */
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using System.ComponentModel;
using System.Xml;
using System.Xml.Serialization;

namespace TorreRix.Engine.WorkflowDefinition
{
    [XmlRoot("LocalTemplateInstance", Namespace = "", IsNullable = false)]
    public class LocalTemplateInstance
    {
        private string name;
        private string id;
        private bool disableInheritance;
        private bool overrideDefaultAttributesFromInheritance;

        [XmlAttribute]
        public string Name { get => name; set => name = value; }

        [XmlAttribute]
        public string Id { get => id; set => id = value; }

        /// <summary>
        /// DefaultValue(false) lets the XML serializer omit the attribute when the flag is false,
        /// and a missing attribute reads as false.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool DisableInheritance { get => disableInheritance; set => disableInheritance = value; }
        
        [XmlAttribute]
        [DefaultValue(false)]
        public bool OverrideDefaultAttributesFromInheritance { get => overrideDefaultAttributesFromInheritance; set => overrideDefaultAttributesFromInheritance = value; }

        [XmlAnyAttribute]
        public XmlAttribute[] xmlAttributes;

        /// <summary>
        /// Name and Id are added, in that order, only when non-blank, and then every unmapped
        /// attribute is passed to Set; the two flags are not included.
        /// </summary>
        internal FlowDictionary<string, string> GetAttributeDictionary()
        {
            var dict = new FlowDictionary<string, string>();
            if (!Name.IsNullOrWhiteSpace())
            {
                dict.Add("Name", Name);
            }
            if (!Id.IsNullOrWhiteSpace())
            {
                dict.Add("Id", Id);
            }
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
