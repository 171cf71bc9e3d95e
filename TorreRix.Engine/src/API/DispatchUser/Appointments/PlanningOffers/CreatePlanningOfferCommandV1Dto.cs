/*
 * Holds the values for creating a planning offer: the fields of PlanningOfferV1Dto minus Id and
 * the reservation list, plus PlanningId naming the planning it belongs to. Properties are plain
 * field accessors with no checks.
 */
namespace TorreRix.Engine.API.DispatchUser.Appointments.PlanningOffers {

    public class CreatePlanningOfferCommandV1Dto : IDispatchApiDto {
        
        /// <summary>
        /// Nullable, so an unset start stays null rather than DateTime.MinValue. Nothing here
        /// requires it to come before EndUtcDateTime.
        /// </summary>
        private System.Nullable<System.DateTime> startUtcDateTime;
        
        private System.Nullable<System.DateTime> endUtcDateTime;
        
        /// <summary>
        /// False when the caller never sets it.
        /// </summary>
        private bool isClosed;
        
        /// <summary>
        /// 0 when omitted, and no sign or range check is applied.
        /// </summary>
        private decimal availableServiceCapacity;
        
        private string planningId;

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
    }
}
