/*
 * Clears a planning's favorite week by sending a set-favorite-week command that carries only the
 * tag-replaced Id to the DispatchUser API with the delete verb. On success the returned planning
 * is wrapped in a one-item list, or an empty list when no data came back, and handed with this
 * action to ViewModelFactories.OnViewModelsDownloaded. On failure the problem payload is parsed,
 * and the first problem's code is logged and its message shown in an error dialog.
 */
namespace TorreRix.Engine.Actions.DispatchUser.Plannings.FavoriteWeek
{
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
	using TorreRix.Engine.API.DispatchUser;
	using TorreRix.Engine.Tools.Data;
	using System.Collections.Generic;
	using TorreRix.Engine.API.DispatchUser.Appointments.Plannings;
	using TorreRix.Engine.ViewModels;
	using ExtraMessageBox = TorreRix.Engine.Localization.ExtraMessageBox;

	/// <hidden />
	[XmlRoot("DeletePlanningFavoriteWeek", Namespace = "", IsNullable = false)]
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
	public sealed class DeletePlanningFavoriteWeek : ProcessAction, IDownloadDataAction
	{
        /// <summary>
        /// Logs the code of the first API problem and shows its message; a blank response or one
        /// with no parsed items is returned as is.
        /// </summary>
        private Core.Interfaces.IWorkflowResponse DisplayRedirectionMessage(Core.Interfaces.IWorkflowResponse rEST, WorkflowContext context)
        {
        	SerializationHelpers.ProblemError error = default;
            // With nothing to parse, the failed response goes back to the caller with no log entry
            // and no dialog.
            if (rEST.ApiResponse.IsNullOrWhiteSpace()) return rEST;
    		// The body returns on its first pass, so at most one problem is reported per response.
    		foreach (var item in SerializationHelpers.ParseItems(rEST.ApiResponse, context))
    		{
    			error = item;
    
    			// A problem whose code is X is logged as the single text [X].
    			var messageError = "[{0}]".F(error.GetCode());
    			const bool alwaysLog = true;
    			LoggingTools.LogError(messageError, alwaysLog, context);
    
    			return ShowDialog.ShowErrorDialog(context, error.GetMessage());
    		}
            // Only reached when the payload parsed to zero items; the caller still gets the
            // unsuccessful response.
            return rEST;
        }

		/// <summary>
		/// Tag-replaced in RunCore, so it may hold a workflow expression rather than a literal
		/// planning id.
		/// </summary>
		[XmlAttribute]
		public string Id { get; set; }

		[DefaultValue(false)]
		[XmlAttribute]
		public bool EcranAttente { get; set; }

		[XmlAttribute]
		public string OnDownloadSucceeded { get; set; }

		[XmlAttribute]
		public string OnNoResult { get; set; }

		[XmlAttribute]
		[DefaultValue(false)]
		public bool AppendResultsOnIterator { get; set; }

		internal override Core.Interfaces.IWorkflowResponse RunCore(WorkflowContext context)
		{
			// The planning's favorite week is cleared; the planning as it is then goes to the iterator.
			SetFavoriteWeekCommandV1Dto command = new SetFavoriteWeekCommandV1Dto { PlanningId = WorkflowEngine.ReplaceTagsInternal(context, Id, DataSource) };
			// The verb argument is what makes this call a delete; only PlanningId is set on the
			// command, with no week number or year.
			WorkflowResponse<PlanningV1Dto> response = DispatchApiRoutes.Send<PlanningV1Dto>(RequestApiDestinationEnum.DispatchUser, command, command.GetType(), EcranAttente, context, HttpRequestParameter.DeleteHttpVerb);
			if (!response.Succeeded)
			{
				return DisplayRedirectionMessage(response, context);
			}

			// A null Data yields an empty list rather than a list holding one null, so the factory
			// sees zero items.
			List<SimpleValueViewModel> plannings = response.Data == null ? new List<SimpleValueViewModel>() : new List<SimpleValueViewModel> { new SimpleValueViewModel(response.Data, context) };
			return ViewModelFactories.OnViewModelsDownloaded(this, plannings, context);
		}
	}
}
