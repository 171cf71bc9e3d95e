/*
 * Groups planning offers under a year and week number; the offers list stays null unless a caller
 * assigns it.
 */
using System.Collections.Generic;
using TorreRix.Engine.API.DispatchUser.Appointments.PlanningOffers;

namespace TorreRix.Engine.API.DispatchUser.Appointments.Plannings
{
  public class WeekV1Dto
  {
    public int Year { get; set; }

    public int WeekNumber { get; set; }

    public IList<PlanningOfferV1Dto> PlanningOffers { get; set; }
  }
}
