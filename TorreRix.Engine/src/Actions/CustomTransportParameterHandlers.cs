using System.Collections.Generic;
using System.Linq;
using TorreRix.Engine;
using TorreRix.Engine.Actions;
using TorreRix.Engine.Actions.DispatchWeb;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.API.DispatchMobile.Request;
using TorreRix.Engine.API.DispatchWeb;
using TorreRix.Engine.API.DispatchWeb.Request;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Interfaces.DispatchMobile;

internal static partial class NameCapture
{
    /// <summary>
    /// SetCustomTransportParameter on DispatchMobile: for each transport of the current frame, the
    /// custom parameter named code (in its customer, service or subcontractor configuration, from the
    /// driver's cache) is sent with value; unless doNotChangeLocalData, the transport and the frame's
    /// EDI parameters then hold the new value.
    /// </summary>
    internal static IWorkflowResponse SetCustomMissionParameter(bool doNotChangeLocalData, string code, string value, WorkflowContext workflowContext)
    {
        var missions = (workflowContext.GetCurrentFrame().GetEntities() as IDispatchMobileEntities)?.Missions ?? new List<Mission>();
        var configurations = MobileDispatchHelpers.GetDriverContext(workflowContext).Cache.ParametresEDI;
        foreach (Mission mission in missions)
        {
            var groups = new[]
            {
                new { Config = mission.CustomerParameterConfigCode, Values = mission.CustomCustomerParameters, Tag = ElementMetierEnum.AttributParametresEdiClient },
                new { Config = mission.ServiceParameterConfigCode, Values = mission.CustomServiceParameters, Tag = ElementMetierEnum.AttributParametresEdiPrestation },
                new { Config = mission.SubcontractorCodeConfigEdi, Values = mission.CustomSubcontractorParameters, Tag = ElementMetierEnum.AttributParametresEdiSousTraitant }
            };
            var group = groups.FirstOrDefault(g => g.Config != null && (configurations?.Get(g.Config) ?? new List<CustomParameter>()).Any(cp => cp != null && cp.Code == code));
            if (group == null)
            {
                return new WorkflowResponse { Succeeded = false, UserFriendlyErrorMessage = EmbeddedLocalization.GetTranslation("MobileDispatchActions_DataNotFound", workflowContext) };
            }

            CustomParameter definition = configurations.Get(group.Config).First(cp => cp != null && cp.Code == code);
            var parameter = new CustomOrderParameter { ParameterId = definition.Id, InternalOrderId = mission.InternalMissionID, Value = value, Label = definition.Label };
            var request = new RequestSetCustomParameters();
            if (group.Tag == ElementMetierEnum.AttributParametresEdiClient)
                request.CustomerParams = new List<CustomOrderParameter> { parameter };
            else if (group.Tag == ElementMetierEnum.AttributParametresEdiPrestation)
                request.ServiceParams = new List<CustomOrderParameter> { parameter };
            else
                request.SubcontractorParams = new List<CustomOrderParameter> { parameter };
            IWorkflowResponse response = MobileDispatchHelpers.SendRequest(request, false, workflowContext);
            if (!response.Succeeded)
            {
                return response;
            }

            if (doNotChangeLocalData)
            {
                continue;
            }

            if (group.Values != null)
            {
                group.Values.RemoveAll(p => p.ParameterId == definition.Id);
                group.Values.Add(parameter);
            }

            var frameValues = workflowContext.GetCurrentFrame().GetValue(workflowContext, group.Tag).Data as ICollection<CustomOrderParameterCache>;
            if (frameValues != null)
            {
                SetCustomTransportParameter.AddOrUpdateParameter(frameValues, definition.Id, value);
            }
        }

        return new WorkflowResponse { Succeeded = true };
    }
}

internal static partial class CustomFieldFilterCapture
{
    /// <summary>
    /// SetCustomTransportParameter on DispatchWeb: the service's custom field named code of the
    /// frame's order (IdOm) is set to value on the server, which keeps the order.
    /// </summary>
    internal static IWorkflowResponse SetCustomOrderParameter(bool doNotChangeLocalData, string code, string value, WorkflowContext workflowContext)
    {
        object orderId = workflowContext.GetCurrentFrame().GetValue(workflowContext, ElementMetierEnum.IdOm).Data;
        var request = new SetCustomParametersRequest
        {
            InternalMissionId = orderId == null ? 0 : System.Convert.ToInt32(orderId, System.Globalization.CultureInfo.InvariantCulture),
            ServiceParams = new List<CustomField> { new CustomField { Code = code, Value = value } }
        };
        return DispatchWebRequests.Send<TorreRix.Engine.API.DispatchWeb.Response.ResponseType>(request, false, workflowContext);
    }
}
