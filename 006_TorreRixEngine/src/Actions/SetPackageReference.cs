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
        /// <summary>
        /// Defaults to true both in XML and in the constructor, so tags are replaced unless the
        /// rule sets it to false.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(true)]
        public bool ReplaceTags { get; set; }

        [XmlAttribute]
        public string Value { get; set; }

        [XmlAttribute]
        public string Index { get; set; }

        public SetPackageReference()
        {
            this.ReplaceTags = true;
        }
    }
}
