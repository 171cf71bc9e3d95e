/*
 * Fetches one planning offer through the dispatch API and puts it on the current screen history as
 * a single view model. RunCore sends the tag-replaced Id and IdPlanning. A failure goes to
 * OnApiResponseAuxiliary, which logs the first parsed API error and shows its content in a dialog,
 * whatever its name.
 */
using System.Globalization;
using TorreRix.Engine.API.DispatchUser.Appointments.PlanningOffers;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Collections.Generic;
using TorreRix.Engine.API.DispatchUser.Appointments.Plannings;
using TorreRix.Engine.Core;
using TorreRix.Engine.ViewModels;
using TorreRix.Engine.ViewModels.DispatchUser;
namespace TorreRix.Engine.Actions.DispatchUser.PlanningOffers
{
    [XmlRoot("DownloadPlanningOffer", Namespace = "", IsNullable = false)]
    public sealed class DownloadPlanningOffer : ProcessAction, IAttributeValue, IWaitScreenAction
    {
        [XmlAttribute]
        public string Fields { get; set; }
        [XmlAttribute]
        public string Id { get; set; }
        [XmlAttribute]
        public string IdPlanning { get; set; }
        [XmlAttribute]
        [DefaultValue(false)]
        public bool EcranAttente { get; set; }

        private IWorkflowResponse OnApiResponseAuxiliary(IWorkflowResponse response, WorkflowContext context)
        {
            if (response.ApiResponse.IsNullOrWhiteSpace())
            {
                return response;
            }
            // The loop body always returns, so only the first item is handled; with no items, the
            // failed response itself is returned.
            foreach (var error in SerializationHelpers.ParseItems(response.ApiResponse, context))
            {
                var errorMessage = string.Format(CultureInfo.InvariantCulture, StreamStateHolder.GetString(-2037951982), error.GetName());
                LoggingTools.LogError(errorMessage, true, context);
                return ShowDialog.ShowErrorDialog(context, error.GetContent());
            }

            return response;
        }

        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            // The offer (Id of the planning IdPlanning, tags replaced) becomes the iterator's item.
            PlanningOfferV1Dto offer = new PlanningOfferV1Dto { Id = WorkflowEngine.ReplaceTagsInternal(context, Id, DataSource), PlanningId = WorkflowEngine.ReplaceTagsInternal(context, IdPlanning, DataSource) };
            // No HTTP verb is passed here, so whatever Send uses by default applies, unlike the
            // delete action.
            WorkflowResponse<PlanningOfferV1Dto> response = DispatchApiRoutes.Send<PlanningOfferV1Dto>(RequestApiDestinationEnum.DispatchUser, offer, offer.GetType(), EcranAttente, context);
            if (!response.Succeeded)
            {
                return OnApiResponseAuxiliary(response, context);
            }

            // With no screen history the fetched offer is dropped, yet success is still returned
            // below.
            if (context.GetScreenHistory() != null)
            {
                // The view models are replaced rather than appended, so the screen ends up with a
                // one-element list built from response.Data.
                context.GetScreenHistory().ViewModels = ViewModelBase.ToViewModels<PlanningOfferV1Dto, PlanningRendezVousOfferViewModel>(new List<PlanningOfferV1Dto> { response.Data }, DataSource, context);
            }

            return new WorkflowResponse { Succeeded = true };
        }
    }
}
