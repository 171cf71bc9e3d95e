/*
 * Carries only a reservation Id and Status, a subset of PlanningOfferReservationV1Dto that leaves
 * out PlanningOfferId and UsedServiceCapacity, so only those two values travel with this command.
 */
namespace TorreRix.Engine.API.DispatchUser.Appointments.PlanningOfferReservations {

    public class UpdatePlanningOfferReservationCommandV1Dto : IDispatchApiDto {
        
        private string id;
        
        private PlanningOfferReservationStatusV1Dto status;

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
    }
}
