/*
 * Applies a planning's favorite week to a chosen week through the dispatch API and hands the
 * resulting week to the workflow's download handling. RunCore builds the command from tag-replaced
 * attributes and sends it; on failure the response goes to DisplayRedirectionMessage, which acts
 * on the first parsed problem. A conflict with missions already offered is routed to
 * HandleConflictWithOffersInProgress, which may run a configured workflow action before falling
 * back to a translated error dialog, while any other problem is logged by code and shown by
 * message.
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
	using TorreRix.Engine.API.DispatchUser.Appointments.PlanningOffers;
	using TorreRix.Engine.Tools.Data;
	using TorreRix.Engine.API.DispatchUser;
	using ExtraMessageBox = TorreRix.Engine.Localization.ExtraMessageBox;
	using TorreRix.Core.ApiClients;
	using System.Collections.Generic;
	using TorreRix.Engine.API.DispatchUser.Appointments.Plannings;
	using TorreRix.Engine.ViewModels;

	/// <hidden />
	[XmlRoot("ApplyPlanningFavoriteWeek", Namespace = "", IsNullable = false)]
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
	public sealed class ApplyPlanningFavoriteWeek : ProcessAction, IDownloadDataAction, IWaitScreenAction
	{
        private Core.Interfaces.IWorkflowResponse DisplayRedirectionMessage(Core.Interfaces.IWorkflowResponse rEST, WorkflowContext context)
        {
        	SerializationHelpers.ProblemError error = default;
            // A blank payload gives nothing to parse, so the failed response is handed back
            // unchanged.
            if (rEST.ApiResponse.IsNullOrWhiteSpace()) return rEST;
	        // Both branches of the loop body return, so only the first parsed problem is acted on;
	        // when parsing yields no items the loop is skipped and the original response is
	        // returned at the end.
	        foreach (var item in SerializationHelpers.ParseItems(rEST.ApiResponse, context))
	        {
	            error = item;
	            if (error.GetCode() == "SHOW_CONFLICT_WITH_MISSIONS_ALREADY_OFFERED")
	            {
	                //L'utilisateur a des offres déjà attribuées qui positionnent sur les activités de la Favorite
	                //ex: opérationel chnic en zone 20 pour les jours 20/01/2021 et 21/01/2021 à 10h00,
	                // et il reçoit une favorite positionnant sur un opé chnic mais sur la zone 15 et cela pour la date 20/01/2021 à 8h00
	                return HandleConflictWithOffersInProgress(context);
	            }

	            // Only the code goes to the log, wrapped in brackets, for example "[SOME_CODE]";
	            // the message text is kept for the dialog.
	            var messageError = "[{0}]".F(error.GetCode());
	            const bool alwaysLog = true;
	            LoggingTools.LogError(messageError, alwaysLog, context);
	            return ShowDialog.ShowErrorDialog(context, error.GetMessage());
	        }

            return rEST;
        }

        private Core.Interfaces.IWorkflowResponse HandleConflictWithOffersInProgress(WorkflowContext context)
        {
            // With no configured action the conflict goes straight to the translated dialog.
            if (!ActionConflitAvecOffresEnCours.IsNullOrWhiteSpace())
            {
                var response = WorkflowEngine.Exec(ActionConflitAvecOffresEnCours, context, DataSource);
                // The action's response replaces the dialog only when it asks to be returned to
                // the caller; otherwise the conflict dialog is still shown after the action has
                // run.
                if (response.ReturnThisResponseToCaller) return response;
            }

            return ShowDialog.ShowErrorDialog(context, EmbeddedLocalization.GetTranslation("ApplyPlanningFavoriteWeek.Conflicts", context));
        }

		[XmlAttribute]
		public string ActionConflitAvecOffresEnCours { get; set; }

		[XmlAttribute]
		public string Id { get; set; }

		[XmlAttribute]
		public string NumeroSemaine { get; set; }

		[XmlAttribute]
		public string AnneeSemaine { get; set; }

		[DefaultValue(false)]
		[XmlAttribute]
		public bool EcranAttente { get; set; }

		[XmlAttribute]
		[DefaultValue(false)]
		public bool AppendResultsOnIterator { get; set; }

		[XmlAttribute]
		public string OnDownloadSucceeded { get; set; }

		[XmlAttribute]
		public string OnNoResult { get; set; }

		internal override Core.Interfaces.IWorkflowResponse RunCore(WorkflowContext context)
		{
			// The planning's favorite week is copied onto the given week; the resulting week goes to the iterator.
			ApplyFavoriteWeekCommandV1Dto command = new ApplyFavoriteWeekCommandV1Dto
			{
				PlanningId = WorkflowEngine.ReplaceTagsInternal(context, Id, DataSource),
				WeekNumber = ParsingTools.ParseInt32(WorkflowEngine.ReplaceTagsInternal(context, NumeroSemaine, DataSource), true, context),
				Year = ParsingTools.ParseInt32(WorkflowEngine.ReplaceTagsInternal(context, AnneeSemaine, DataSource), true, context)
			};
			WorkflowResponse<WeekV1Dto> response = DispatchApiRoutes.Send<WeekV1Dto>(RequestApiDestinationEnum.DispatchUser, command, command.GetType(), EcranAttente, context);
			if (!response.Succeeded)
			{
				return DisplayRedirectionMessage(response, context);
			}

			// A missing week becomes an empty list, so the download handling receives zero results
			// instead of null; a returned week becomes a one-item list.
			List<SimpleValueViewModel> weeks = response.Data == null ? new List<SimpleValueViewModel>() : new List<SimpleValueViewModel> { new SimpleValueViewModel(response.Data, context) };
			return ViewModelFactories.OnViewModelsDownloaded(this, weeks, context);
		}
	}
}
