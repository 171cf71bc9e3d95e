/*
 * Plain settable shape for a planning update; it holds no validation or defaults, so every rule on
 * its values is left to whoever consumes it.
 */
using System;
using System.Collections.Generic;

using TorreRix.Engine.API.DispatchUser.Appointments.PlanningEntity;

namespace TorreRix.Engine.API.DispatchUser.Appointments.Plannings
{
  public class UpdatePlanningCommandV1Dto : IDispatchApiDto
  {
    public string Id { get; set; }

    public List<string> SecondaryPlanningEntityIds { get; set; }

    public List<string> PrimaryPlanningEntityIds { get; set; }

    public EntityTypeV1Dto EntityType { get; set; }

    public int PublishedWeeksNumber { get; set; }

    public DateTime? StartUtcDateAvailability { get; set; }

    public DateTime? EndUtcDateAvailability { get; set; }

    public string Label { get; set; }

    /// <summary>
    /// Week and year are separate nullable ints, so one can arrive without the other, and nothing
    /// here checks either range.
    /// </summary>
    public int? FavoritePeriodIsoWeekNumber { get; set; }

    public int? FavoritePeriodYear { get; set; }

    public string CultureCode { get; set; }
  }
}
