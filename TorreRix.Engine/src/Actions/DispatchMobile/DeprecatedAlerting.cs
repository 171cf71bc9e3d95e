/*
 * Polls the server for driver notifications and runs workflow actions for new chat messages, for
 * order modifications, or for the case with no order modification. The last history id and tick
 * are kept in static fields that every instance shares, and they are sent with each poll. They
 * start as null, so the first poll after start or after ResetLastHistory carries no markers. The
 * markers are updated from each response once the order-modification action has run, except when
 * that action fails.
 */
using System.Xml.Serialization;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.API.DispatchMobile.Logging;
using TorreRix.Engine.API.DispatchMobile.Request;
using TorreRix.Engine.API.DispatchMobile.Response;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Extensions;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.ViewModels.DispatchMobile;

namespace TorreRix.Engine.Actions.DispatchMobile
{
    [XmlRoot(ElementName = "DeprecatedAlerting", Namespace = "", IsNullable = false)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public sealed class DeprecatedAlerting : ProcessAction
    {
        #region Properties

        [XmlAttribute]
        public bool SaufSiTravailEnCours { get; set; }

        [XmlAttribute]
        public bool EcranAttente { get; set; }

        [XmlAttribute]
        public string ActionModificationOrdre { get; set; }

        [XmlAttribute]
        public string ActionNouveauMessage { get; set; }

        private static int? _lastHistoryId;

        private static long? _lastHistoryDate;

        [XmlAttribute]
        public string ActionAucuneModificationOrdre { get; set; }

        #endregion

        #region Methods
        /// <summary>
        /// Clears the shared markers, so the next poll is sent as if nothing had been read.
        /// </summary>
        internal static void ResetLastHistory()
        {
            _lastHistoryDate = null;
            _lastHistoryId = null;
        }

        internal override IWorkflowResponse RunCore(WorkflowContext ctx)
        {
            if (SaufSiTravailEnCours)
            {
                // With SaufSiTravailEnCours set, a chained frame or any pending worker request
                // ends the process with success and without polling.
                if (ctx.GetCurrentFrame().IsChained || ctx.Engine.Worker.CountRequests(ctx) > 0)
                {
                    return new WorkflowResponse { StopProcess = true, Succeeded = true };
                }
            }

            var response = MobileDispatchHelpers.MarshalCheckDriverNotificationsWebCall(ctx, _lastHistoryId, _lastHistoryDate, EcranAttente);
            if (!response.Succeeded) return response;

            return AlertingDataOnSuccessFunctions(response.Data, ctx);
        }

        /// <summary>
        /// Runs the chat-message action first and then the order-modification action, updates the
        /// markers, and then runs the no-modification step.
        /// </summary>
        private IWorkflowResponse AlertingDataOnSuccessFunctions(CheckDriverNotificationsResponseType checkDriverNotificationsResponseType, WorkflowContext ctx)
        {
            if (checkDriverNotificationsResponseType.HasNewChatMessages &&
                !ActionNouveauMessage.IsNullOrWhiteSpace())
            {
                var execResult = WorkflowEngine.Exec(ActionNouveauMessage, ctx, DataSource);
                // A failed chat-message action is only logged, and processing goes on to the order
                // checks.
                if(!execResult.Succeeded)
                    execResult.LogAsError(ctx);
            }

            if (checkDriverNotificationsResponseType.HasOrderModifications &&
                !ActionModificationOrdre.IsNullOrWhiteSpace())
            {
                var result = WorkflowEngine.Exec(ActionModificationOrdre, ctx, DataSource);
                if (!result.Succeeded)
                {
                    // Returning here leaves the markers unchanged, so the next poll sends the same
                    // id and tick as before.
                    return result;
                }
                // A response meant for the caller still advances the markers before it is
                // returned, and the no-modification step is skipped.
                if (result.ReturnThisResponseToCaller)
                {
                    NotifyLastRead_MajOrdre_CheckDriverNotificationsDto(
                        checkDriverNotificationsResponseType.OrderLastHistoryTick,
                        checkDriverNotificationsResponseType.OrderLastHistoryId);
                    return result;
                }
            }
            // important following code is after calling MODIFORDRE
            // just in case the calling action algo raises a MsgBox.Info
            // and reinitLastMajOrdre happens before the user acknowledged
            // the MsgBox.Info, that way no information is lost
            // and it will be reshown next time user launch the MESSAGERIE algo
            NotifyLastRead_MajOrdre_CheckDriverNotificationsDto(
                    checkDriverNotificationsResponseType.OrderLastHistoryTick,
                    checkDriverNotificationsResponseType.OrderLastHistoryId);

            return ReinitTimedDataIfNecessary(checkDriverNotificationsResponseType, ctx);
        }

        private IWorkflowResponse ReinitTimedDataIfNecessary(CheckDriverNotificationsResponseType checkDriverNotificationsResponseType, WorkflowContext ctx)
        {
            if (!checkDriverNotificationsResponseType.HasOrderModifications &&
                !ActionAucuneModificationOrdre.IsNullOrWhiteSpace())
            {
                var result = WorkflowEngine.Exec(ActionAucuneModificationOrdre, ctx, DataSource);
                // n'autorise que le stop MASQPROG, pas le stop process
                if (result.ReturnThisResponseToCaller)
                {
                    // Only a response flagged for the caller is passed on; any other result,
                    // failed or not, ends in a plain success.
                    return result;
                }
            }

            return new WorkflowResponse
            {
                Succeeded = true
            };
        }

        private static void NotifyLastRead_MajOrdre_CheckDriverNotificationsDto(
            long date,
            int tiersHistoriqueId)
        {
            // The tick and history id from the latest response become the markers sent with the
            // next poll.
            _lastHistoryDate = date;
            _lastHistoryId = tiersHistoriqueId;
        }

        #endregion
    }
}
