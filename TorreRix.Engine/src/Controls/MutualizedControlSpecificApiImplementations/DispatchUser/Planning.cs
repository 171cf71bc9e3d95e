/*
 * Builds planning slots for a dispatch user calendar from the offers of a single rendezvous. The
 * rendezvous is fetched first, and exactly one is required. Each offer then becomes a slot whose
 * status follows its closed, full and used-capacity state. When that rendezvous has a favourite
 * week, the control is given that date range to colour.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TorreRix.Engine.API.DispatchUser;
using TorreRix.Engine.Core.Attributes;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Enums.Controls;
using TorreRix.Engine.ExtensionMethods;
using TorreRix.Engine.ExtensionMethods.Collections;
using TorreRix.Engine.ExtensionMethods.Web.ComponentModel.DataAnnotations;
using TorreRix.Engine.ViewModels;
using TorreRix.Engine.ViewModels.DispatchUser;
using TorreRix.Engine.Enums.Web;
using TorreRix.Engine.ImplementationProvider;

namespace TorreRix.Engine.Controls.MutualizedControlSpecificApiImplementations.DispatchUser
{
    internal static class Planning
    {
        internal static WorkflowResponse<List<PlanningSlotViewModel>> GenerateFromPlanningOffers(WorkflowContext workflowContext, PlanningAbstract common)
        {
            var responseRendezvous = FilterCapture.GetPlanningRendezVousViewModels(true, workflowContext);
            if (!responseRendezvous.Succeeded) { return new WorkflowResponse<List<PlanningSlotViewModel>>(responseRendezvous); }
            // Zero rendezvous and several rendezvous both fail, with the actual count passed into
            // the user-facing message.
            if (responseRendezvous.Data.SafeListCount() != 1) { return new WorkflowResponse<List<PlanningSlotViewModel>> { Succeeded = false, UserFriendlyErrorMessage = string.Format(System.Globalization.CultureInfo.InvariantCulture, TorreRix.Engine.Resources.ErrorMessages_Strings.Planning_UniqueRendezVousExpected, responseRendezvous.Data.SafeListCount()) }; }

            var responseFromOffers = FilterCapture.GetPlanningRendezVousOfferViewModels(true, workflowContext);
            if (!responseFromOffers.Succeeded) { return new WorkflowResponse<List<PlanningSlotViewModel>>(responseFromOffers); }

            var slots = new List<PlanningSlotViewModel>();
            foreach (var rendezVousTimeRange in responseFromOffers.Data)
            {
                // Status is chosen in order: closed gives NonReservable, then full gives Plein,
                // then any used capacity gives PartiellementPlein, else Libre. For example, an
                // open offer that is not full with UsedServiceCapacity 2 is PartiellementPlein.
                // With no slot label configured, the label shows used and available capacity
                // through a resource pattern instead of tag replacement.
                var slotViewModel = new PlanningSlotViewModel
                {
                    Object = rendezVousTimeRange,
                    FromUtc = rendezVousTimeRange.StartUtcDateTime ?? common.FromUtcDateTime,
                    ToUtc = rendezVousTimeRange.EndUtcDateTime ?? common.ToUtcDateTime,
                    Status = rendezVousTimeRange.IsClosed ? PlanningSlotStatusEnum.NonReservable : rendezVousTimeRange.IsFull ? PlanningSlotStatusEnum.Plein : (rendezVousTimeRange.UsedServiceCapacity > 0) ? PlanningSlotStatusEnum.PartiellementPlein : PlanningSlotStatusEnum.Libre,
                    Value = rendezVousTimeRange.Id,
                    Label = common.LibelleCreneau.IsNullOrWhiteSpace() ? string.Format(System.Globalization.CultureInfo.InvariantCulture, TorreRix.Engine.Resources.PlanningStrings.Planning_RendezVous_Label_Pattern, rendezVousTimeRange.UsedServiceCapacity, rendezVousTimeRange.AvailableServiceCapacity) : WorkflowEngine.ReplaceTagsInternal(workflowContext, common.LibelleCreneau, rendezVousTimeRange)
                };
                ViewModelBase.SetViewModelFlags(workflowContext, slotViewModel, rendezVousTimeRange);
                slots.Add(slotViewModel);
            }

            // First always finds an item here, because the count check above required exactly one.
            var firstRendezVous = responseRendezvous.Data.First();
            // The range is coloured only when both ends of the favourite week are set.
            if (firstRendezVous.BeginOfFavoriteWeekLocal != null && firstRendezVous.EndOfFavoriteWeekLocal != null)
            {
                // The range is in local time as read from the rendezvous, and is passed to the
                // control as a one-entry list with a fixed colour value.
                common.SetCalendarDateRangeColors(new List<DateRangeColorViewModel> { new DateRangeColorViewModel { From = firstRendezVous.BeginOfFavoriteWeekLocal.Value, To = firstRendezVous.EndOfFavoriteWeekLocal.Value, Color = -1368289 } });
            }

            return new WorkflowResponse<List<PlanningSlotViewModel>> { Succeeded = true, Data = slots };
        }
    }
}
