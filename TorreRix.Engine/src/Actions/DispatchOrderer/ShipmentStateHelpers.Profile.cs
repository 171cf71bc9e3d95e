using TorreRix.Engine;
using TorreRix.Engine.API.DispatchOrderer;
using TorreRix.Engine.API.DispatchWeb;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;

internal static partial class ShipmentStateHelpers
{
    /// <summary>
    /// The signed-in orderer's profile (GET on the DispatchOrderer's OrderingParty route) goes into
    /// its session: code, name, login, email and language; option.Enabled shows the wait screen.
    /// </summary>
    internal static IWorkflowResponse DownloadOrdererProfile(WorkflowContext context, SelectableOption option)
    {
        var response = DispatchApiRoutes.Send<OrderingPartyV1Dto>(RequestApiDestinationEnum.DispatchOrderer, new object(), typeof(OrderingPartyV1Dto), option.Enabled, context, HttpRequestParameter.GetHttpVerb);
        if (!response.Succeeded || response.Data == null)
        {
            return response;
        }

        var orderer = context.Engine.GetLocalizationService().GetCurrentApiServer(RequestApiDestinationEnum.DispatchOrderer) as OrdererContext;
        if (orderer != null)
        {
            var profile = orderer.Orderer ?? (orderer.Orderer = new OrderingParty());
            profile.Code = response.Data.Code;
            profile.Name = response.Data.Name;
            profile.Login = response.Data.Login;
            profile.Email = response.Data.Email;
            profile.Lang = response.Data.Locale;
        }
        return new WorkflowResponse { Succeeded = true };
    }
}
