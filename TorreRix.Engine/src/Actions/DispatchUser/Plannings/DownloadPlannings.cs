namespace TorreRix.Engine.Actions.DispatchUser.Plannings
{
	using WorkflowEngine = TorreRix.Engine.WorkflowEngine;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System.Diagnostics.CodeAnalysis;
	using System.Xml.Serialization;
	using TorreRix.Engine.Core;
	using TorreRix.Engine.Core.Interfaces;
	using TorreRix.Engine.Core.Json;
	using TorreRix.Engine.Actions;
	using TorreRix.Engine.AttributesExtensions;
	using TorreRix.Engine.Enumerations;
	using TorreRix.Engine.Helpers;
	using TorreRix.Engine.Interfaces.Actions;
	using static TorreRix.Engine.Localization;
	using TorreRix.Engine.Tools;
	using TorreRix.Hub.Api.Main.V1.Planning;
	using TorreRix.Engine.Core.ExtensionMethods;
	using TorreRix.Engine.API.Geographic;
	using TorreRix.Engine.API.DispatchHub.Plannings;
	using TorreRix.Engine.Tools.Data;
	using TorreRix.Engine.API.DispatchHub.Emails;
	using TorreRix.Engine.API.DispatchHub.Plannings.PlanningTracking;
	using ExtraMessageBox = TorreRix.Engine.Localization.ExtraMessageBox;
	using TorreRix.Engine.AttributesExtensions.XmlPropertiesAttributes;
	using TorreRix.Core.ApiClients.Exceptions;
	using TorreRix.Engine.API.DispatchUser.Appointments.Plannings;
	using TorreRix.Core.ApiClients;
	using TorreRix.Engine.API.DispatchUser.Appointments.PlanningOffers;
	using System.Collections.Generic;
	using TorreRix.Engine.ViewModels.DispatchUser;

	/// <hidden />
	[XmlRoot("DownloadPlannings", Namespace = "", IsNullable = false)]
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
	public sealed class DownloadPlannings : ProcessAction, IAttributeBag, IDownloadDataAction, IAttributeValue, IWaitScreenAction
	{
        /// <summary>
        /// Turns an API error payload into a logged error and an error dialog; a blank payload or
        /// one with no parsed items hands the response back unchanged.
        /// </summary>
        private Core.Interfaces.IWorkflowResponse DisplayRedirectionMessage(Core.Interfaces.IWorkflowResponse rEST, WorkflowContext context)
        {
        	SerializationHelpers.ProblemError error = default;
            if (rEST.ApiResponse.IsNullOrWhiteSpace()) return rEST;
    		// Only the first parsed problem is handled, since the loop body always returns; any
    		// later items are never logged or shown.
    		foreach (var item in SerializationHelpers.ParseItems(rEST.ApiResponse, context))
    		{
    			error = item;
    
    			// Only the error code goes to the log, in brackets; the message text goes to the
    			// dialog instead.
    			var messageError = "[{0}]".F(error.GetCode());
    			const bool alwaysLog = true;
    			LoggingTools.LogError(messageError, alwaysLog, context);
    
    			return ShowDialog.ShowErrorDialog(context, error.GetMessage());
    		}
            return rEST;
        }

#if OTHER_VERSION // uncalled; PaginationState.GetFieldsChanged/TriLibellePlanning, ColumnSortApplier, EntityMappings exist nowhere
        /// <summary>
        /// Runs the extra sort handling for the planning label only when the pagination state
        /// exists and reports no changed fields.
        /// </summary>
        private void AdditionalActionsOnTriLibellePlanning(PaginationState action, WorkflowContext context)
        {
            if (action == null || !action.GetFieldsChanged().IsCollectionNullOrEmpty()) return;

            ColumnSortApplier.AdditionalActionsOnField(action,
                ElementMetierEnum.TriLibellePlanning, nameof(action.TriLibellePlanning), context);
        }

        /// <summary>
        /// Appends the filter suffix to the planning types, for example types "A" with suffix "_X"
        /// become "A_X"; nothing changes when either value is blank.
        /// </summary>
        private void FormatFilterTypePlanning (EntityMappings.RequiredReferencedItem filter)
        {
            if(SuffixeFiltrage.IsNullOrWhiteSpace()) return;
            // Without this check a blank type list would turn into the bare suffix and filter on
            // it alone.
            if(filter.TypesPlanning.IsNullOrWhiteSpace()) return;

            filter.TypesPlanning += SuffixeFiltrage;
        }
#endif

		/// <summary>
		/// Kept as a string so the workflow can supply a value or expression instead of a fixed
		/// number.
		/// </summary>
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

		/// <summary>
		/// When true, downloaded results are added to the iterator instead of replacing what it
		/// holds.
		/// </summary>
		[DefaultValue(false)]
		[XmlAttribute]
		public bool AppendResultsOnIterator { get; set; }

		[XmlAttribute]
		public string OnDownloadSucceeded { get; set; }

		[XmlAttribute]
		public string OnNoResult { get; set; }

		[XmlAttribute]
		public string IdsEntites { get; set; }

		[XmlAttribute]
		public string FiltreLibellePlanning { get; set; }

		[XmlAttribute]
		public string SuffixeFiltrage { get; set; }

		[XmlAttribute]
		public string Actif { get; set; }

		[XmlAttribute]
		[DefaultValue(false)]
		public bool EcranAttente { get; set; }

        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            // The plannings of the entities (ids separated by ¤), filtered by label and active state (tags
            // replaced), a page at a time, go to the iterator.
            var filter = new
            {
                EntityIds = WorkflowEngine.ReplaceTagsInternal(context, IdsEntites, DataSource).SplitStrings('¤', true, true),
                Label = WorkflowEngine.ReplaceTagsInternal(context, FiltreLibellePlanning, DataSource),
                IsActive = WorkflowEngine.ReplaceTagsInternal(context, Actif, DataSource).IsNullOrWhiteSpace() ? (bool?)null : (bool)FlowBoolean.FromString(WorkflowEngine.ReplaceTagsInternal(context, Actif, DataSource)),
                PageIndex = WorkflowEngine.ReplaceTagsInternal(context, PageIndex, DataSource).ToNullableInt32(context),
                MaxResultsPerPage = WorkflowEngine.ReplaceTagsInternal(context, MaxResultsPerPage, DataSource).ToNullableInt32(context),
                Sort = Sort,
                FieldsWithDescendingSort = FieldsWithDescendingSort
            };
            WorkflowResponse<List<PlanningV1Dto>> response = DispatchApiRoutes.Send<List<PlanningV1Dto>>(RequestApiDestinationEnum.DispatchUser, filter, typeof(PlanningV1Dto), EcranAttente, context);
            if (!response.Succeeded)
            {
                return DisplayRedirectionMessage(response, context);
            }

            return ViewModelFactories.OnDownloadSucceeded<PlanningV1Dto, PlanningRendezVousViewModel>(this, response.Data, context);
        }
    }
}
