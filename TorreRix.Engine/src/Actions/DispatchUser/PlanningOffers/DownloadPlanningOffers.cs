/*
 * Fetches the offers of one planning between two UTC dates through the dispatch API and hands the
 * list to the shared download-success factory. RunCore resolves tags in IdPlanning, DateDebutUtc
 * and DateFinUtc, converts the dates with ToDateTime and sends the filter. On failure
 * OnApiResponseAuxiliary skips errors with one fixed name and reports the first other error
 * through a log entry and a dialog.
 */
using System.Globalization;
using TorreRix.Engine.API.DispatchUser.Appointments.PlanningOffers;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Interfaces.Actions;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Collections.Generic;
using TorreRix.Engine.API.DispatchUser.Appointments.Plannings;
using TorreRix.Engine.Core;
using TorreRix.Engine.ViewModels;
using TorreRix.Engine.ViewModels.DispatchUser;
namespace TorreRix.Engine.Actions.DispatchUser.PlanningOffers
{
    [XmlRoot("DownloadPlanningOffers", Namespace = "", IsNullable = false)]
    public sealed class DownloadPlanningOffers : ProcessAction, IAttributeBag, IDownloadDataAction, IAttributeValue, IWaitScreenAction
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
        public string DateFinUtc { get; set; }
        [XmlAttribute]
        public string DateDebutUtc { get; set; }
        [XmlAttribute]
        public string IdPlanning { get; set; }
        [XmlAttribute]
        [DefaultValue(false)]
        public bool EcranAttente { get; set; }
        [XmlAttribute]
        [DefaultValue(InclusionEnum.Avec)]
        public InclusionEnum InclusionDateFin { get; set; }

        /// <summary>
        /// DefaultValue assigns nothing, and the serializer builds the object through this
        /// constructor, so a missing InclusionDateFin attribute reads as Avec, the same value the
        /// serializer omits on output.
        /// </summary>
        public DownloadPlanningOffers()
        {
            InclusionDateFin = InclusionEnum.Avec;
        }

        private IWorkflowResponse OnApiResponseAuxiliary(IWorkflowResponse response, WorkflowContext context)
        {
            if (response.ApiResponse.IsNullOrWhiteSpace())
            {
                return response;
            }
            foreach (var error in SerializationHelpers.ParseItems(response.ApiResponse, context))
            {
                // Errors with this name are ignored; if every item is ignored or none is parsed,
                // the failed response is returned unchanged and no dialog appears.
                if (error.GetName() == StreamStateHolder.GetString(-2037950109)) continue;

                var errorMessage = string.Format(CultureInfo.InvariantCulture, StreamStateHolder.GetString(-2037951982), error.GetName());
                LoggingTools.LogError(errorMessage, true, context);
                return ShowDialog.ShowErrorDialog(context, error.GetContent());
            }
            return response;
        }

        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            // The offers of the planning in the period (tags replaced) go to the iterator.
            PlanningOfferV1Dto filter = new PlanningOfferV1Dto
            {
                PlanningId = WorkflowEngine.ReplaceTagsInternal(context, IdPlanning, DataSource),
                StartUtcDateTime = WorkflowEngine.ReplaceTagsInternal(context, DateDebutUtc, DataSource).ToDateTime(context),
                EndUtcDateTime = WorkflowEngine.ReplaceTagsInternal(context, DateFinUtc, DataSource).ToDateTime(context)
            };
            // Only PlanningId and the two converted dates are set on the filter, each date passing
            // first through tag replacement and then through ToDateTime with the context.
            WorkflowResponse<List<PlanningOfferV1Dto>> response = DispatchApiRoutes.Send<List<PlanningOfferV1Dto>>(RequestApiDestinationEnum.DispatchUser, filter, filter.GetType(), EcranAttente, context);
            if (!response.Succeeded)
            {
                return OnApiResponseAuxiliary(response, context);
            }

            // This action itself is passed with response.Data, so the factory has access to its
            // properties such as AppendResultsOnIterator, OnDownloadSucceeded and OnNoResult.
            return ViewModelFactories.OnDownloadSucceeded<PlanningOfferV1Dto, PlanningRendezVousOfferViewModel>(this, response.Data, context);
        }
    }
}
