/*
 * Describes one configurable field: its identity (config name, id, code), its current and default
 * value, type, label and input rules. The rule flags and the preset value list are only stored;
 * this class does not check Value against Mandatory, ReadOnly or PreRegistredValues.
 */
namespace TorreRix.Engine.API.DispatchWeb
{
	public class CustomField
	{
		private string configName;

		private int id;

		private string value;

		private CustomFieldType fieldType;

		private string label;

		private bool mandatory;

		private string defaultValue;

		private bool forcePreRegistredValues;

		/// <summary>
		/// Stored by reference, so edits made through the getter, or by whoever set the list, show
		/// up here.
		/// </summary>
		private System.Collections.Generic.List<string> preRegistredValues;

		private bool readOnly;

		private string code;

		public string ConfigName
		{
			get
			{
				return this.configName;
			}
			set
			{
				this.configName = value;
			}
		}

		public int Id
		{
			get
			{
				return this.id;
			}
			set
			{
				this.id = value;
			}
		}

		public string Value
		{
			get
			{
				return this.value;
			}
			set
			{
				// The this. prefix is needed because the field shares the setter parameter's name;
				// without it the parameter would be assigned to itself and the field would never
				// change.
				this.value = value;
			}
		}

		public CustomFieldType FieldType
		{
			get
			{
				return this.fieldType;
			}
			set
			{
				this.fieldType = value;
			}
		}

		public string Label
		{
			get
			{
				return this.label;
			}
			set
			{
				this.label = value;
			}
		}

		public bool Mandatory
		{
			get
			{
				return this.mandatory;
			}
			set
			{
				this.mandatory = value;
			}
		}

		public string DefaultValue
		{
			get
			{
				return this.defaultValue;
			}
			set
			{
				this.defaultValue = value;
			}
		}

		public bool ForcePreRegistredValues
		{
			get
			{
				return this.forcePreRegistredValues;
			}
			set
			{
				this.forcePreRegistredValues = value;
			}
		}

		public System.Collections.Generic.List<string> PreRegistredValues
		{
			get
			{
				return this.preRegistredValues;
			}
			set
			{
				this.preRegistredValues = value;
			}
		}

		public bool ReadOnly
		{
			get
			{
				return this.readOnly;
			}
			set
			{
				this.readOnly = value;
			}
		}

		public string Code
		{
			get
			{
				return this.code;
			}
			set
			{
				this.code = value;
			}
		}
	}
}
