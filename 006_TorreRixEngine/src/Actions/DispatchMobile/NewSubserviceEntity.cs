using TorreRix.Engine.Interfaces.DispatchMobile;
using System.Xml.Serialization;

namespace TorreRix.Engine.Actions.DispatchMobile
{
	/// <summary>
	/// Subservice entity; identifier, code, quantities and unit are all read as string attributes.
	/// </summary>
	[XmlRoot("NewSubserviceEntity", Namespace = "", IsNullable = false)]
	public sealed class NewSubserviceEntity : ProcessAction
	{
		[XmlAttribute]
		public string SubserviceId { get; set; }

		[XmlAttribute]
		public string SubserviceCode { get; set; }

		[XmlAttribute]
		public string PurchaseQuantity { get; set; }

		[XmlAttribute]
		public string SellQuantity { get; set; }

		[XmlAttribute]
		public string UnitCode { get; set; }
	}
}
