/*
 * A selectable list entry that pairs a display label with any object value, plus icon settings for
 * how it is drawn. The raw Value is kept out of JSON and XML output and travels through
 * ValueWrapper instead: reading the wrapper wraps the current Value, and writing it puts the
 * unwrapped object back into Value. ValueAsString gives the value as text for display or
 * comparison.
 */
using System;
using System.Xml.Serialization;

using TorreRix.Engine.Core.ExtensionMethods;

using Newtonsoft.Json;

namespace TorreRix.Engine.ViewModels
{
    public class ListItemViewModel : ViewModelBase
    {
        public ListItemViewModel()
        {
            // Every constructor starts with no embedded icon, so an icon shows only when a caller
            // sets one.
            this.IconResource = EmbeddedMediasEnum.Aucun;
        }

        public ListItemViewModel(string name, object val, WorkflowContext workflowContext)
            : base(workflowContext)
        {
            this.IconResource = EmbeddedMediasEnum.Aucun;
            this.DisplayName = name;
            this.Value = val;
        }

        public ListItemViewModel(string name, object val, bool selected, WorkflowContext workflowContext)
            : base(workflowContext)
        {
            this.IconResource = EmbeddedMediasEnum.Aucun;
            // A blank or whitespace name falls back to the value's text, so ("", 42) shows "42"; a
            // null value with a blank name leaves DisplayName null.
            this.DisplayName = name.IsNullOrWhiteSpace() ? val?.ToString() : name;
            this.Value = val;
            this.IsSelected = selected;
        }

        public string DisplayName { get; set; }

        [JsonIgnore]
        [XmlIgnore]
        public object Value { get; set; }

		public SerializationWrapper ValueWrapper
		{
			get
			{
				return SerializationWrapper.Create(this.Value, false);
			}
			set
			{
				// A null wrapper is ignored and the existing Value is kept.
				if (value != null)
				{
					this.Value = value.GetObject();
				}
			}
		}

        public bool IsSelected { get; set; }

        [XmlIgnore]
        [JsonIgnore]
        public string ValueAsString => Convert.ToString(this.Value);

        public EmbeddedMediasEnum IconResource { get; set; }

        public string IconPath { get; set; }

        public bool AutoSizeIcon { get; set; }

        public AlignementHorizontalEnum HorizontalIconAlignment { get; set; }

        public int IconColor { get; set; }
    }
}
