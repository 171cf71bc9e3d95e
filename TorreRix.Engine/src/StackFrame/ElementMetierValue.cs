/*
 * Holds an arbitrary value that JSON and XML serializers reach only through ValueWrapper, because
 * both are told to ignore the raw Value property.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace TorreRix.Engine.StackFrame {
    public partial class ElementMetierValue {
        public ElementMetierValue(object value) {
            Value = value;
        }


        [EditorBrowsable(EditorBrowsableState.Never)]
        public SerializationWrapper ValueWrapper {
            get { return SerializationWrapper.Create(Value, false); }
            set {
                // A null wrapper leaves the current Value unchanged.
                if (value == null) return;
                Value = value.GetObject();
            }
        }

        [JsonIgnore]
        [XmlIgnore]
        internal object Value { get; set; }
    }
}
