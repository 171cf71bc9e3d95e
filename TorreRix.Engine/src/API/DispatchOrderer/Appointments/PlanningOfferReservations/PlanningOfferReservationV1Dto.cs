/*
 * Describes a planning offer reservation: its string id, its status, the string id of its offer
 * and its creation time.
 */
using TorreRix.Engine.API.DispatchOrderer.Appointments.PlanningOfferReservations;
using Newtonsoft.Json;
using System;
using TorreRix.Engine.API.DispatchOrderer;

namespace TorreRix.Engine.API.DispatchOrderer.Appointments.PlanningOfferReservations
{
    public class PlanningOfferReservationV1Dto : IOrdererApiDto
    {
        public string Id { get; set; }
        public PlanningOfferReservationStatusV1Dto Status { get; set; }
        public string PlanningOfferId { get; set; }
        /// <summary>
        /// CreationDate is a non-nullable DateTime, so a missing value reads as DateTime.MinValue.
        /// </summary>
        public DateTime CreationDate { get; set; }
    }
}
