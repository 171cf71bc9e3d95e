/*
 * Turns dispatch orderer planning offers and reservations into planning slots for a calendar
 * control. Offer slots are built first, each marked reservable or not from its availability.
 * Reservation slots are then added, and each removes the offer slots whose id matches its OfferId.
 * Both paths fill a missing start or end time from the control's own range, and build the label by
 * replacing tags in the control's slot label with the source view model. Any failed fetch stops
 * the work and returns that failure.
 */
using System;
using System.Collections.Generic;
using TorreRix.Engine.API.DispatchOrderer;
using TorreRix.Engine.Core.Attributes;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Enums.Controls;
using TorreRix.Engine.ExtensionMethods;
using TorreRix.Engine.ExtensionMethods.Collections;
using TorreRix.Engine.ExtensionMethods.Web.ComponentModel.DataAnnotations;
using TorreRix.Engine.ViewModels;
using TorreRix.Engine.ViewModels.DispatchOrderer;
using TorreRix.Engine.Enums.Web;

namespace TorreRix.Engine.Controls.MutualizedControlSpecificApiImplementations.DispatchOrderer
{
    internal static class Planning
    {
        /// <summary>
        /// The result mixes offer slots and reservation slots; an offer that has a matching
        /// reservation appears only as the reservation.
        /// </summary>
        internal static WorkflowResponse<List<PlanningSlotViewModel>> GenerateFromPlanningOffersAndReservations(WorkflowContext workflowContext, PlanningAbstract common)
        {
            var responseFromOffers = GenerateFromPlanningOffers(workflowContext, common);
            if (!responseFromOffers.Succeeded) { return responseFromOffers; }

            var slots = responseFromOffers.Data;

            var responseReservations = PointCapture.GetPlanningRendezVousReservationViewModels(true, workflowContext);
            if (!responseReservations.Succeeded) { return new WorkflowResponse<List<PlanningSlotViewModel>>(responseReservations); }

            foreach (var reservationViewModel in responseReservations.Data)
            {
                // Only the Reserved status maps to a reserved slot; any other reservation status
                // is shown as not reservable.
                var slotViewModel = new PlanningSlotViewModel
                {
                    Object = reservationViewModel,
                    FromUtc = reservationViewModel.StartUtcDateTime ?? common.FromUtcDateTime,
                    ToUtc = reservationViewModel.EndUtcDateTime ?? common.ToUtcDateTime,
                    Status = (reservationViewModel.Status == TorreRix.Engine.Enums.PlanningOfferReservationStatusEnum.Reserved) ? PlanningSlotStatusEnum.Reserve : PlanningSlotStatusEnum.NonReservable,
                    Value = reservationViewModel.Id,
                    Label = WorkflowEngine.ReplaceTagsInternal(workflowContext, common.LibelleCreneau, reservationViewModel)
                };

                //Si point de RDV contient un id créneau, on le remplace
                slots.RemoveAll(item => item.Object is PlanningRendezVousOfferViewModel offer && offer.Id == reservationViewModel.OfferId);

                // Flags are copied from the reservation after the matching offer slots are
                // removed. The new slot is appended at the end, so reservation slots follow the
                // remaining offer slots in list order.
                ViewModelBase.SetViewModelFlags(workflowContext, slotViewModel, reservationViewModel);
                slots.Add(slotViewModel);
            }

            return new WorkflowResponse<List<PlanningSlotViewModel>> { Succeeded = true, Data = slots };
        }

        /// <summary>
        /// Used on its own, or as the first step of GenerateFromPlanningOffersAndReservations,
        /// which edits the returned list in place.
        /// </summary>
        internal static WorkflowResponse<List<PlanningSlotViewModel>> GenerateFromPlanningOffers(WorkflowContext workflowContext, PlanningAbstract common)
        {
            var response = PointCapture.GetPlanningRendezVousOfferViewModels(true, workflowContext);
            if (!response.Succeeded) { return new WorkflowResponse<List<PlanningSlotViewModel>>(response); }

            var slots = new List<PlanningSlotViewModel>();
            foreach (var rendezVousTimeRange in response.Data)
            {
                // A null StartUtcDateTime or EndUtcDateTime falls back to the control's
                // FromUtcDateTime or ToUtcDateTime, so an offer with no times spans the whole
                // displayed range.
                var slotViewModel = new PlanningSlotViewModel
                {
                    Object = rendezVousTimeRange,
                    FromUtc = rendezVousTimeRange.StartUtcDateTime ?? common.FromUtcDateTime,
                    ToUtc = rendezVousTimeRange.EndUtcDateTime ?? common.ToUtcDateTime,

                    Status = rendezVousTimeRange.IsAvailable ? PlanningSlotStatusEnum.Reservable : PlanningSlotStatusEnum.NonReservable,
                    Value = rendezVousTimeRange.Id,
                    Label = WorkflowEngine.ReplaceTagsInternal(workflowContext, common.LibelleCreneau, rendezVousTimeRange)
                };

                ViewModelBase.SetViewModelFlags(workflowContext, slotViewModel, rendezVousTimeRange);
                slots.Add(slotViewModel);
            }

            return new WorkflowResponse<List<PlanningSlotViewModel>> { Succeeded = true, Data = slots };
        }
    }
}
