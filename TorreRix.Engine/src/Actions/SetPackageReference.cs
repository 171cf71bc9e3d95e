/*
 * Stores a package reference value under a numeric index in the current frame's ReferencesColis
 * dictionary, creating the dictionary or the entry when absent.
 */
using TorreRix.Engine.Actions.Interfaces;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace TorreRix.Engine.Actions
{
    [XmlRoot("SetPackageReference", Namespace = "", IsNullable = false)]
    public sealed class SetPackageReference : ProcessAction
    {
        [XmlAttribute]
        [DefaultValue(true)]
        public bool ReplaceTags { get; set; }

        [XmlAttribute]
        public string Value { get; set; }

        [XmlAttribute]
        public string Index { get; set; }

        public SetPackageReference()
        {
            // DefaultValue only tells the XML serializer which value it may omit; the constructor
            // is what makes ReplaceTags true when the attribute is absent.
            this.ReplaceTags = true;
        }

        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            // The value (tags replaced unless ReplaceTags is off) becomes the package reference of the given
            // index in the current frame, from which the next package scan or creation takes it.
            int index = ParsingTools.ParseInt32(WorkflowEngine.ReplaceTagsInternal(context, this.Index, this.DataSource), true, context);
            string value = this.ReplaceTags ? WorkflowEngine.ReplaceTagsInternal(context, this.Value, this.DataSource) : this.Value;
            Frame frame = context.GetCurrentFrame();
            // A missing frame value, or one of another type, yields a fresh empty dictionary.
            FlowDictionary<int, PackageReferenceCache> references = frame.GetValue(context, ElementMetierEnum.ReferencesColis).Data as FlowDictionary<int, PackageReferenceCache>
                ?? new FlowDictionary<int, PackageReferenceCache>();
            // Example: Index "2" and Value "A1" set entry 2 to A1, overwriting any earlier value
            // at that index.
            references.GetOrCreateDefault(index, () => new PackageReferenceCache { Index = index }).Value = value;
            // Writing the dictionary back is needed when it was freshly created above.
            frame.SetValue<FlowDictionary<int, PackageReferenceCache>>(ElementMetierEnum.ReferencesColis, references);
            return new WorkflowResponse { Succeeded = true };
        }
    }
}
