using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.ViewModels.DispatchMobile;
using System;
using System.Collections.Generic;

namespace TorreRix.Engine.Actions.DispatchMobile
{
	public abstract class MissionAlertingPopupAbstract : ShowPopup
	{
		/// <summary>
		/// Throws ArgumentNullException on a null view model; the title is localized once here, not
		/// per call.
		/// </summary>
		protected MissionAlertingPopupAbstract(MissionAlertingPopupViewModel viewModel, string action)
		{
			if (viewModel == null)
			{
				throw new ArgumentNullException(nameof(viewModel));
			}

			this.ViewModel = viewModel;
			this.OnClickAction = action;

			this.Title = EmbeddedLocalization.GetTranslation("flow.control.popup.alerting.title",
				viewModel.CreateWorkflowContext());
		}

		/// <summary>
		/// Returns the view model label as the popup body.
		/// </summary>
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
			return this.ViewModel.PopupId;
		}

		/// <summary>
		/// Builds one view model per mission and sets their flags with no data source.
		/// </summary>
		internal static List<MissionAlertingPopupViewModel> CreateViewModels(
			IEnumerable<API.DispatchMobile.Mission> missions, WorkflowContext workflowContext)
		{
			var popupsViewModel = missions.SafeConvertAll(x => new MissionAlertingPopupViewModel(x, workflowContext));
			ViewModels.ViewModelBase.SetViewModelsFlags(workflowContext, popupsViewModel, null);

			return popupsViewModel;
		}

		/// <summary>
		/// Reuses the action given at construction for every click.
		/// </summary>
		public WorkflowStateChangeResult DoMissionClick(int popupId, WorkflowContext workflowContext)
		{
			return this.DoMissionClick(popupId, this.OnClickAction, workflowContext);
		}

		protected internal string OnClickAction { get; private set; }

		protected internal MissionAlertingPopupViewModel ViewModel { get; private set; }
	}
}
