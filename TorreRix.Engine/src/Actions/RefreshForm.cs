/*
 * Runs a form's OnRefresh workflow and then refreshes the form itself. RunCore skips the action
 * when the engine was swapped, when the screen has no form, when the form's name differs from the
 * screen's FormName, or when the form is locked. If a modal form is closing, it falls back to the
 * screen's regular form. Synchronous contexts refresh at once; otherwise the refresh goes through
 * InvokeJustWorkflowWasCompleted. RefreshCurrentForm can turn a reload request into a refresh of
 * the main form, and it marks the form changed on success.
 */
using System.Xml.Serialization;
using TorreRix.Engine.Actions;
using TorreRix.Engine.Controls;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Converters.DocumentAccess;
using TorreRix.Engine.Services;
using Newtonsoft.Json;
using TorreRix.Engine.Control.Abstractions.Layout;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Forms;
using TorreRix.Engine.ViewModels;

namespace TorreRix.Engine.Actions
{
    [XmlRoot("RefreshForm", Namespace = "", IsNullable = false)]
    public sealed class RefreshForm : ProcessAction, IExecutableAction
    {
        #region Pipelines.

        internal override IWorkflowResponse RunCore(WorkflowContext workflowContext)
        {
            // Under environment swapping, a context whose engine is not the current one leaves the
            // form untouched and reports success.
            if (WorkflowWalletManager.AllowEnvironmentSwapping)
            {

                if (!object.ReferenceEquals(workflowContext.Engine, WorkflowManager.CurrentEngine))
                {
                    return new WorkflowResponse()
                    {
                        Succeeded   = true
                    };
                }
            }

            #region Ignore process when there is no screen but use this if there is a screen to refresh.

            var currentScreen = workflowContext.Screen.Form;

            if (currentScreen == null || currentScreen.Name != workflowContext.Screen.FormName || currentScreen.IsLocked)
            {
                return new WorkflowResponse()
                {
                    Succeeded = true
                };
            }

            // A modal form that has started closing is not refreshed; the regular form beneath it
            // is refreshed instead, unless that form is missing or locked.
            if (currentScreen.Modal && currentScreen.ModalCloseStarted)
            {
                currentScreen = workflowContext.Screen.RegularForm;

                if (currentScreen == null || currentScreen.IsLocked)
                {
                    return new WorkflowResponse()
                    {
                        Succeeded = true
                    };
                }
            }

            #endregion


            if (workflowContext.ShouldRunSynchronously)
            {
                return RefreshCurrentForm(currentScreen, workflowContext);
            }

            // If InvokeJustWorkflowWasCompleted defers the callback, initialResponse is still null
            // at the return and a plain success is reported, so the deferred refresh's own result
            // is not seen here.
            IWorkflowResponse initialResponse = null;

            workflowContext.Screen.InvokeJustWorkflowWasCompleted(() =>
            {
                initialResponse = RefreshCurrentForm(currentScreen, workflowContext);
            });

            return initialResponse ?? new WorkflowResponse()
            {
                Succeeded = true,
            };

        }

        private IWorkflowResponse RefreshCurrentForm(FormBaseAbstract currentForm, WorkflowContext workflowContext)
        {
            var response = InternalRefreshForm(currentForm, workflowContext);

            // A reload request from a screen that is not the top screen becomes a refresh of the
            // main form, unless the process was suspended.
            if (response.ReloadCurrentForm && !workflowContext.Screen.IsTopScreen && !response.SuspendProcess)
            {
                response = WorkflowStates.Core_InterpolateExpressionsAndRefreshMainForm(workflowContext);
            }

            // Only a successful response, including one from the main-form refresh, marks the form
            // as changed.
            if (response.Succeeded)
            {
                workflowContext.GetRunOptions().SetFormChanged(true);
            }

            return response;

        }

        private IWorkflowResponse InternalRefreshForm(FormBaseAbstract currentForm, WorkflowContext workflowContext)
        {

            // The action's DataSource is only passed to OnRefresh in synchronous runs; a deferred
            // run passes null.
            object dataSource = workflowContext.ShouldRunSynchronously ? DataSource : null;
            
            if (!StringExtensions.IsNullOrWhiteSpace(currentForm.OnRefresh))
            {
                // OnRefresh is processed, but form refresh will also happen in this function.
                var processRes = WorkflowEngine.Exec(currentForm.OnRefresh, workflowContext, dataSource);

                // If the form will be suspended, we do not allow to refresh the form.
                if (processRes.SuspendProcess || !WorkflowStates.ResolveResponse(processRes))
                {
                    return processRes;
                }
            }

			var parameters = new FlowControl.UpdateAndRefreshParameters(workflowContext);

			// Form must be refreshed only when no suspend process flag is raised.
			return currentForm.InternalUpdateAndRefresh(parameters);
		}
        
        #endregion
    }
}
