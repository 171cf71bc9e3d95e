/*
 * Resets the current screen's transaction state. It builds a frame from the destination,
 * propagates it, refreshes the localization service's cached data and clears every layout zone's
 * view-model cache. Unless KeepFormDataSources is set, it then releases form data sources and runs
 * the workflow's OnResetTransactions command in a separate context. Validation rejects the action
 * when it runs as a background job.
 */
using System;
using System.Collections.Generic;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Forms;
using TorreRix.Engine.ViewModels;
using System.Xml.Serialization;
using System.ComponentModel;

namespace TorreRix.Engine.Actions
{
	[XmlRoot(Namespace = "", IsNullable = false)]
	public sealed class ResetTransactions : ProcessAction, IAuthenticationAction
	{
		/// <summary>
		/// When true, RunCore returns right after clearing the layout-zone caches, so form data
		/// sources stay as they are and OnResetTransactions does not run.
		/// </summary>
		private bool _KeepFormDataSources = false;
		[XmlAttribute(), DefaultValue(false)]
		public bool KeepFormDataSources
		{
			get
			{
				return _KeepFormDataSources;
			}
			set
			{
				_KeepFormDataSources = value;
			}
		}


		internal override IWorkflowResponse Validate(WorkflowContext workflowContext)
		{
			// A background job fails validation here, before the base checks run.
			if (BackgroundJob)
			{
				return new WorkflowResponse { Succeeded = (FlowBoolean)false, UserFriendlyErrorMessage = StreamStateHolder.GetString(-2037959873) };
			}
			return base.Validate(workflowContext);
		}


		internal override IWorkflowResponse RunCore(WorkflowContext workflowContext)
		{
			var frameRequest = FrameInitializer.CreateFrameFromDestination(workflowContext);
			// If the frame cannot be built, its failed response is returned before any screen
			// state is touched.
			if (!frameRequest.Succeeded) return frameRequest;

			workflowContext.PropagateFrame(frameRequest.Data);
			workflowContext.Engine.GetLocalizationService().RefreshCachedData(workflowContext);

			// Each layout zone's cache is cleared whatever KeepFormDataSources holds.
			foreach (IDataSourceSettings layoutCandidate in workflowContext.Screen.LayoutZones)
			{
				layoutCandidate.ViewModelsCache = null;
			}
			if (KeepFormDataSources)
				return new WorkflowResponse { Succeeded = (FlowBoolean)true };

			// Any exception while clearing forms is only logged as a warning, so the command below
			// still runs and the frame response is still returned.
			try
			{
				foreach (var layout in (List<INamed>)workflowContext.Screen.FindLayouts().GetValueList())
				{
					var form = layout as FormBaseAbstract;
					if (form == null) continue;

					// The regular form keeps its data source, but a view-model data source drops
					// its references; every other form has its data source cleared, and layouts
					// that are not forms are skipped.
					if (form.Name == workflowContext.Screen.RegularFormName)
					{
						var vm = form.DataSource as ViewModelBase;
						if (vm != null)
							vm.CleanupReference();
					}
					else
						form.ClearDataSource();
				}
			}
			catch (Exception ex)
			{
				LoggingTools.LogWarn(StreamStateHolder.GetString(-2037957381), ex, workflowContext);
			}

			if (!workflowContext.Engine.Workflow.OnResetTransactions.IsNullOrWhiteSpace())
			{
				string command = workflowContext.Engine.Workflow.OnResetTransactions;
				// The command runs in a fresh context for the current screen id with a label state
				// set to null; its response is ignored, and frameRequest is still returned.
				var localContext = Extension.CreateWorkflowContext(workflowContext.Engine, true, workflowContext.Engine.ScreenController.CurrentScreenId);

				var labelState = new WorkflowStates.LabelState();
				((ViewStateBase)labelState).SetState(null);
				WorkflowStates.ResolveResponse(command, localContext, labelState);
			}

			return frameRequest;
		}
	}
}
