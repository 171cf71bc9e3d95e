/*
 * Records bulk-breaking state as three independent flags, all false by default. The setters do not
 * tie them together, so a shipment can be marked both root and child.
 */
namespace TorreRix.Engine.API.DispatchWeb
{
	public class BulkBreaking
	{
		private bool hasBulkBreaking;

		private bool isRootShipment;

		private bool isChildShipment;

		public bool HasBulkBreaking
		{
			get
			{
				return this.hasBulkBreaking;
			}
			set
			{
				this.hasBulkBreaking = value;
			}
		}

		public bool IsRootShipment
		{
			get
			{
				return this.isRootShipment;
			}
			set
			{
				this.isRootShipment = value;
			}
		}

		public bool IsChildShipment
		{
			get
			{
				return this.isChildShipment;
			}
			set
			{
				this.isChildShipment = value;
			}
		}
	}
}
