/*
 * Describes one anomaly by code, label, comment and an integer type, laid out for XML
 * serialization.
 */
using System.Xml.Serialization;

namespace TorreRix.Engine.API.DispatchWeb
{
	/// <summary>
	/// XmlSerializer names the root element Anomaly in this namespace, and the public get/set
	/// properties become its child elements.
	/// </summary>
	[XmlRoot("Anomaly", Namespace="TorreRix.Engine.API.DispatchWeb")]
	public class Anomaly
	{
		private string code;

		private string label;

		private string comment;

		private int anomalyType;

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

		public string Comment
		{
			get
			{
				return this.comment;
			}
			set
			{
				this.comment = value;
			}
		}

		public int AnomalyType
		{
			get
			{
				return this.anomalyType;
			}
			set
			{
				this.anomalyType = value;
			}
		}
	}
}
