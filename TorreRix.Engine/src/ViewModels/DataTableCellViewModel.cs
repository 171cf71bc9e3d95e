using TorreRix.Engine.Core;
using Newtonsoft.Json;
using System.Xml.Serialization;

namespace TorreRix.Engine.ViewModels
{
    /// <summary>
    /// ViewModel associated to a cell inside a <see cref="DataTableRowViewModel"/>.
    /// </summary>
    public sealed class DataTableCellViewModel : ViewModelBase
    {
        /// <summary>
        /// The value of the cell.
        /// </summary>
        private object _value;

        /// <summary>
        /// Gets or sets Value
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        internal object Value
        {
            get { return _value; }
            set { _value = value; }
        }

        /// <summary>
        /// /!\ Never use outside of the system, internal use for serialization.
        /// </summary>
        public SerializationWrapper ValueWrapper
        {
            get
            {
                // Serializing reads through this wrapper because Value itself is ignored by XML
                // and JSON serializers.
                return SerializationWrapper.Create(Value, false);
            }
            set
            {
                // A null wrapper leaves Value unchanged instead of clearing it.
                if (value != null)
                {
                    Value = value.GetObject();
                }
            }
        }

        /// <summary>
        /// The width that the column should have.
        /// </summary>
        private FlowNumeric _width;

        /// <summary>
        /// Gets or sets Width
        /// </summary>
        public FlowNumeric Width
		{
			get { return _width; }
			set { _width = value; }
		}

        /// <summary>
        /// The name of the column.
        /// </summary>
        private string _columnName;

        /// <summary>
        /// Gets or sets ColumnName
        /// </summary>
        public string ColumnName
        {
            get { return _columnName; }
            set { _columnName = value; }
        }
    }
}
