/*
 * Base for actions that change the loaded workflow definition and then write it back to its main
 * file. RunCore refuses to run in multi-session mode unless Unsafe is set, and holds the engine
 * busy flag for the whole update. A compiled workflow is first updated in memory, then its
 * compiled file is deleted and the workflow is reloaded from its path and updated again. Only the
 * reloaded or non-compiled copy is serialized. Saving happens only when the update reports true
 * and the path exists on disk.
 */
using System.Globalization;
using System.IO;
using System.Xml.Serialization;
using TorreRix.Attributes;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Localisation;
using TorreRix.Engine.Tools;

namespace TorreRix.Engine.Actions
{
    public abstract class UpdateWorkflowProcessActionBase : ProcessAction, IAuthenticationAction
    {
        /// <summary>
        /// Allows the update to run even when the platform reports multi-session support.
        /// </summary>
        [XmlAttribute] public bool Unsafe { get; set; }

        /// <summary>
        /// Subclasses apply their change here. Data tells whether anything should be saved. For a
        /// compiled workflow this is called twice, first on the compiled instance and then on the
        /// reloaded one.
        /// </summary>
        protected abstract IWorkflowResponse<bool> UpdateWorkflow(WorkflowContext workflowContext, Workflow workflow);

        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            if (WorkflowEngine.PlatformSpecific.IsMultiSessionAvailable() && !Unsafe)
            {
                return new WorkflowResponse {Succeeded = false, UserFriendlyErrorMessage = string.Format(CultureInfo.InvariantCulture, "{0} is not supported in this mode.", ReflectionExtensions.GetRuntimeType(this).Name)};
            }

            // If another operation holds the engine, the action fails with a localized message.
            // The try block starts only after the flag is acquired, so ReleaseBusy never runs
            // without a matching acquire.
            if (!context.Engine.TryAcquireBusy())
            {
                return new WorkflowResponse {Succeeded = false, UserFriendlyErrorMessage = EmbeddedLocalization.GetTranslation("WorkflowSessionCannotExecute", context)};
            }

            try
            {
                var workflow = context.Engine.Workflow;
                var updateWorkflowSucceeded = true;
                // A blank path or a file that does not exist does not stop the update; it only
                // blocks the save, because the flag is checked after each UpdateWorkflow call.
                if (!workflow.Path.IsNullOrWhiteSpace())
                {
                    var fileExistsResponse = WorkflowEngine.PlatformSpecific.FileExists(workflow.Path, context);
                    if (!fileExistsResponse.Succeeded || !fileExistsResponse.Data)
                    {
                        LoggingTools.LogDebug(string.Format(CultureInfo.InvariantCulture, "Workflow path '{0}' did not exist, destination file will not be overwritten.", workflow.Path), context);
                        updateWorkflowSucceeded = false;
                    }
                }
                else
                {
                    updateWorkflowSucceeded = false;
                }

                if (workflow.IsCompiled)
                {
                    var workflowResponse = UpdateWorkflow(context, workflow);
                    // When the path is unusable, the response from the first update is returned as
                    // is, which can be a success with nothing written.
                    if (!workflowResponse.Succeeded || !workflowResponse.Data || !updateWorkflowSucceeded)
                    {
                        return workflowResponse;
                    }

                    // A failed delete of the compiled file is only logged, and the reload goes
                    // ahead anyway.
                    var deleteResponse = workflow.DeleteCompiledFile(context);
                    if (!deleteResponse.Succeeded)
                    {
                        deleteResponse.LogAsError(context);
                    }

                    // Reloads the definition from the path so the second update and the save below
                    // work on that copy, not on the compiled instance.
                    var workflowResponse2 = Workflow.LoadWorkflowByMode(workflow.Path, false, context);
                    if (!workflowResponse2.Succeeded)
                    {
                        return workflowResponse2;
                    }

                    workflow = workflowResponse2.Data;
                }

                var response = UpdateWorkflow(context, workflow);
                if (!response.Succeeded || !response.Data || !updateWorkflowSucceeded)
                {
                    return response;
                }

                // The main file is overwritten only after every check above has passed. A
                // serialization failure is logged and given a localized message.
                using (var textWriter = LabelClosureHolder.GetWorkflowMainFileStreamWriter(workflow.Path))
                {
                    var saveResponse = Workflow.SerializeToWriter(workflow, textWriter, true);
                    if (!saveResponse.Succeeded)
                    {
                        saveResponse.LogAsError(context);
                        saveResponse.UserFriendlyErrorMessage = string.Format(CultureInfo.InvariantCulture, "{0}. {1}", EmbeddedLocalization.GetTranslation("WorkflowSessionCannotExecuteInvalidWorkflow", context), saveResponse.GetErrorMessage(context));
                        return saveResponse;
                    }
                }

                return new WorkflowResponse {Succeeded = true};
            }
            finally
            {
                // The busy flag is released on every exit path, including early returns and
                // exceptions.
                context.Engine.ReleaseBusy();
            }
        }
    }
}
