using System.Collections.Generic;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.API.DispatchMobile.Request;
using TorreRix.Engine.API.DispatchMobile.Response;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.ViewModels;

namespace TorreRix.Engine.Actions
{
    /// <summary>
    /// The custom transport parameters of a configuration on DispatchMobile
    /// (DownloadCustomTransportParametersConfiguration): downloaded into the driver's cache
    /// (ParametresEDI, by configuration code), and shown from there as the iterator's items.
    /// </summary>
    internal static class MobileTransportHandlers
    {
        internal static IWorkflowResponse ProcessCustomTransportParameters(WorkflowContext context, string code, bool autoWaitScreen)
        {
            IWorkflowResponse response = MobileDispatchHelpers.DownloadToCache<GetCustomParametersResponseType>(new RequestGetCustomParameters { ConfigurationCode = code }, autoWaitScreen, context,
                (cache, data) => cache.ParametresEDI.Set(code, data.Parameters ?? new List<CustomParameter>()));
            if (!response.Succeeded)
            {
                return response;
            }

            ProcessCustomTransportParameters(context, code);
            return new WorkflowResponse { Succeeded = true };
        }

        internal static void ProcessCustomTransportParameters(WorkflowContext context, string code)
        {
            List<CustomParameter> parameters = MobileDispatchHelpers.GetDriverContext(context).Cache.ParametresEDI.Get(code);
            if (parameters != null && context.GetScreenHistory() != null)
            {
                context.GetScreenHistory().ViewModels = parameters.ConvertAll(parameter => new SimpleValueViewModel(parameter, context));
            }
        }
    }
}
