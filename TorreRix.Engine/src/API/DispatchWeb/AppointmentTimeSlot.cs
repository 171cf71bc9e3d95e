/*
 * Stores the begin and end of an appointment slot; nothing here checks that Begin precedes End.
 */
namespace TorreRix.Engine.API.DispatchWeb
{
	public class AppointmentTimeSlot
	{
		private Date begin;

		private Date end;

		public Date Begin
		{
			get
			{
				return this.begin;
			}
			set
			{
				this.begin = value;
			}
		}

		public Date End
		{
			get
			{
				return this.end;
			}
			set
			{
				this.end = value;
			}
		}
	}
}
