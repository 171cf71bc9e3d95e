/*
 * Sets a planning's favorite week: the tag-replaced Id, week number and year go into a
 * set-favorite-week command sent to the DispatchUser API. The response body is never read. Success
 * yields a new plain successful response, and failure goes through the problem handling that logs
 * the first problem's code and shows its message. No view model or iterator is involved.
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
	[XmlRoot("UpdatePlanningFavoriteWeek", Namespace = "", IsNullable = false)]
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
	public sealed class UpdatePlanningFavoriteWeek : ProcessAction, IWaitScreenAction
	{
        /// <summary>
        /// Logs the code of the first API problem and shows its message; a blank response or one
        /// with no parsed items is returned unchanged.
        /// </summary>
        private Core.Interfaces.IWorkflowResponse DisplayRedirectionMessage(Core.Interfaces.IWorkflowResponse rEST, WorkflowContext context)
        {
        	SerializationHelpers.ProblemError error = default;
            // A blank payload leaves nothing to parse, so the failed response is returned with no
            // log and no dialog.
            if (rEST.ApiResponse.IsNullOrWhiteSpace()) return rEST;
    		// Returns inside the loop, so only the first parsed problem reaches the log and the
    		// dialog.
    		foreach (var item in SerializationHelpers.ParseItems(rEST.ApiResponse, context))
    		{
    			error = item;
    
    			// For example a problem with code X is logged as [X], while its message goes to
    			// the dialog.
    			var messageError = "[{0}]".F(error.GetCode());
    			const bool alwaysLog = true;
    			LoggingTools.LogError(messageError, alwaysLog, context);
    
    			return ShowDialog.ShowErrorDialog(context, error.GetMessage());
    		}
            // Reached only when parsing yields no items, which leaves the unsuccessful response
            // for the caller.
            return rEST;
        }

		[XmlAttribute]
		public string Id { get; set; }

		/// <summary>
		/// Tag-replaced and then parsed with ParsingTools, so a workflow value of 12 becomes week
		/// number 12 in the command.
		/// </summary>
		[XmlAttribute]
		public string NumeroSemaineFavorite { get; set; }

		[XmlAttribute]
		public string AnneeSemaineFavorite { get; set; }

		[XmlAttribute]
		[DefaultValue(false)]
		public bool EcranAttente { get; set; }

		internal override Core.Interfaces.IWorkflowResponse RunCore(WorkflowContext context)
		{
			// The given week becomes the planning's favorite week.
			SetFavoriteWeekCommandV1Dto command = new SetFavoriteWeekCommandV1Dto
			{
				PlanningId = WorkflowEngine.ReplaceTagsInternal(context, Id, DataSource),
				WeekNumber = ParsingTools.ParseInt32(WorkflowEngine.ReplaceTagsInternal(context, NumeroSemaineFavorite, DataSource), true, context),
				Year = ParsingTools.ParseInt32(WorkflowEngine.ReplaceTagsInternal(context, AnneeSemaineFavorite, DataSource), true, context)
			};
			// The response data is typed as object and never read; only Succeeded decides what
			// follows.
			WorkflowResponse<object> response = DispatchApiRoutes.Send<object>(RequestApiDestinationEnum.DispatchUser, command, command.GetType(), EcranAttente, context);
			// On success a fresh response with only Succeeded set replaces the API one, so no API
			// data reaches the caller.
			return response.Succeeded ? new WorkflowResponse { Succeeded = true } : DisplayRedirectionMessage(response, context);
		}
	}
}
