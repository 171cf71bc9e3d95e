/*
 * Names a planning by PlanningId and a week by WeekNumber and Year. It has exactly the same fields
 * as SetFavoriteWeekCommandV1Dto, and these are the only two types in these files that do not
 * implement IDispatchApiDto.
 */
namespace TorreRix.Engine.API.DispatchUser.Appointments.Plannings {

    public class ApplyFavoriteWeekCommandV1Dto {
        
        private string planningId;
        
        /// <summary>
        /// Stays 0 when unset, and no week range is checked.
        /// </summary>
        private int weekNumber;
        
        private int year;

        public string PlanningId {
            get {
                return this.planningId;
            }
            set {
                this.planningId = value;
            }
        }
        
        public int WeekNumber {
            get {
                return this.weekNumber;
            }
            set {
                this.weekNumber = value;
            }
        }
        
        public int Year {
            get {
                return this.year;
            }
            set {
                this.year = value;
            }
        }
    }
}
