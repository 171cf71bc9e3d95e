/*
 * Builds the popup shown for an alerting mission: its body is the view model's Label, and its
 * title is localized once, at construction. Each instance registers itself in the static Popups
 * map under its view model's PopupId, replacing any earlier popup with that id. A later click
 * carrying only the id can then find the view model and run the click action on it.
 */
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.ViewModels.DispatchMobile;
using System;
using System.Collections.Generic;
using TorreRix.Engine.Core.ExtensionMethods;

namespace TorreRix.Engine.Actions.DispatchMobile
{
	public abstract class MissionAlertingPopupAbstract : ShowPopup
	{
		protected MissionAlertingPopupAbstract(MissionAlertingPopupViewModel viewModel, string action)
		{
			if (viewModel == null)
			{
				throw new ArgumentNullException(nameof(viewModel));
			}

			this.ViewModel = viewModel;
			this.OnClickAction = action;
			// Every read and write of Popups takes this lock.
			lock (Popups) Popups[viewModel.PopupId] = this;

			this.Title = EmbeddedLocalization.GetTranslation("flow.control.popup.alerting.title",
				viewModel.CreateWorkflowContext());
		}

		public override string GetContents(WorkflowContext workflowContext)
		{
			if (this.ViewModel == null)
			{
				throw new InvalidOperationException("Impossibile generare plugin popup: nessun dato.");
			}

			return this.ViewModel.Label;
		}

		public override string GetAction(WorkflowContext workflowContext)
		{
			return this.OnClickAction;
		}

		public override string GetTitle(WorkflowContext workflowContext)
		{
			return this.Title;
		}

		public override int? GetId()
		{
			// This same id is the key under which the popup sits in Popups.
			return this.ViewModel.PopupId;
		}

		internal static List<MissionAlertingPopupViewModel> CreateViewModels(
			IEnumerable<API.DispatchMobile.Mission> missions, WorkflowContext workflowContext)
		{
			var popupsViewModel = missions.SafeConvertAll(x => new MissionAlertingPopupViewModel(x, workflowContext));
			// Flags are set with no data source, unlike the merge action, which passes its own.
			ViewModels.ViewModelBase.SetViewModelsFlags(workflowContext, popupsViewModel, null);

			return popupsViewModel;
		}

		public WorkflowStateChangeResult DoMissionClick(int popupId, WorkflowContext workflowContext)
		{
			// Runs this popup's action on the view model registered under popupId, which need not
			// be this popup's own view model.
			return DoMissionClick(popupId, this.OnClickAction, workflowContext);
		}

		protected internal string OnClickAction { get; private set; }

		protected internal MissionAlertingPopupViewModel ViewModel { get; private set; }

		/// <summary>
		/// The popups built for display, by PopupId: a tap on a notification (MainActivity) carries only the id.
		/// </summary>
		private static readonly Dictionary<int, MissionAlertingPopupAbstract> Popups = new Dictionary<int, MissionAlertingPopupAbstract>();

		/// <summary>
		/// A click on the popup runs action on the alerted transport's view model, then reports what the
		/// run changed on the screen.
		/// </summary>
		public static WorkflowStateChangeResult DoMissionClick(int popupId, string action, WorkflowContext workflowContext)
		{
			MissionAlertingPopupAbstract popup;
			lock (Popups) Popups.TryGetValue(popupId, out popup);
			// An unknown id or a blank action skips the run, but a state-change result for the
			// context is still returned.
			if (popup != null && !action.IsNullOrWhiteSpace())
			{
				WorkflowEngine.Exec(action, workflowContext, popup.ViewModel);
			}

			return new WorkflowStateChangeResult(workflowContext);
		}
	}
}
