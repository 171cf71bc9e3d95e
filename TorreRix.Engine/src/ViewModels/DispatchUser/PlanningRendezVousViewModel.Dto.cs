using TorreRix.Engine.API.DispatchUser.Appointments.Plannings;

namespace TorreRix.Engine.ViewModels.DispatchUser
{
    public sealed partial class PlanningRendezVousViewModel
    {
        /// <summary>
        /// Copies the planning and builds one entity view model per planning entity.
        /// </summary>
        internal PlanningRendezVousViewModel(PlanningV1Dto planning, WorkflowContext workflowContext) : this()
        {
            Id = planning.Id;
            PublishedWeeksNumber = planning.PublishedWeeksNumber;
            StartUtcDateAvailability = planning.StartUtcDateAvailability;
            EndUtcDateAvailability = planning.EndUtcDateAvailability;
            Label = planning.Label;
            FavoritePeriodWeekNumber = planning.FavoritePeriodWeekNumber;
            FavoritePeriodYear = planning.FavoritePeriodYear;
            CultureCode = planning.CultureCode;
            if (planning.PlanningEntities != null)
                foreach (var entity in planning.PlanningEntities)
                    Entities.Add(new PlanningRendezVousEntityViewModel(entity, workflowContext));
            SetViewModelsFlags(workflowContext, Entities, this);
        }
    }
}
