/*
 * Holds what is needed to create a planning: label, culture code, entity type, number of published
 * weeks, an availability date range, and planning entity ids split into primary and secondary
 * lists. PlanningV1Dto by contrast holds full PlanningEntityV1Dto objects instead of ids, has no
 * EntityType, and adds Id and a favorite week. Every property is a bare field accessor.
 */
namespace TorreRix.Engine.API.DispatchUser.Appointments.Plannings {
    using System.Collections.Generic;
    using global::TorreRix.Engine.API.DispatchUser.Appointments.PlanningEntity;
    
    
    public class CreatePlanningCommandV1Dto : IDispatchApiDto {
        
        /// <summary>
        /// Both id lists are null rather than empty until assigned, so readers must handle null.
        /// Duplicates, or an id present in both lists, are not rejected here.
        /// </summary>
        private List<string> secondaryPlanningEntityIds;
        
        private List<string> primaryPlanningEntityIds;
        
        /// <summary>
        /// Int that is 0 when omitted, and no lower bound is enforced.
        /// </summary>
        private int publishedWeeksNumber;
        
        /// <summary>
        /// Null means no start date was supplied. No ordering against EndUtcDateAvailability is
        /// checked.
        /// </summary>
        private System.Nullable<System.DateTime> startUtcDateAvailability;
        
        private System.Nullable<System.DateTime> endUtcDateAvailability;
        
        private string label;
        
        private EntityTypeV1Dto entityType;
        
        private string cultureCode;

        public List<string> SecondaryPlanningEntityIds {
            get {
                return this.secondaryPlanningEntityIds;
            }
            set {
                this.secondaryPlanningEntityIds = value;
            }
        }
        
        public List<string> PrimaryPlanningEntityIds {
            get {
                return this.primaryPlanningEntityIds;
            }
            set {
                this.primaryPlanningEntityIds = value;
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
        
        public EntityTypeV1Dto EntityType {
            get {
                return this.entityType;
            }
            set {
                this.entityType = value;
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
