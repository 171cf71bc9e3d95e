/*
 * Checks for a workflow update and installs it as one engine action. CheckAndApplyUpdate first
 * runs a chain of guards: the store must be enabled, updates must not be disabled in the options,
 * and the engine must not be busy. It then refreshes the options through
 * CheckForRemoteOptions.ApplyRemoteOptions and downloads the update through StoreCaches. If an
 * update is required, it writes the workflow data, the binary files and the current version while
 * holding the engine's busy flag. Optional named flows run before and after the install, the
 * running workflow can then be reloaded, and RunCore delegates to CheckAndApplyUpdate.
 */
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Interfaces.Actions;
using Newtonsoft.Json;
using System.ComponentModel;
using System.Globalization;
using System.Xml.Serialization;
using TorreRix.Engine.API.DispatchStore.Workflows;

namespace TorreRix.Engine.Actions.DispatchStore
{
	[XmlRoot("CheckForWorkflowUpdate", Namespace = "", IsNullable = false)]
	public sealed class CheckForWorkflowUpdate : ProcessAction, IAuthenticationAction
	{
        /// <summary>
        /// When true, the downloaded workflow contents are reloaded through Workflow.LoadOrRestart
        /// after the busy flag has been released.
        /// </summary>
        [DefaultValue(false)]
        [XmlAttribute] 
        public bool RestartWorkflow { get; set; }

        /// <summary>
        /// Flux à lancer dès qu'une mise à jour est disponible.
        /// </summary>
        [XmlAttribute] 
        public string OnWorkflowUpdateAvailable { get; set; }

        /// <summary>
        /// Flux à lancer dès qu'une mise à jour a été réalisé, avant le retour ou le redémarrage du système.
        /// </summary>
        [XmlAttribute] 
        public string OnWorkflowUpdated { get; set; }

        /// <summary>
        /// Data is false on every path that sets it. Failures come back with Succeeded false,
        /// wrapped from the response that failed.
        /// </summary>
        internal IWorkflowResponse<bool> CheckAndApplyUpdate(WorkflowContext context)
		{
            // Le projet n'a pas de Magasin Workflow, on ne vérifie pas de mise à jour.
            if (!context.Engine.DrarenoStoreEnabled)
            {
                LoggingTools.LogInfo(StreamStateHolder.GetString(-2037948474), context);

                return new WorkflowResponse<bool> { Succeeded = true, Data = false };
            }
            
            // L'utilisateur a désactivé dans les configurations la recherche de mise à jour
            if (context.Engine.Options.ApplicationStore.DesactiverMiseAJourDesFlux)
            {
                LoggingTools.LogInfo(StreamStateHolder.GetString(-2037948490), context);

                return new WorkflowResponse<bool> { Succeeded = true, Data = false };
            }

            // A busy engine is a failure with a translated user message, unlike the two skips
            // above, which count as success.
            if (context.Engine.IsBusy())
            {
                LoggingTools.LogWarn(StreamStateHolder.GetString(-2037948663), context);
                return new WorkflowResponse<bool>
                {
                    Succeeded = false,
                    UserFriendlyErrorMessage = EmbeddedLocalization.GetTranslation(StreamStateHolder.GetString(-2037948776), context)
                };
            }
			
			// The options are refreshed before anything is downloaded.
			IWorkflowResponse wsResponse = CheckForRemoteOptions.ApplyRemoteOptions(context);
			if (!wsResponse.Succeeded)
			{
				return new WorkflowResponse<bool>(wsResponse);
			}

            // Téléchargement temporaire
            var downloadWorkflowResponse = StoreCaches.DownloadWorkflowUpdate(context);
            // A null payload is treated like a failed download and ends the check.
            if (!downloadWorkflowResponse.Succeeded || downloadWorkflowResponse.Data == null)
            {
                return new WorkflowResponse<bool>((IWorkflowResponseData)downloadWorkflowResponse);
            }
			
			// Il existe une nouvelle mise à jour
			if (downloadWorkflowResponse.Data.GetRequired() && downloadWorkflowResponse.Data.WorkflowVersion > 0)
			{
                if (!OnWorkflowUpdateAvailable.IsNullOrWhiteSpace())
				{
					// A failure, suspension or user cancel from the pre-install flow aborts before
					// anything is written.
					IWorkflowResponse downloadResponse = WorkflowEngine.Exec(OnWorkflowUpdateAvailable, context, DataSource);
					if (!downloadResponse.Succeeded || downloadResponse.SuspendProcess || downloadResponse.CanceledByUser)
					{
						return new WorkflowResponse<bool>(downloadResponse);
					}
				}
				
				// The busy flag is taken only after the pre-install flow has run. If another
				// holder took it after the IsBusy check, the result is a success with no install.
				if (!context.Engine.TryAcquireBusy())
				{
                    LoggingTools.LogWarn(StreamStateHolder.GetString(-2037948663), context);
                    return new WorkflowResponse<bool> { Succeeded = true, Data = false };
				}

                try
                {
                    // Physiquement remplacer les données
                    LoggingTools.LogInfo(string.Format(CultureInfo.InvariantCulture, StreamStateHolder.GetString(-2037950263), downloadWorkflowResponse.Data.WorkflowName, downloadWorkflowResponse.Data.WorkflowVersion), context);
                    // The writes go in order: workflow data, then binaries, then the recorded
                    // version. The version is set only after both writes, and a binary failure
                    // returns before it.
                    StoreCaches.WritesWorkflowUpdate(downloadWorkflowResponse, context);

                    // Physiquement remplacer les Assemblies
                    var binResponse = StoreCaches.WritesBinaryFiles(downloadWorkflowResponse.Data, context);
                    if (!binResponse.Succeeded) return new WorkflowResponse<bool>(binResponse);

                    StoreCaches.SetCurrentVersion(downloadWorkflowResponse.Data.WorkflowName, downloadWorkflowResponse.Data.WorkflowVersion);

                    if (!OnWorkflowUpdated.IsNullOrWhiteSpace())
					{
						// The post-install flow runs while the busy flag is still held. If it
						// fails, is suspended or is cancelled, that response is returned and the
						// restart is skipped, but the finally block still releases the flag.
						IWorkflowResponse downloadResponse = WorkflowEngine.Exec(OnWorkflowUpdated, context, DataSource);
						if (!downloadResponse.Succeeded || downloadResponse.SuspendProcess || downloadResponse.CanceledByUser)
						{
							return new WorkflowResponse<bool>(downloadResponse);
						}
					}
                }
                finally
                {
                    // The finally block runs on every exit from the try, including the early
                    // returns and exceptions.
                    context.Engine.ReleaseBusy();
                }

                // Redémarrer le flux
                if (RestartWorkflow)
                {
                    // The path passed is null when no workflow is loaded.
                    Workflow.LoadOrRestart(downloadWorkflowResponse.Data.WorkflowContents, context.Engine.Workflow?.Path, true, context);
                }


                return new WorkflowResponse<bool> { Succeeded = true, Data = false };
            }
			
			return new WorkflowResponse<bool> { Succeeded = true, Data = false };
		}

        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            return CheckAndApplyUpdate(context);
        }
    }
}
