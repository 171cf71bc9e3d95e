/*
 * Describes a planning offer as a time range in UTC plus an availability flag. It implements no
 * API marker interface.
 */
using System;
using TorreRix.Engine.API.DispatchOrderer;

namespace TorreRix.Engine.API.DispatchOrderer.Appointments.PlanningOffers
{
    public class PlanningOfferV1Dto
    {
        public string Id { get; set; }
        /// <summary>
        /// Both bounds are nullable, so either can be absent.
        /// </summary>
        public DateTime? StartUtcDateTime { get; set; }
        public DateTime? EndUtcDateTime { get; set; }
        public bool IsAvailable { get; set; }
    }
}
