/*
 * Contract for a session-level cache and settings holder. It exposes language and login state, the
 * license code, login and password, a geolocation privacy flag and three free-form global strings.
 * Its clearing, background-download check, synchronization and background-tick operations each
 * take the running workflow context, while SetDefaultValues takes no arguments.
 */
using TorreRix.Engine.Core.Enums.SessionPreservation;
using TorreRix.Engine.Core.Interfaces.SessionPreservation;

namespace TorreRix.Engine.Core.Interfaces
{
    public interface ISessionCacheContext
    {
        string Language { get; }

        bool IsLogged { get; }

        void SetDefaultValues();

        void Clear(IWorkflowContext workflowContext);

        void ClearTemporaryCache(IWorkflowContext workflowContext);

        bool HasPendingBackgroundDownload(IWorkflowContext workflowContext);

        void SynchronizeLocalCacheAfterSendingOperations(IWorkflowContext workflowContext);

        void SynchronizeLocalCacheAfterUserWorking(IWorkflowContext workflowContext);

        void OnWorkflowBackgroundWorkerTick(IWorkflowContext workflowContext);


        string LicenseCode { get; set; }
        string Login { get; set; }
        string Password { get; set; }
        bool GeolocationPrivacyMode { get; set; }
        string GlobalVar1 { get; set; }
        string GlobalVar2 { get; set; }
        string GlobalVar3 { get; set; }

    }
}
