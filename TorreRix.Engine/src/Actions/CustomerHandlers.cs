using System.Collections.Generic;
using TorreRix.Engine.API.DispatchWeb.Request;
using TorreRix.Engine.API.DispatchWeb.Response;
using TorreRix.Engine.Actions.DispatchWeb;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.ViewModels;

namespace TorreRix.Engine.Actions
{
    /// <summary>
    /// DownloadCustomer on the servers of the other roles: the customer of the code is asked for
    /// (DispatchWeb GetClient, DispatchUser and DispatchOrderer by their customer DTO) and becomes the
    /// iterator's item; the cached path has nothing kept for these servers.
    /// </summary>
    internal static class WebCustomerHandlers
    {
        internal static IWorkflowResponse ProcessCustomer(WorkflowContext context, string customerCode, string customerId, DownloadCustomer action, bool autoWaitScreen)
        {
            WorkflowResponse<GetClientResponse> response = DispatchWebRequests.Send<GetClientResponse>(new GetClientRequest { CustomerCode = customerCode, LoadCustomFields = true }, autoWaitScreen, context);
            return CustomerHandlerResults.Show(response, response.Data?.Customer, context);
        }

        internal static void ProcessCustomer(WorkflowContext context, string customerCode)
        {
        }
    }

    internal static class UserCustomerHandlers
    {
        internal static IWorkflowResponse ProcessCustomer(WorkflowContext context, string customerCode, string customerId, DownloadCustomer action, bool autoWaitScreen)
        {
            var customer = new API.DispatchUser.Customers.CustomerDto { Code = customerCode };
            WorkflowResponse<API.DispatchUser.Customers.CustomerDto> response = DispatchApiRoutes.Send<API.DispatchUser.Customers.CustomerDto>(RequestApiDestinationEnum.DispatchUser, customer, customer.GetType(), autoWaitScreen, context);
            return CustomerHandlerResults.Show(response, response.Data, context);
        }

        internal static void ProcessCustomer(WorkflowContext context, string customerCode)
        {
        }
    }

    internal static class OrdererCustomerHandlers
    {
        internal static IWorkflowResponse ProcessCustomer(WorkflowContext context, string customerCode, string customerId, DownloadCustomer action, bool autoWaitScreen)
        {
            var customer = new API.DispatchOrderer.Customers.CustomerV1Dto { Code = customerCode };
            WorkflowResponse<API.DispatchOrderer.Customers.CustomerV1Dto> response = DispatchApiRoutes.Send<API.DispatchOrderer.Customers.CustomerV1Dto>(RequestApiDestinationEnum.DispatchOrderer, customer, customer.GetType(), autoWaitScreen, context);
            return CustomerHandlerResults.Show(response, response.Data, context);
        }

        internal static void ProcessCustomer(WorkflowContext context, string customerCode)
        {
        }
    }

    /// <summary>
    /// DownloadCustomTransportParametersConfiguration on DispatchWeb: the custom fields of the
    /// configuration (GetCustomFieldsConfig) become the iterator's items.
    /// </summary>
    internal static class WebTransportHandlers
    {
        internal static IWorkflowResponse ProcessCustomTransportParameters(WorkflowContext context, string code, bool autoWaitScreen)
        {
            WorkflowResponse<GetCustomFieldsConfigResponse> response = DispatchWebRequests.Send<GetCustomFieldsConfigResponse>(new GetCustomFieldsConfigRequest { ConfigName = code }, autoWaitScreen, context);
            if (!response.Succeeded)
            {
                return response;
            }

            if (context.GetScreenHistory() != null)
            {
                context.GetScreenHistory().ViewModels = (response.Data?.CustomFieldList ?? new List<API.DispatchWeb.CustomField>()).ConvertAll(field => new SimpleValueViewModel(field, context));
            }

            return new WorkflowResponse { Succeeded = true };
        }

        internal static void ProcessCustomTransportParameters(WorkflowContext context, string code)
        {
        }
    }

    internal static class CustomerHandlerResults
    {
        internal static IWorkflowResponse Show(IWorkflowResponse response, object customer, WorkflowContext context)
        {
            if (!response.Succeeded)
            {
                return response;
            }

            if (customer != null && context.GetScreenHistory() != null)
            {
                context.GetScreenHistory().ViewModels = new List<SimpleValueViewModel> { new SimpleValueViewModel(customer, context) };
            }

            return new WorkflowResponse { Succeeded = true };
        }
    }
}
