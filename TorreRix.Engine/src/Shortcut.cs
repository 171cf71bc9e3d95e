using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using System.Xml;
using System.Xml.Serialization;

namespace TorreRix.Engine {
    /// <summary>
    /// An empty namespace lets the element read and write without an XML namespace prefix.
    /// </summary>
    [XmlRoot("Shortcut", Namespace = "", IsNullable = false)]
    public sealed class Shortcut {
        #region Properties

        [XmlAttribute]
        public string Barcode { get; set; }

        [XmlAttribute]
        public string KeyName { get; set; }

        [XmlAttribute]
        public string OnShortcut { get; set; }

        /// <summary>
        /// Useful to keep allocated the old members which have been removed from the Shortcut
        /// It avoids exceptions while reading the data serialized with an old build
        /// </summary>
        [XmlAnyElement]
        public object[] depreacatedFields;

        /// <summary>
        /// Useful to keep allocated the old attributes which have been removed from the Shortcut
        /// It avoids exceptions while reading the data serialized with an old build
        /// </summary>
        [XmlAnyAttribute]
        public XmlAttribute[] depreacatedAttributes;

        #endregion Properties

        #region Methods
        internal IWorkflowResponse Validate(WorkflowContext ctx) {
            var resp = WorkflowStates.ResolveResponse(this, ctx);
            if (!resp.Succeeded) return resp;
            // The deprecated members are checked only once the response resolves, so a failed
            // resolve is returned as is.
            return XmlAttributeFilters.ValidateDeprecatedMembers(depreacatedFields, depreacatedAttributes);
        }
        #endregion Methods
    }
}
