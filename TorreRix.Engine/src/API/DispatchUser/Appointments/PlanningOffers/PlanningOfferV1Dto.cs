/*
 * Describes a planning offer with its time window, closed flag, capacity, owning PlanningId and
 * the reservations made against it, each a PlanningOfferReservationV1Dto. All properties only read
 * and write their backing fields, so any consistency between capacity, closed state and
 * reservations is left to whoever fills the object.
 */
namespace TorreRix.Engine.API.DispatchUser.Appointments.PlanningOffers {
    using System.Collections.Generic;
    using global::TorreRix.Engine.API.DispatchUser.Appointments.PlanningOfferReservations;
    
    
    public class PlanningOfferV1Dto : IDispatchApiDto {
        
        private string id;
        
        private System.Nullable<System.DateTime> startUtcDateTime;
        
        private System.Nullable<System.DateTime> endUtcDateTime;
        
        /// <summary>
        /// Stored independently of the reservations list, and setting it changes nothing else.
        /// </summary>
        private bool isClosed;
        
        /// <summary>
        /// Each reservation carries its own UsedServiceCapacity, but this class neither sums them
        /// nor compares the total with this value.
        /// </summary>
        private decimal availableServiceCapacity;
        
        private string planningId;
        
        /// <summary>
        /// Typed as IList, so any list implementation or an array can be assigned. It stays null
        /// until set, so callers must check it before iterating rather than assume an empty list.
        /// </summary>
        private IList<PlanningOfferReservationV1Dto> planningOfferReservations;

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
        
        public string PlanningId {
            get {
                return this.planningId;
            }
            set {
                this.planningId = value;
            }
        }
        
        public IList<PlanningOfferReservationV1Dto> PlanningOfferReservations {
            get {
                return this.planningOfferReservations;
            }
            set {
                this.planningOfferReservations = value;
            }
        }
    }
}
