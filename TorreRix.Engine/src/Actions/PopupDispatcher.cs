using System.Collections.Generic;

namespace TorreRix.Engine.Actions
{
    /// <summary>
    /// Shows popups through the platform, one after the other; while the driver is working (an
    /// action on a transport is open), only forced popups are shown.
    /// </summary>
    internal static class PopupDispatcher
    {
        internal static void ShowPopups<TPopup>(List<TPopup> popups, bool forceWhileWorking, WorkflowContext context)
            where TPopup : ShowPopup
        {
            if (context.GetCurrentFrame().IsChained && !forceWhileWorking)
            {
                return;
            }

            foreach (TPopup popup in popups)
            {
                WorkflowEngine.PlatformSpecific.DisplayPopup(popup, context);
            }
        }
    }

    /// <summary>
    /// Codes of the orderer API's errors that the reservation actions handle themselves; a code
    /// stands for its own text.
    /// </summary>
    internal static class RestClientExceptionsTools
    {
        internal const string ReservationNotAvailableException = "ReservationNotAvailableException";
        internal const string CreateTransportPlanningOfferReservationException = "CreateTransportPlanningOfferReservationException";
        internal const string DeletePlanningOfferReservationNotFoundException = "DeletePlanningOfferReservationNotFoundException";
    }
}
