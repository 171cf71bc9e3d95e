/*
 * Holds an arbitrary object for a view and serializes it through a SerializationWrapper, because
 * the raw Value is excluded from XML and JSON output.
 */
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace TorreRix.Engine.ViewModels
{
    public class ObjectValueViewModel : ViewModelBase
    {
        internal ObjectValueViewModel(object value, WorkflowContext workflowContext) : base(workflowContext)
        {
            this.Value = value;
        }

        [XmlIgnore]
        [JsonIgnore]
        internal Object Value { get; set; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public SerializationWrapper ValueWrapper
        {
            get => SerializationWrapper.Create(this.Value, false);
            set
            {
                // A null wrapper leaves the current Value untouched rather than clearing it.
                if (value != null)
                {
                    this.Value = value.GetObject();
                }
            }
        }
    }
}
