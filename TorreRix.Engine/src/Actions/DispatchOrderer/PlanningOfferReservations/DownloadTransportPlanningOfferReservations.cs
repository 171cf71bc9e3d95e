/*
 * Fetches the planning offer reservations of one transport from the DispatchOrderer API and hands
 * them to the workflow as view models. RunCore turns IdOt into a transport id and sends the
 * request. On success it passes the list to ViewModelFactories.OnDownloadSucceeded. On failure,
 * DownloadData_Api_Operation turns the raw API reply into a logged error and an error dialog. The
 * XML attributes are filled when the action is deserialized with XmlSerializer.
 */
using System.Xml.Serialization;
using Newtonsoft.Json;
using System.ComponentModel;
using TorreRix.Engine.Actions;
using static TorreRix.Engine.Core.Static;
using static TorreRix.Engine.Core.ExtensionMethods.StringExtensions;
using CoreStringExtensions = TorreRix.Engine.Core.ExtensionMethods.StringExtensions;
using System.Globalization;
using TorreRix.Engine.Controllers.API.DispatchOrderer;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Controllers.API;
using TorreRix.Engine.Interfaces.Actions;
using TorreRix.Engine.Core.Events;
using System.Collections.Generic;
using TorreRix.Engine.API.DispatchOrderer.Appointments.PlanningOfferReservations;
using TorreRix.Engine.Enums;
using TorreRix.Engine.ViewModels.DispatchOrderer;

namespace TorreRix.Engine.Actions.DispatchOrderer.PlanningOfferReservations
{
    [XmlRoot(Namespace = "", IsNullable = false)]
    public sealed class DownloadTransportPlanningOfferReservations : ProcessAction, IAttributeBag, IDownloadDataAction, IAttributeValue, IWaitScreenAction
    {
        [XmlAttribute]
        public string PageIndex { get; set; }

        [XmlAttribute]
        public string MaxResultsPerPage { get; set; }

        [XmlAttribute]
        public string Sort { get; set; }

        [XmlAttribute]
        public string FieldsWithDescendingSort { get; set; }

        [XmlAttribute]
        public string Fields { get; set; }

        [XmlAttribute]
        [DefaultValue(false)]
        public bool AppendResultsOnIterator { get; set; }

        [XmlAttribute]
        public string OnDownloadSucceeded { get; set; }

        [XmlAttribute]
        public string OnNoResult { get; set; }

        [XmlAttribute]
        /// <summary>
        /// ID ot du transport à passer en paramètres de la méthode http GetTransportPlanningOffers
        /// </summary>
        public string IdOt { get; set; }

        /// <summary>
        /// Forwarded to DispatchApiRoutes.Send as the wait-screen flag. It is false when the
        /// attribute is absent.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool EcranAttente { get; set; }

        /// <summary>
        /// Handles a failed request. A blank ApiResponse returns the failure unchanged. Otherwise
        /// the body is parsed into error items and only the first one is handled: its code is
        /// logged and its message is shown in an error dialog, whose response replaces the
        /// original. If parsing yields no items, the original failure is returned.
        /// </summary>
        private IWorkflowResponse DownloadData_Api_Operation(IWorkflowResponse wfResponse, WorkflowContext context)
        {
            if (((string)wfResponse.ApiResponse).IsNullOrWhiteSpace())
            {
                return wfResponse;
            }

            foreach (var err in SerializationHelpers.ParseItems(wfResponse.ApiResponse, context))
            {
                LoggingTools.LogError(string.Format(CultureInfo.InvariantCulture, "Erreur shadow: {0}", err.GetCode()), true, context);
                return ShowDialog.ShowErrorDialog(context, err.GetMessage());
            }

            return wfResponse;
        }

        private sealed class ResultCountHolder
        {
            public int? resultCount;
        }

        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            // The reservations of the transport (IdOt, tags replaced) go to the iterator.
            CreateTransportPlanningOfferReservationCommandV1Dto filter = new CreateTransportPlanningOfferReservationCommandV1Dto { TransportId = ParsingTools.ParseInt32(WorkflowEngine.ReplaceTagsInternal(context, this.IdOt, this.DataSource), true, context) };
            // The request asks for a list, and the element type PlanningOfferReservationV1Dto is
            // passed beside it. EcranAttente is forwarded as the wait-screen flag.
            WorkflowResponse<List<PlanningOfferReservationV1Dto>> response = DispatchApiRoutes.Send<List<PlanningOfferReservationV1Dto>>(RequestApiDestinationEnum.DispatchOrderer, filter, typeof(PlanningOfferReservationV1Dto), this.EcranAttente, context);
            if (!response.Succeeded)
            {
                return this.DownloadData_Api_Operation(response, context);
            }

            // On success the list goes, together with this action, to
            // ViewModelFactories.OnDownloadSucceeded. The DTO and
            // PlanningRendezVousReservationViewModel are the generic arguments, and the factory's
            // response ends the action.
            return ViewModelFactories.OnDownloadSucceeded<PlanningOfferReservationV1Dto, PlanningRendezVousReservationViewModel>(this, response.Data, context);
        }
    }
}
