using System.Collections;
using TorreRix.Engine.API.DispatchOrderer.Appointments.PlanningOffers;

namespace TorreRix.Engine.ViewModels.DispatchOrderer
{
    public sealed partial class PlanningRendezVousReservationViewModel
    {
        /// <summary>
        /// The offer this reservation is for (by OfferId), found among the data this view model hangs
        /// from: an offer view model or a list of offers (DTOs or view models) up its parent chain.
        /// The offer found is kept; null when none matches.
        /// </summary>
        private PlanningOfferV1Dto GetLinkedPlanningOffer(WorkflowContext workflowContext)
        {
            if (offerCache != null && offerCache.Id == OfferId)
                return offerCache;

            for (object parent = ParentDataSource; parent != null; parent = (parent as ViewModelBase)?.ParentDataSource)
            {
                var offer = AsOffer(parent);
                if (offer == null && parent is IEnumerable items && !(parent is string))
                    foreach (var item in items)
                        if ((offer = AsOffer(item)) != null)
                            break;
                if (offer != null)
                    return offerCache = offer;
            }
            return null;
        }

        private PlanningOfferV1Dto AsOffer(object item)
        {
            if (item is PlanningOfferV1Dto dto && dto.Id == OfferId)
                return dto;
            if (item is PlanningRendezVousOfferViewModel viewModel && viewModel.Id == OfferId)
                return new PlanningOfferV1Dto { Id = viewModel.Id, StartUtcDateTime = viewModel.StartUtcDateTime, EndUtcDateTime = viewModel.EndUtcDateTime, IsAvailable = viewModel.IsAvailable };
            return null;
        }
    }
}
