/*
 * Describes a planning: its Id, label, culture code, published week count, availability range,
 * attached planning entities and an optional favorite week. Compared with
 * CreatePlanningCommandV1Dto, it holds full PlanningEntityV1Dto objects instead of id lists and
 * has no EntityType. All properties are plain field accessors without validation.
 */
namespace TorreRix.Engine.API.DispatchUser.Appointments.Plannings {
    using System.Collections.Generic;
    using global::TorreRix.Engine.API.DispatchUser.Appointments.PlanningEntity;
    
    
    public class PlanningV1Dto : IDispatchApiDto {
        
        private string id;
        
        private int publishedWeeksNumber;
        
        private System.Nullable<System.DateTime> startUtcDateAvailability;
        
        private System.Nullable<System.DateTime> endUtcDateAvailability;
        
        private string label;
        
        /// <summary>
        /// The favorite week is split over two nullable ints, whereas SetFavoriteWeekCommandV1Dto
        /// and ApplyFavoriteWeekCommandV1Dto use plain ints. Either field can be null on its own,
        /// so a reader should check both before using them together; for example, a week of 12 with
        /// a null year gives no complete period.
        /// </summary>
        private System.Nullable<int> favoritePeriodWeekNumber;
        
        private System.Nullable<int> favoritePeriodYear;
        
        /// <summary>
        /// Concrete List that stays null until assigned. Primary and secondary entities share this
        /// single list instead of the two id lists used by the create command.
        /// </summary>
        private List<PlanningEntityV1Dto> planningEntities;
        
        private string cultureCode;

        public string Id {
            get {
                return this.id;
            }
            set {
                this.id = value;
            }
        }
        
        public int PublishedWeeksNumber {
            get {
                return this.publishedWeeksNumber;
            }
            set {
                this.publishedWeeksNumber = value;
            }
        }
        
        public System.Nullable<System.DateTime> StartUtcDateAvailability {
            get {
                return this.startUtcDateAvailability;
            }
            set {
                this.startUtcDateAvailability = value;
            }
        }
        
        public System.Nullable<System.DateTime> EndUtcDateAvailability {
            get {
                return this.endUtcDateAvailability;
            }
            set {
                this.endUtcDateAvailability = value;
            }
        }
        
        public string Label {
            get {
                return this.label;
            }
            set {
                this.label = value;
            }
        }
        
        public System.Nullable<int> FavoritePeriodWeekNumber {
            get {
                return this.favoritePeriodWeekNumber;
            }
            set {
                this.favoritePeriodWeekNumber = value;
            }
        }
        
        public System.Nullable<int> FavoritePeriodYear {
            get {
                return this.favoritePeriodYear;
            }
            set {
                this.favoritePeriodYear = value;
            }
        }
        
        public List<PlanningEntityV1Dto> PlanningEntities {
            get {
                return this.planningEntities;
            }
            set {
                this.planningEntities = value;
            }
        }
        
        public string CultureCode {
            get {
                return this.cultureCode;
            }
            set {
                this.cultureCode = value;
            }
        }
    }
}
