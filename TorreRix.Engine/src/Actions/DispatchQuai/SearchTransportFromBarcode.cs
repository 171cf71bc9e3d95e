/*
 * Looks up the transports designated by the barcode held in the current frame, through the
 * DispatchQuai API, and stores them in the screen history as its view models. RunCore reads the
 * barcode, sends it, clears the field unless ConserverLeCodeABarres is set, and checks the reply.
 * Any failure plays the invalid sound and vibration and is routed by
 * SearchTransport_Api_Operation. Network and server errors are returned as they are, a
 * MissionNotFound status goes to MissionIntrouvable, and anything else goes to ErreurDivers. Each
 * of those two runs its configured workflow action or shows a dialog.
 */
using System.Xml.Serialization;
using Newtonsoft.Json;
using System.ComponentModel;
using TorreRix.Engine.Actions;
using static TorreRix.Engine.Core.Static;
using CoreStringExtensions = TorreRix.Engine.Core.ExtensionMethods.StringExtensions;
using TorreRix.Engine.Controllers.API.DispatchQuai;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.API.DispatchQuai.Response;
using TorreRix.Engine.Core.Events;
using TorreRix.Engine.Core.ExtensionMethods;

namespace TorreRix.Engine.Actions.DispatchQuai
{
    [XmlRoot(Namespace = "", IsNullable = false)]
    public sealed partial class SearchTransportFromBarcode : ProcessAction
    {
        /// <summary>
        /// When false, the barcode field is emptied right after the request is sent, whatever the
        /// outcome.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool ConserverLeCodeABarres { get; set; }

        [XmlAttribute]
        [DefaultValue(false)]
        public bool EcranAttente { get; set; }

        [XmlAttribute]
        public string ActionMissionIntrouvable { get; set; }

        [XmlAttribute]
        public string ActionErreurDivers { get; set; }

        /// <summary>
        /// Uses no instance state: it only shows the translated "Mission introuvable" message in an
        /// error dialog.
        /// </summary>
        internal static IWorkflowResponse ShowMissionNotFound(WorkflowContext context)
        {
            return ShowDialog.ShowErrorDialog(context, EmbeddedLocalization.GetTranslation("Mission introuvable", context));
        }

        /// <summary>
        /// Routes a failed search. Network and server errors pass through untouched, so no action
        /// or dialog is triggered for them here. Data may be null after a failed call, hence the
        /// null check before Status is read. A Status of Ok with an empty Transports list falls
        /// through to ErreurDivers.
        /// </summary>
        private IWorkflowResponse SearchTransport_Api_Operation(WorkflowContext context, IWorkflowResponse<ScanResponse> wfResponse)
        {
            if (wfResponse.IsNetworkError || wfResponse.IsServerError)
            {
                return wfResponse;
            }

            if (wfResponse.Data != null && wfResponse.Data.Status == ResponseBaseStatusCode.MissionNotFound)
            {
                return MissionIntrouvable(context, (IWorkflowResponse)wfResponse);
            }

            return ErreurDivers(context, wfResponse);
        }

        /// <summary>
        /// Signals a failed scan on the device with the invalid sound, then a vibration of length
        /// 500 passed to Vibrate.
        /// </summary>
        private static void PlayInvalidSound(WorkflowContext context)
        {
            WorkflowEngine.PlatformSpecific.PlayInvalidSound(context);
            WorkflowEngine.PlatformSpecific.Vibrate(500, context);
        }

        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            // The barcode just scanned is searched on DispatchQuai; the transports it designates become the
            // iterator's items. No transport, or a refusal, goes to SearchTransport_Api_Operation.
            Frame frame = context.GetCurrentFrame();
            // The barcode is read from the AttributCodeABarres element of the current frame.
            // Because of the as cast, a value that is not a string becomes null.
            var search = new { Barcode = frame.GetValue(context, ElementMetierEnum.AttributCodeABarres).Data as string };
            WorkflowResponse<ScanResponse> response = DispatchApiRoutes.Send<ScanResponse>(RequestApiDestinationEnum.DispatchQuai, search, typeof(ScanResponse), EcranAttente, context);
            // Clearing happens after Send, so the barcode has already been captured in search.
            if (!ConserverLeCodeABarres)
            {
                frame.SetText(ElementMetierEnum.AttributCodeABarres, null);
            }

            // Four conditions count as failure: a failed call, no data, a status other than Ok, or
            // a null or empty Transports collection.
            if (!response.Succeeded || response.Data == null || response.Data.Status != ResponseBaseStatusCode.Ok || response.Data.Transports.IsCollectionNullOrEmpty())
            {
                PlayInvalidSound(context);
                return SearchTransport_Api_Operation(context, response);
            }

            // Without a screen history the transports are discarded, yet the action still reports
            // success.
            if (context.GetScreenHistory() != null)
            {
                context.GetScreenHistory().ViewModels = response.Data.Transports;
            }

            return new WorkflowResponse { Succeeded = true };
        }

        /// <summary>
        /// No transport for the barcode: ActionMissionIntrouvable decides, else a dialog says so.
        /// </summary>
        private IWorkflowResponse MissionIntrouvable(WorkflowContext context, IWorkflowResponse response)
        {
            return ActionMissionIntrouvable.IsNullOrWhiteSpace() ? ShowMissionNotFound(context) : WorkflowEngine.Exec(ActionMissionIntrouvable, context, DataSource);
        }

        /// <summary>
        /// Any other refusal: ActionErreurDivers decides, else a dialog shows the server's message.
        /// </summary>
        private IWorkflowResponse ErreurDivers(WorkflowContext context, IWorkflowResponse response)
        {
            return ActionErreurDivers.IsNullOrWhiteSpace() ? ShowDialog.ShowErrorDialog(context, response.UserFriendlyErrorMessage) : WorkflowEngine.Exec(ActionErreurDivers, context, DataSource);
        }
    }
}
