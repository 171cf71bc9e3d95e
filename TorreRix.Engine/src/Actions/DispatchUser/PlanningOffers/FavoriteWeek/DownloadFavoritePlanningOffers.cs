/*
 * Fetches the favorite week of one planning through the dispatch API and passes that week's
 * planning offers to the shared download-success factory. The request carries only the
 * tag-replaced IdPlanning. Failures go to OnApiResponseAuxiliary, which logs the first parsed API
 * error and shows it in a dialog.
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
namespace TorreRix.Engine.Actions.DispatchUser.PlanningOffers.FavoriteWeek
{
    [XmlRoot("DownloadFavoritePlanningOffers", Namespace = "", IsNullable = false)]
    public sealed class DownloadFavoritePlanningOffers : ProcessAction, IDownloadDataAction, IWaitScreenAction
    {
        [XmlAttribute]
        [DefaultValue(false)]
        public bool AppendResultsOnIterator { get; set; }
        [XmlAttribute]
        public string OnDownloadSucceeded { get; set; }
        [XmlAttribute]
        public string OnNoResult { get; set; }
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
            // The loop returns on its first item, so any later errors are neither logged nor
            // shown.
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
            // The offers of the planning's favorite week go to the iterator.
            SetFavoriteWeekCommandV1Dto favorite = new SetFavoriteWeekCommandV1Dto { PlanningId = WorkflowEngine.ReplaceTagsInternal(context, IdPlanning, DataSource) };
            // The type argument is typeof(WeekV1Dto), the expected reply type, where the sibling
            // actions pass the type of their request object.
            WorkflowResponse<WeekV1Dto> response = DispatchApiRoutes.Send<WeekV1Dto>(RequestApiDestinationEnum.DispatchUser, favorite, typeof(WeekV1Dto), EcranAttente, context);
            if (!response.Succeeded)
            {
                return OnApiResponseAuxiliary(response, context);
            }

            // A succeeded response with null Data gives the factory a null list instead of
            // throwing here; the factory also receives this action, including its
            // AppendResultsOnIterator, OnDownloadSucceeded and OnNoResult settings.
            return ViewModelFactories.OnDownloadSucceeded<PlanningOfferV1Dto, PlanningRendezVousOfferViewModel>(this, response.Data?.PlanningOffers, context);
        }
    }
}
