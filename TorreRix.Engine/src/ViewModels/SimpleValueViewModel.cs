using TorreRix.Engine.Core;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace TorreRix.Engine.ViewModels
{
	/// <summary>
	/// Classe
	/// </summary>
	public class SimpleValueViewModel : ViewModelBase
	{
		/// <summary>
		/// Decimals and booleans are wrapped in FlowNumeric and FlowBoolean so screens receive
		/// engine types; any other value, including null, is stored as is.
		/// </summary>
		internal SimpleValueViewModel(object value, WorkflowContext workflowContext)
            : base(workflowContext)
		{
			if (value is decimal)
				Value = (FlowNumeric)(decimal)value;
			else if (value is bool)
				Value = (FlowBoolean)(bool)value;
			else
				Value = value;
		}

		/// <summary>
        /// Convertit l'unique valeur en chaine de caractère
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// A null value yields an empty string rather than null, so Length is 0 for it.
			if(Value == null)
				return string.Empty;
			return Value.ToString();
		}

		/// <summary>
		/// Valeur
		/// </summary>
		public object Value { get; set; }

		/// <summary>
		/// Longueur
		/// </summary>
		[XmlIgnore]
		[JsonIgnore]
		internal int Length => (ToString() ?? string.Empty).Length;
	}
}
