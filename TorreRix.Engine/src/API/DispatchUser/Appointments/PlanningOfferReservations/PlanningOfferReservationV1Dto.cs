/*
 * Holds one reservation against a planning offer as a plain mutable data holder, where each
 * property only reads and writes its backing field, with no validation or conversion. Lists of
 * these objects are nested inside PlanningOfferV1Dto and UpdatePlanningOfferCommandV1Dto.
 */
namespace TorreRix.Engine.API.DispatchUser.Appointments.PlanningOfferReservations {

    public class PlanningOfferReservationV1Dto : IDispatchApiDto {
        
        private string id;
        
        private PlanningOfferReservationStatusV1Dto status;
        
        private string planningOfferId;
        
        /// <summary>
        /// Decimal, so it is 0 when never set. Nothing here bounds it against the offer's
        /// AvailableServiceCapacity.
        /// </summary>
        private decimal usedServiceCapacity;

        public string Id {
            get {
                return this.id;
            }
            set {
                this.id = value;
            }
        }
        
        public PlanningOfferReservationStatusV1Dto Status {
            get {
                return this.status;
            }
            set {
                this.status = value;
            }
        }
        
        public string PlanningOfferId {
            get {
                return this.planningOfferId;
            }
            set {
                this.planningOfferId = value;
            }
        }
        
        public decimal UsedServiceCapacity {
            get {
                return this.usedServiceCapacity;
            }
            set {
                this.usedServiceCapacity = value;
            }
        }
    }
}
