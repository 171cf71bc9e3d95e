using TorreRix.Engine.Interfaces.DispatchMobile;
using System.Xml.Serialization;

namespace TorreRix.Engine.Actions.DispatchMobile
{
	/// <summary>
	/// Vehicle-type resource entity with quantity and type code as string attributes.
	/// </summary>
	[XmlRoot("NewVehicleTypeResourceEntity", Namespace = "", IsNullable = false)]
	public sealed class NewVehicleTypeResourceEntity : ProcessAction
	{
		[XmlAttribute]
		public string Quantity { get; set; }

		[XmlAttribute]
		public string VehicleTypeCode { get; set; }
	}
}
