using System.Collections.Generic;
using System.Linq;
using TorreRix.Engine;
using TorreRix.Engine.Core.ExtensionMethods;
using User = TorreRix.Engine.ViewModels.DispatchUser;
using Orderer = TorreRix.Engine.ViewModels.DispatchOrderer;

/// <summary>
/// The planning items a planning control shows (DispatchUser): those the screen's download actions
/// (DownloadPlannings, DownloadPlanningOffers ...) left in its iterator.
/// </summary>
internal static partial class FilterCapture
{
    internal static WorkflowResponse<List<User.PlanningRendezVousViewModel>> GetPlanningRendezVousViewModels(bool fromScreenIterator, WorkflowContext context)
        => PlanningItems.FromScreen<User.PlanningRendezVousViewModel>(fromScreenIterator, context);

    internal static WorkflowResponse<List<User.PlanningRendezVousOfferViewModel>> GetPlanningRendezVousOfferViewModels(bool fromScreenIterator, WorkflowContext context)
        => PlanningItems.FromScreen<User.PlanningRendezVousOfferViewModel>(fromScreenIterator, context);
}

/// <summary>
/// The same for the DispatchOrderer planning (DownloadCustomerPlanningOffers, reservations).
/// </summary>
internal static partial class PointCapture
{
    internal static WorkflowResponse<List<Orderer.PlanningRendezVousReservationViewModel>> GetPlanningRendezVousReservationViewModels(bool fromScreenIterator, WorkflowContext context)
        => PlanningItems.FromScreen<Orderer.PlanningRendezVousReservationViewModel>(fromScreenIterator, context);

    internal static WorkflowResponse<List<Orderer.PlanningRendezVousOfferViewModel>> GetPlanningRendezVousOfferViewModels(bool fromScreenIterator, WorkflowContext context)
        => PlanningItems.FromScreen<Orderer.PlanningRendezVousOfferViewModel>(fromScreenIterator, context);
}

internal static class PlanningItems
{
    /// <summary>
    /// The items of type T in the current screen's iterator (none when fromScreenIterator is false
    /// or the screen has none).
    /// </summary>
    internal static WorkflowResponse<List<T>> FromScreen<T>(bool fromScreenIterator, WorkflowContext context)
    {
        var items = fromScreenIterator ? context.GetScreenHistory()?.ViewModels : null;
        return new WorkflowResponse<List<T>>
        {
            Succeeded = true,
            Data = items.IsListNullOrEmpty() ? new List<T>() : items.OfType<T>().ToList()
        };
    }
}
