using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Interfaces.DispatchMobile;
using System.Xml.Serialization;

namespace TorreRix.Engine.Actions.DispatchMobile
{
	/// <summary>
	/// Deposit entity described by XML attributes; every quantity is kept as a string as written in
	/// the workflow.
	/// </summary>
	[XmlRoot("NewDepositEntity", Namespace = "", IsNullable = false)]
	public sealed class NewDepositEntity : ProcessAction
	{
		[XmlAttribute]
		public string PackageId { get; set; }

		[XmlAttribute]
		public string QuantityLoadedAtPickupPoint { get; set; }

		[XmlAttribute]
		public string QuantityUnloadedByCarrierAtPickupPoint { get; set; }

		[XmlAttribute]
		public string QuantityCollectedAtDeliveryPointByCarrier { get; set; }

		[XmlAttribute]
		public string QuantityInvoicedByCarrier { get; set; }

		[XmlAttribute]
		public string Comment { get; set; }
	}
}
