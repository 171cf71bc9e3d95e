using System;
using TorreRix.Engine.API.DispatchMobile.Request;
using TorreRix.Engine.API.DispatchMobile.Response;
using TorreRix.Engine.API.DispatchQuai.Response;
using TorreRix.Engine.Core.Interfaces;

namespace TorreRix.Engine.Actions
{
    /// <summary>
    /// The package states a server knows (DownloadPackageStates): the driver's, kept in the driver's
    /// cache; the platform user's (DispatchQuai), kept in the user's session.
    /// </summary>
    internal static class MobilePackageImplementation
    {
        internal static IWorkflowResponse DownloadPackageStates(WorkflowContext context, bool autoWaitScreenIsEnabled)
        {
            return MobileDispatchHelpers.DownloadToCache<GetPackageStatesTypesResponse>(new RequestType(), autoWaitScreenIsEnabled, context, (cache, data) =>
            {
                cache.PackageStateList = data.PackageStates;
                cache.PackageStateListLastUpdateUtc = DateTime.UtcNow;
            });
        }
    }

    internal static class QuaiPackageImplementation
    {
        internal static IWorkflowResponse DownloadPackageStates(WorkflowContext context, bool autoWaitScreenIsEnabled)
        {
            WorkflowResponse<GetPackagestatesResponse> response = DispatchApiRoutes.Send<GetPackagestatesResponse>(RequestApiDestinationEnum.DispatchQuai, new object(), typeof(GetPackagestatesResponse), autoWaitScreenIsEnabled, context);
            if (!response.Succeeded)
            {
                return response;
            }

            UserContext user = context.Engine.GetLocalizationService().GetCurrentApiServer(RequestApiDestinationEnum.DispatchQuai) as UserContext;
            user.SetPackageStates(response.Data?.Packagestates);
            user.SetPackageStatesTime(DateTime.UtcNow);
            return new WorkflowResponse { Succeeded = true };
        }
    }

    /// <summary>
    /// The transport substates a server knows (DownloadTransportSubstates), kept as the package states are.
    /// </summary>
    internal static class MobileTransportImplementation
    {
        internal static IWorkflowResponse DownloadTransportSubstates(WorkflowContext context, bool autoWaitScreenIsEnabled)
        {
            return MobileDispatchHelpers.DownloadToCache<GetSubstatesTypesResponse>(new RequestType(), autoWaitScreenIsEnabled, context, (cache, data) =>
            {
                cache.SubstateList = data.Substates;
                cache.SubstateListLastUpdateUtc = DateTime.UtcNow;
            });
        }
    }

    internal static class QuaiTransportImplementation
    {
        internal static IWorkflowResponse DownloadTransportSubstates(WorkflowContext context, bool autoWaitScreenIsEnabled)
        {
            WorkflowResponse<GetSubstatesResponse> response = DispatchApiRoutes.Send<GetSubstatesResponse>(RequestApiDestinationEnum.DispatchQuai, new object(), typeof(GetSubstatesResponse), autoWaitScreenIsEnabled, context);
            if (!response.Succeeded)
            {
                return response;
            }

            UserContext user = context.Engine.GetLocalizationService().GetCurrentApiServer(RequestApiDestinationEnum.DispatchQuai) as UserContext;
            user.SetPackageStates(response.Data?.Substates);
            user.SetSubstatesTime(DateTime.UtcNow);
            return new WorkflowResponse { Succeeded = true };
        }
    }
}
