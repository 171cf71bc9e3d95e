using System.Collections.Generic;
using System.Linq;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Interfaces.DispatchMobile;

namespace TorreRix.Engine.Actions.DispatchMobile
{
    /// <summary>
    /// The transports an action works on: those its TransportIds name (tags replaced against its
    /// data source), taken from the driver's cache and downloaded through DownloadTransports when
    /// missing there; with no ids, the transports of the current frame.
    /// </summary>
    internal static class MissionLoader
    {
        internal static WorkflowResponse<List<Mission>> GetMissions(ProcessAction action, string transportIds, WorkflowContext context)
        {
            string ids = WorkflowEngine.ReplaceTagsInternal(context, transportIds, action.DataSource);
            if (ids.IsNullOrWhiteSpace())
            {
                IDispatchMobileEntities entities = context.GetCurrentFrame().GetEntities() as IDispatchMobileEntities;
                return new WorkflowResponse<List<Mission>> { Succeeded = true, Data = entities?.Missions ?? new List<Mission>() };
            }

            List<int> wanted = ids.SplitIntegers(context);
            DriverContext driver = MobileDispatchHelpers.GetDriverContext(context);
            if (driver == null)
            {
                return new WorkflowResponse<List<Mission>> { Succeeded = false, IsBadCredentialError = true, UserFriendlyErrorMessage = EmbeddedLocalization.GetTranslation("NoDriverSignedIn", context) };
            }

            List<int> missing = wanted.Where(id => !driver.Cache.Ordres.SafeContainsKey(id)).ToList();
            if (missing.Count > 0)
            {
                IWorkflowResponse download = new DownloadTransports { TransportIds = string.Join("¤", missing), DataSource = action.DataSource, IsInternalAction = true }.Do(context);
                if (!download.Succeeded)
                {
                    return new WorkflowResponse<List<Mission>>(download);
                }
            }

            return new WorkflowResponse<List<Mission>> { Succeeded = true, Data = wanted.Select(id => driver.Cache.Ordres.Get(id)).Where(m => m != null).ToList() };
        }
    }
}
