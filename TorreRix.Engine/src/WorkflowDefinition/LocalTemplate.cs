/*
 * Describes a local template as an XML-serializable tree of forms, functions, background workers,
 * user controls, nested template instances and templates, plus OnCompile and Name attributes. The
 * constructor creates every list up front, so a new or deserialized object starts with empty
 * rather than null collections. DeepCopy round-trips the whole object through the shared local
 * template serializer to build an independent copy. GetAttributeDictionary flattens Name and any
 * unmapped attributes into one dictionary.
 */
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace TorreRix.Engine.WorkflowDefinition
{
    [XmlRoot("LocalTemplate", Namespace= "", IsNullable= false)]
    public sealed class LocalTemplate : ICompilationHandling
    {
        private List<FormBaseAbstract> form;
        private string onCompile;
        private string name;

        /// <summary>
        /// During deserialization this receives every attribute on the element that is not mapped
        /// to Name or OnCompile, and GetAttributeDictionary reads them back.
        /// </summary>
        [XmlAnyAttribute] 
        public XmlAttribute[] xmlAttributes;

        public LocalTemplate()
        {
            this.UserControl = new List<UserControl>();
            this.Form = new List<FormBaseAbstract>();
            this.Function = new List<Function>();
            this.BackgroundWorker = new List<BackgroundWorker>();
            this.LocalTemplateInstance = new List<LocalTemplateInstance>();
            this.Templates = new List<WorkflowTemplateAbstract>();
        }

        internal LocalTemplate DeepCopy()
        {
            // The copy is made by serializing to text, rewriting that text with
            // Workflow.ReplaceTypeNames, and then deserializing its UTF-8 bytes, so only state the
            // serializer writes survives into the copy.
            using (var xmlWriter = new Utf8StringWriter())
            {
                Workflow.GetLocalTemplateSerializer().Serialize(xmlWriter, this);
                var xmlText = Workflow.ReplaceTypeNames(xmlWriter.ToString());
                using (MemoryStream xmlDataStream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(xmlText)))
                {
                    return (LocalTemplate)Workflow.GetLocalTemplateSerializer().Deserialize(xmlDataStream);
                }
            }
        }

        internal FlowDictionary<string, string> GetAttributeDictionary()
        {
            var dict = new FlowDictionary<string, string>();
            // Name goes in first, and only when it has non-whitespace content; each captured
            // attribute is then written with Set.
            if (!Name.IsNullOrWhiteSpace())
            {
                dict.Add("Name", Name);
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

        /// <summary>
        /// With XmlElement on a list, each item appears as a repeated child element named after the
        /// property, with no wrapping element.
        /// </summary>
        [XmlElement]
        public List<FormBaseAbstract> Form
        {
            get => form;
            set => form = value;
        }

        [XmlElement]
        public List<Function> Function { get; set; }

        [XmlElement]
        public List<BackgroundWorker> BackgroundWorker { get; set; }

        [XmlElement]
        public List<UserControl> UserControl { get; set; }

        [XmlElement]
        public List<LocalTemplateInstance> LocalTemplateInstance { get; set; }

        [XmlElement]
        public List<WorkflowTemplateAbstract> Templates { get; set; }
        
        [XmlAttribute]
        public string OnCompile
        {
            get
            {
                return onCompile;
            }
            set
            {
                onCompile = value;
            }
        }

        [XmlAttribute]
        public string Name { get => name;
            set => name = value;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
