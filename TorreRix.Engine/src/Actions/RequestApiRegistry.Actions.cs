using System.Linq;
using TorreRix.Engine;

internal static partial class RequestApiRegistry
{
    /// <summary>
    /// The signed-in customer's code, from the response provider of the context's API (else of the
    /// first signed-in API that has one).
    /// </summary>
    internal static WorkflowResponse<string> GetCustomerCode(WorkflowContext context)
    {
        var destination = context.GetRequestApiDestination();
        if (!s_ResponseProviders.ContainsKey(destination))
            destination = context.Engine.GetLocalizationService().GetRequestApiDestinations().FirstOrDefault(api => s_ResponseProviders.ContainsKey(api) && context.Engine.GetLocalizationService().GetCurrentApiServer(api).IsLogged);
        if (!s_ResponseProviders.ContainsKey(destination))
            return new WorkflowResponse<string> { Succeeded = false, UserFriendlyErrorMessage = EmbeddedLocalization.GetTranslation("CustomerCodeNotFound", context) };
        return s_ResponseProviders[destination](context);
    }
}
