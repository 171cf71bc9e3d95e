/*
 * Fetches the planning offers of a customer entity over a UTC period from the DispatchOrderer API
 * and hands them to the workflow as view models. RunCore builds an anonymous filter from IdEntite,
 * DateDebutUtc, DateFinUtc and InclusionDateFin, sends it, and on success passes the list to
 * ViewModelFactories.OnDownloadSucceeded. On failure, DownloadData_Api_Operation reads the first
 * error of the reply. A NOT_FOUND code goes to EntiteIntrouvable, which can run the workflow
 * action named in ActionEntiteIntrouvable before falling back to a dialog. Any other code is
 * logged and shown.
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
using TorreRix.Engine.API.DispatchOrderer.Appointments.PlanningOffers;
using TorreRix.Engine.ViewModels.DispatchOrderer;

namespace TorreRix.Engine.Actions.DispatchOrderer.PlanningOffers
{
    [XmlRoot(Namespace = "", IsNullable = false)]
    public sealed class DownloadCustomerPlanningOffers : ProcessAction, IAttributeBag, IDownloadDataAction, IAttributeValue, IWaitScreenAction
    {
        /// <summary>
        /// Name of a workflow action to run when the API answers NOT_FOUND. When it is blank, the
        /// not-found dialog is shown directly.
        /// </summary>
        [XmlAttribute]
        public string ActionEntiteIntrouvable { get; set; }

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
        /// Date UTC fin de l'offre de transports
        /// </summary>
        public string DateFinUtc { get; set; }

        [XmlAttribute]
        /// <summary>
        /// Date UTC début de l'offre de transports
        /// </summary>
        public string DateDebutUtc { get; set; }

        [XmlAttribute]
        /// <summary>
        /// IdEntite vide pour tous les transports
        /// </summary>
        public string IdEntite { get; set; }

        [XmlAttribute]
        [DefaultValue(false)]
        public bool EcranAttente { get; set; }

        /// <summary>
        /// Sent as EndDateInclusion. The constructor sets Avec to match DefaultValue, because
        /// DefaultValue does not set the property by itself; it only tells XmlSerializer when it
        /// may skip writing it.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(InclusionEnum.Avec)]
        public InclusionEnum InclusionDateFin { get; set; }

        public DownloadCustomerPlanningOffers()
        {
            InclusionDateFin = InclusionEnum.Avec;
        }

        /// <summary>
        /// Handles a failed request. A blank reply returns the failure unchanged. Otherwise only
        /// the first parsed error item decides the result. If no items parse, the original failure
        /// is returned.
        /// </summary>
        private IWorkflowResponse DownloadData_Api_Operation(IWorkflowResponse wfResponse, WorkflowContext context)
        {
            if (((string)wfResponse.ApiResponse).IsNullOrWhiteSpace())
            {
                return wfResponse;
            }

            foreach (var err in SerializationHelpers.ParseItems(wfResponse.ApiResponse, context))
            {
                switch (err.GetCode())
                {
                    // nameof yields the text "NOT_FOUND", so the error code must match that exact
                    // spelling to reach EntiteIntrouvable.
                    case nameof(StatusCode.NOT_FOUND):
                    {
                        return EntiteIntrouvable(context);

                    }
                    default:
                    {
                        LoggingTools.LogError(string.Format(CultureInfo.InvariantCulture, "Erreur shadow: {0}", err.GetCode()), true, context);
                        return ShowDialog.ShowErrorDialog(context, err.GetMessage());
                    }
                }
            }

            return wfResponse;
        }

        /// <summary>
        /// Runs ActionEntiteIntrouvable when it is set, and returns that action's response only if
        /// ReturnThisResponseToCaller is true. In every other case, including a blank action name,
        /// the translated not-found message is shown in an error dialog.
        /// </summary>
        private IWorkflowResponse EntiteIntrouvable(WorkflowContext context)
        {
            if (!ActionEntiteIntrouvable.IsNullOrWhiteSpace())
            {
                var wfResponse = WorkflowEngine.Exec(ActionEntiteIntrouvable, context, DataSource);
                if (wfResponse.ReturnThisResponseToCaller)
                {
                    return wfResponse;
                }
            }
            return ShowDialog.ShowErrorDialog(
                                                context,
                                                EmbeddedLocalization.GetTranslation("Entité protheus introuvable", context)
                                                );
        }

        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            // The offers open to the customer (IdEntite) in the period, tags replaced, go to the iterator.
            var filter = new
            {
                EntityId = WorkflowEngine.ReplaceTagsInternal(context, this.IdEntite, this.DataSource),
                StartUtcDateTime = WorkflowEngine.ReplaceTagsInternal(context, this.DateDebutUtc, this.DataSource).ToDateTime(context),
                EndUtcDateTime = WorkflowEngine.ReplaceTagsInternal(context, this.DateFinUtc, this.DataSource).ToDateTime(context),
                EndDateInclusion = this.InclusionDateFin
            };
            // The dates are converted by ToDateTime after tag replacement, while EntityId is sent
            // as text.
            WorkflowResponse<List<PlanningOfferV1Dto>> response = DispatchApiRoutes.Send<List<PlanningOfferV1Dto>>(RequestApiDestinationEnum.DispatchOrderer, filter, typeof(PlanningOfferV1Dto), this.EcranAttente, context);
            if (!response.Succeeded)
            {
                return this.DownloadData_Api_Operation(response, context);
            }

            // On success the list goes to ViewModelFactories.OnDownloadSucceeded with
            // PlanningRendezVousOfferViewModel as the target type, and its response ends the
            // action.
            return ViewModelFactories.OnDownloadSucceeded<PlanningOfferV1Dto, PlanningRendezVousOfferViewModel>(this, response.Data, context);
        }
    }
}
