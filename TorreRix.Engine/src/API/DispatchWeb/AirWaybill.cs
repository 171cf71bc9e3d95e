/*
 * Holds an air waybill number string, stored and returned as given, unchecked.
 */
namespace TorreRix.Engine.API.DispatchWeb
{
	public class AirWaybill
	{
		private string airWaybillNumber;

		public string AirWaybillNumber
		{
			get
			{
				return this.airWaybillNumber;
			}
			set
			{
				this.airWaybillNumber = value;
			}
		}
	}
}
