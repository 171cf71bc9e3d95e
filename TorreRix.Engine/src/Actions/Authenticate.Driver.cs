using System.Collections.Generic;
using System.Linq;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Actions.DispatchMobile;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Interfaces.Actions;
using TorreRix.Engine.ViewModels;

namespace TorreRix.Engine.Actions
{
    /// <summary>
    /// The driver's sign-in on DispatchMobile: the credential the action names (else the workflow's
    /// default account), the sign-in call that fills the driver's session, the offline sign-in
    /// against the driver saved on the device, and the download function run after a sign-in.
    /// </summary>
    public partial class Authenticate
    {
        private IWorkflowResponse AuthenticateDriver(WorkflowContext workflowContext)
        {
            this.HandleCredential(workflowContext, MobileDispatchHelpers.GetDriverContext(workflowContext));
            return this.AuthenticateMobile(workflowContext);
        }

        /// <summary>
        /// The credential as a user: what the sign-in answer falls back on when it leaves a field out.
        /// </summary>
        private User BuildApiCredential(WorkflowContext workflowContext)
        {
            var credential = MobileDispatchHelpers.GetDriverContext(workflowContext).ApiCredential;
            return new User { Login = credential.Login, Password = credential.Password, InternalDriverId = credential.DriverId };
        }

        /// <summary>
        /// An online sign-in that failed on the network falls back on the driver saved on the
        /// device; when that fails too, the network failure is what the caller sees.
        /// </summary>
        private IWorkflowResponse AuthenticateMobileOffline(IWorkflowResponse response, WorkflowContext workflowContext)
        {
            var driver = MobileDispatchHelpers.GetDriverContext(workflowContext);
            var offline = MobileDispatchHelpers.AuthenticateAndFillCacheByDriverOffLine(driver.DriverAuthenticationOptions ?? new DriverAuthenticationOptions(), this.AutoWaitScreen, workflowContext);
            return offline.Succeeded ? new WorkflowResponse { Succeeded = true } : response;
        }

        /// <summary>
        /// The signed-in driver is kept (credential, session token, cache) and saved on the device
        /// for an offline sign-in, then the workflow's after-authentication function runs its
        /// downloads, unless DisableOnAfterAuthentication.
        /// </summary>
        private IWorkflowResponse HandleDriverResponse(IWorkflowResponse<AuthenticationViewModel> response, WorkflowContext workflowContext, User dMobileCredential)
        {
            var driver = MobileDispatchHelpers.GetDriverContext(workflowContext);
            var user = response.Data.User;
            driver.Cache.Conducteur = user;
            driver.StoreCredentials(user, response.Data.SessionToken, workflowContext);
            var saved = WorkflowEngine.DataBase.SaveDriverContext(user.InternalDriverId, driver, workflowContext);
            if (!saved.Succeeded)
            {
                return this.HandleCacheDriverLoadingFailed(saved, workflowContext);
            }

            if (this.DisableOnAfterAuthentication)
            {
                return new WorkflowResponse { Succeeded = true };
            }

            var afterAuthenticationFunction = workflowContext.Engine.GetOrCreateAfterAuthFunction(workflowContext);
            return afterAuthenticationFunction == null
                ? new WorkflowResponse { Succeeded = true }
                : this.GetAuthenticationFunction(afterAuthenticationFunction, user, false, workflowContext);
        }

        /// <summary>
        /// The download actions of the function run first, in order, and leave the function, so
        /// they do not run a second time with the rest; the first failure stops.
        /// </summary>
        private static IWorkflowResponse RunDownloadActions(WorkflowContext workflowContext, IActionsHolder authenticationFunction)
        {
            foreach (var action in authenticationFunction.Actions.Where(x => x is IDownloadDataAction).ToList())
            {
                var response = TypeHolder.Run(action, workflowContext);
                if (!response.Succeeded)
                {
                    return response;
                }

                authenticationFunction.Actions.Remove(action);
            }

            return new WorkflowResponse { Succeeded = true };
        }

        /// <summary>
        /// Downloads of data the signed-in driver has no right to use are left out.
        /// </summary>
        private static void RemoveForbittenV9DownloadActions(WorkflowContext workflowContext, IActionsHolder authenticationFunction)
        {
            var user = MobileDispatchHelpers.GetDriverContext(workflowContext).Cache.Conducteur;
            if (user == null)
            {
                return;
            }

            if (!user.IsAllowedToSetDispute)
            {
                authenticationFunction.Actions.RemoveAll(x => x is DownloadDisputes);
            }

            if (!user.IsAllowedToSetAbsence)
            {
                authenticationFunction.Actions.RemoveAll(x => x is DownloadAbsenceTypes || x is DownloadAbsenceDeclarations);
            }

            if (!user.IsAllowedToTrackPoints)
            {
                authenticationFunction.Actions.RemoveAll(x => x is DownloadTrackedPoints);
            }
        }
    }
}
