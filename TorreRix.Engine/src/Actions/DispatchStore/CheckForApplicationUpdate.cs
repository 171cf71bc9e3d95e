/*
 * Checks whether a mandatory application update is available and, when automatic download is on,
 * starts it through the platform layer. CheckAndApplyUpdate returns a bool response. It is true
 * only when this action started the download, false when there is nothing to do, and a failed
 * response carrying the cause otherwise. The checks run in this order: store mode, SharedState
 * availability, fetching the update, the mandatory flag and build number, the optional
 * OnApplicationUpdateAvailable action, and then the automatic-download setting.
 * SharedState.Dispose runs only once the download step is reached.
 */
using System.IO;
using System.Xml.Serialization;
using Newtonsoft.Json;
using TorreRix.Engine.Actions;
using static TorreRix.Engine.Core.Static;
using static TorreRix.Engine.Core.ExtensionMethods.StringExtensions;
using CoreStringExtensions = TorreRix.Engine.Core.ExtensionMethods.StringExtensions;
using TorreRix.Engine.Controllers.API.DispatchStore;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using System.Globalization;
using TorreRix.Engine.Controllers.API;
using TorreRix.Engine.Extensions;
using IoPath = System.IO.Path;
using IoFile = System.IO.File;
using TorreRix.Engine.Interfaces.Actions;
using TorreRix.Engine.Core.Events;

namespace TorreRix.Engine.Actions.DispatchStore
{
    [XmlRoot(Namespace = "", IsNullable = false)]
    public sealed class CheckForApplicationUpdate : ProcessAction, IAuthenticationAction
    {
        [XmlAttribute]
        /// <summary>
        /// Nom de l'action à démarrer lorsqu'une mise à jour est disponible
        /// </summary>
        public string OnApplicationUpdateAvailable { get; set; }

        // Retourne vrai si telecharger l'application proviens de l'action
        internal IWorkflowResponse<bool> CheckAndApplyUpdate(WorkflowContext context)
        {
            // Outside store mode the check ends with a warning and a successful response whose
            // Data is false.
            if (!(bool)context.Engine.DrarenoStoreEnabled)
            {
                LoggingTools.LogWarn(@"L'application n'est pas en mode DrarenoStore. Désactivation du tchéquage automatique de mise à jour de l'application.", context);
                return new WorkflowResponse<bool>
                {
                    Succeeded = true,
                    Data = false,
                };
            }

            // A disabled SharedState is reported as a failure with a translated message, not as a
            // quiet false.
            if (SharedState.Disabled())
            {
                return new WorkflowResponse<bool>
                {
                    Succeeded = false,
                    UserFriendlyErrorMessage = EmbeddedLocalization.GetTranslation("Erreur dans l'initialisation de dès utilitaires", context)
                };
            }

            if (context.Engine.Options.Diagnostic.Debug)
            {
                LoggingTools.LogDebug(string.Format(CultureInfo.InvariantCulture, @"Niveau de filtrage des mises à jour d'application : {0}", context.Engine.Options.ApplicationStore.ModeMAJ), context);
            }

            // A failed or empty fetch is wrapped, unchanged, into the bool response.
            var au = SharedState.GetApplicationUpdate(context);
            if (!(bool)au.Succeeded || au.Data == null)
            {
                return new WorkflowResponse<bool>(au);
            }

            // Only a mandatory update with a build number above zero goes further. For example, a
            // mandatory update with build 0, or an optional one with build 12, returns success
            // with false.
            if (!au.Data.GetMandatory() || au.Data.GetBuildNumber() <= 0)
            {
                return new WorkflowResponse<bool>
                {
                    Succeeded = true,
                    Data = false
                };
            }

            // The optional action can stop the update. If it fails, suspends the process or is
            // cancelled by the user, its response is wrapped and returned, and nothing is
            // downloaded.
            if (!OnApplicationUpdateAvailable.IsNullOrWhiteSpace())
            {
                var wfResp = WorkflowEngine.Exec(OnApplicationUpdateAvailable, context, DataSource);
                if (!wfResp.Succeeded || wfResp.SuspendProcess || wfResp.CanceledByUser)
                {
                    return new WorkflowResponse<bool>(wfResp);
                }
            }

            // This check comes after OnApplicationUpdateAvailable, so that action still runs when
            // the download is left to the user.
            if (!SharedState.AutomaticDownloadEnabled())
            {
                // Application autonome, l'utilisateur doit faire lui meme la mise à jour lorsqu'il sera prêt. (l'application n'est pas téléchargée automatiquement)
                return new WorkflowResponse<bool>
                {
                    Succeeded = true,
                    Data = false
                };
            }

            // The finally covers only the download step; the returns above it skip the Dispose
            // call.
            try
            {
                // A null from the platform layer becomes a user error with a fixed message saying
                // the store is unavailable on this platform.
                var wf = WorkflowEngine.PlatformSpecific.DoApplicationUpdate(au.Data, context) ?? new WorkflowResponse
                {
                    Succeeded = false,
                    IsUserError = true,
                    UserFriendlyErrorMessage = "Le Store n'est pas disponible sur cette plateforme"
                };
                if (!wf.Succeeded)
                {
                    return new WorkflowResponse<bool>(wf);
                }

                // Logged only after the platform reports success, with the version code of the
                // update being downloaded.
                LoggingTools.LogInfo(string.Format(CultureInfo.InvariantCulture, @"Télécharger mise à jour {0} initié...", au.Data.VersionCode), context);

                return new WorkflowResponse<bool>
                {
                    Succeeded = true,
                    Data = true,
                };
            }
            finally
            {
                SharedState.Dispose();
            }
        }

        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            // Returns the bool response itself, so the caller receives Data along with the success
            // flag.
            return CheckAndApplyUpdate(context);
        }
    }
}
