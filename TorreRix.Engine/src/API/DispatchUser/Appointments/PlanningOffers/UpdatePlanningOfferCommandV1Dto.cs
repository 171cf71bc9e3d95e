/*
 * Carries the new values for a planning offer identified by Id: the time window, closed flag,
 * capacity and a full reservation list. It has no PlanningId, so the owning planning is not part
 * of this command. Accessors are plain field reads and writes.
 */
namespace TorreRix.Engine.API.DispatchUser.Appointments.PlanningOffers {
    using System.Collections.Generic;
    using global::TorreRix.Engine.API.DispatchUser.Appointments.PlanningOfferReservations;
    
    
    public class UpdatePlanningOfferCommandV1Dto : IDispatchApiDto {
        
        private string id;
        
        private System.Nullable<System.DateTime> startUtcDateTime;
        
        private System.Nullable<System.DateTime> endUtcDateTime;
        
        private bool isClosed;
        
        private decimal availableServiceCapacity;
        
        /// <summary>
        /// Declared as the concrete List, unlike the IList on PlanningOfferV1Dto, so a value read
        /// from that property needs copying or a cast before it can be assigned here. Elements are
        /// full reservation DTOs rather than UpdatePlanningOfferReservationCommandV1Dto, so each
        /// one may also carry PlanningOfferId and UsedServiceCapacity.
        /// </summary>
        private List<PlanningOfferReservationV1Dto> planningOfferReservations;

        public string Id {
            get {
                return this.id;
            }
            set {
                this.id = value;
            }
        }
        
        public System.Nullable<System.DateTime> StartUtcDateTime {
            get {
                return this.startUtcDateTime;
            }
            set {
                this.startUtcDateTime = value;
            }
        }
        
        public System.Nullable<System.DateTime> EndUtcDateTime {
            get {
                return this.endUtcDateTime;
            }
            set {
                this.endUtcDateTime = value;
            }
        }
        
        public bool IsClosed {
            get {
                return this.isClosed;
            }
            set {
                this.isClosed = value;
            }
        }
        
        public decimal AvailableServiceCapacity {
            get {
                return this.availableServiceCapacity;
            }
            set {
                this.availableServiceCapacity = value;
            }
        }
        
        public List<PlanningOfferReservationV1Dto> PlanningOfferReservations {
            get {
                return this.planningOfferReservations;
            }
            set {
                this.planningOfferReservations = value;
            }
        }
    }
}
