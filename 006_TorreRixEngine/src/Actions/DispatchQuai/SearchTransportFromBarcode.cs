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

namespace TorreRix.Engine.Actions.DispatchQuai
{
    [XmlRoot(Namespace = "", IsNullable = false)]
    public sealed partial class SearchTransportFromBarcode : ProcessAction
    {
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

        internal static IWorkflowResponse ShowMissionNotFound(WorkflowContext context)
        {
            return ShowDialog.ShowErrorDialog(context, EmbeddedLocalization.GetTranslation("Mission introuvable", context));
        }

        /// <summary>
        /// Network and server errors are returned as they are, so only business-level replies lead
        /// to a dialog or action here.
        /// </summary>
        private IWorkflowResponse SearchTransport_Api_Operation(WorkflowContext context, IWorkflowResponse<ScanResponse> wfResponse)
        {
            if (wfResponse.IsNetworkError || wfResponse.IsServerError)
            {
                return wfResponse;
            }

            // Data can be null, so it is checked before reading Status; a null reply or any other
            // status goes to the general error path.
            if (wfResponse.Data != null && wfResponse.Data.Status == ResponseBaseStatusCode.MissionNotFound)
            {
                return MissionIntrouvable(context, (IWorkflowResponse)wfResponse);
            }

            return ErreurDivers(context, wfResponse);
        }

        /// <summary>
        /// Gives the user sound and a 500 ms vibration as feedback.
        /// </summary>
        private static void PlayInvalidSound(WorkflowContext context)
        {
            WorkflowEngine.PlatformSpecific.PlayInvalidSound(context);
            WorkflowEngine.PlatformSpecific.Vibrate(500, context);
        }
    }
}
