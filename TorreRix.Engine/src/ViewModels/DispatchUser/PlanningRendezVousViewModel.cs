using TorreRix.Engine.API.DispatchUser.Appointments.Plannings;
using System;
using System.Collections.Generic;
using TorreRix.Engine.Core;
using Newtonsoft.Json;
using System.Xml.Serialization;
using TorreRix.Engine.API.DispatchUser.Appointments.PlanningOffers;
using TorreRix.Engine.API.DispatchUser.Appointments.PlanningEntity;

namespace TorreRix.Engine.ViewModels.DispatchUser
{
    public sealed partial class PlanningRendezVousViewModel : ViewModelBase, IViewModelConverter<PlanningRendezVousViewModel>
    {
        /// <summary>
        /// The parameterless constructor is what a converter instance is built from; it starts
        /// Entities as an empty list so callers can add to it without a null check.
        /// </summary>
        public PlanningRendezVousViewModel()
        {
            this.Entities = new List<PlanningRendezVousEntityViewModel>();
        }

        /// <summary>
        /// The argument must be a PlanningV1Dto, otherwise the cast throws InvalidCastException; a
        /// null argument passes the cast and is handed on to the constructor taking the DTO.
        /// </summary>
        public PlanningRendezVousViewModel ConvertToViewModel(Object toConvert, WorkflowContext workflowContext)
        {
            var planning = (PlanningV1Dto)toConvert;
            return new PlanningRendezVousViewModel(planning, workflowContext);
        }

        /// <summary>
        /// Identifiant unique du plan de rendez-vous
        /// </summary>
        public String Id { get; set; }

        /// <summary>
        /// Ignored by both XML and JSON serialisation, so the value is recomputed from the clock on
        /// each read and never round-trips with the model.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        internal bool IsActive
        {
            get
            {
                // Both bounds are compared with the same UTC instant, so the check cannot straddle
                // a clock tick between the start and end tests.
                DateTime utcNow = DateTime.UtcNow;
                {
                    DateTime? startUtcDateAvailability = this.StartUtcDateAvailability;
                    // A missing start date means no lower bound; the planning counts as active
                    // from any time.
                    if (startUtcDateAvailability != null && utcNow < startUtcDateAvailability.GetValueOrDefault())
                        return false;
                }
                {
                    DateTime? availabilityEndUtc = this.EndUtcDateAvailability;
                    // A missing end date means no upper bound. Both bounds are inclusive: utcNow
                    // equal to either date still counts as active.
                    if (availabilityEndUtc != null && utcNow > availabilityEndUtc.GetValueOrDefault())
                        return false;
                }
                // With neither date set the planning is always active.
                return true;
            }
        }

        /// <summary>
        /// Date de début en heure local de la semaine favorite associée au plan de rendez-vous
        /// </summary>
        public DateTime? BeginOfFavoriteWeekLocal { get; set; }

        /// <summary>
        /// Date de fin en heure local de la semaine favorite associée au plan de rendez-vous
        /// </summary>
        public DateTime? EndOfFavoriteWeekLocal { get; set; }

        /// <summary>
        /// Nombre de semaines de publications, représenté par ce planning de rendez-vous.
        /// </summary>
        public int PublishedWeeksNumber { get; set; }
        /// <summary>
        /// Date de début (convertie en UTC) de la période de disponibilité du planning associé 
        /// </summary>
        public DateTime? StartUtcDateAvailability { get; set; }

        /// <summary>
        /// Date de fin (convertie en UTC) de la période de disponibilité du planning associé 
        /// </summary>
        public DateTime? EndUtcDateAvailability { get; set; }

        /// <summary>
        /// Numéro de la semaine favorite associée au plan de rendez-vous
        /// </summary>
        public int? FavoritePeriodWeekNumber { get; set; }

        /// <summary>
        /// Année de la semaine favorite associée au plan de rendez-vous
        /// </summary>
        public int? FavoritePeriodYear { get; set; }

        /// <summary>
        /// Label du Plan d'affectation. Nom accroche pour affichage web synthétisant presque tout le planning
        /// </summary>
        public String Label { get; set; }

        /// <summary>
        /// Le code de culture associé à l'ensemble des données du plan
        /// </summary>
        public String CultureCode { get; set; }

        /// <summary>
        /// Never null after the parameterless constructor, but a caller may still assign null
        /// through the setter.
        /// </summary>
        public List<PlanningRendezVousEntityViewModel> Entities { get; set; }
    }
}
