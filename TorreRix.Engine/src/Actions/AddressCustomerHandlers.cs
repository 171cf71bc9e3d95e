using System.Collections.Generic;
using TorreRix.Engine.API.DispatchWeb.Request;
using TorreRix.Engine.API.DispatchWeb.Response;
using TorreRix.Engine.Actions.DispatchWeb;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using OrdererAddresses = TorreRix.Engine.API.DispatchOrderer.Addresses;
using OrdererCustomers = TorreRix.Engine.API.DispatchOrderer.Customers;
using UserAddresses = TorreRix.Engine.API.DispatchUser.Addresses;
using UserCustomers = TorreRix.Engine.API.DispatchUser.Customers;

namespace TorreRix.Engine.Actions
{
    /// <summary>
    /// DownloadAddresses on each server: the action's filters (tags replaced) in the server's address
    /// DTO (DispatchWeb: LoadLikeAddressRequest on the name, else the street, else the address lines),
    /// the answer's addresses become the iterator's view models.
    /// </summary>
    internal static class OrdererAddressHandlers
    {
        internal static IWorkflowResponse Download(WorkflowContext context, DownloadAddresses action)
        {
            var filter = new OrdererAddresses.AddressV1Dto
            {
                Name = WorkflowEngine.ReplaceTagsInternal(context, action.AddressNameFilter, action.DataSource),
                AddressLine1 = WorkflowEngine.ReplaceTagsInternal(context, action.AddressLine1Filter, action.DataSource),
                StreetName = WorkflowEngine.ReplaceTagsInternal(context, action.StreetFilter, action.DataSource),
                ExternalAddressCode = WorkflowEngine.ReplaceTagsInternal(context, action.ExternalAddressCodeFilter, action.DataSource)
            };
            var response = DispatchApiRoutes.Send<List<OrdererAddresses.AddressV1Dto>>(RequestApiDestinationEnum.DispatchOrderer, filter, filter.GetType(), action.AutoWaitScreen, context);
            return response.Succeeded ? ViewModelFactories.OnDownloadSucceeded<OrdererAddresses.AddressV1Dto, ViewModels.DispatchOrderer.AddressViewModel>(action, response.Data, context) : response;
        }
    }

    internal static class UserAddressHandlers
    {
        internal static IWorkflowResponse Download(WorkflowContext context, DownloadAddresses action)
        {
            var filter = new UserAddresses.AddressV1Dto
            {
                Name = WorkflowEngine.ReplaceTagsInternal(context, action.AddressNameFilter, action.DataSource),
                AddressLine1 = WorkflowEngine.ReplaceTagsInternal(context, action.AddressLine1Filter, action.DataSource),
                StreetName = WorkflowEngine.ReplaceTagsInternal(context, action.StreetFilter, action.DataSource),
                ExternalAddressCode = WorkflowEngine.ReplaceTagsInternal(context, action.ExternalAddressCodeFilter, action.DataSource)
            };
            var response = DispatchApiRoutes.Send<List<UserAddresses.AddressV1Dto>>(RequestApiDestinationEnum.DispatchUser, filter, filter.GetType(), action.AutoWaitScreen, context);
            return response.Succeeded ? ViewModelFactories.OnDownloadSucceeded<UserAddresses.AddressV1Dto, ViewModels.DispatchUser.AddressViewModel>(action, response.Data, context) : response;
        }
    }

    internal static class WebAddressHandlers
    {
        internal static IWorkflowResponse Download(WorkflowContext context, DownloadAddresses action)
        {
            var name = WorkflowEngine.ReplaceTagsInternal(context, action.AddressNameFilter, action.DataSource);
            var street = WorkflowEngine.ReplaceTagsInternal(context, action.StreetFilter, action.DataSource);
            var request = new LoadLikeAddressRequest
            {
                ClientCode = WorkflowEngine.ReplaceTagsInternal(context, action.CustomerCode, action.DataSource),
                SearchField = !name.IsNullOrWhiteSpace() ? LoadLikeAddressRequest.eSearchField.Name : !street.IsNullOrWhiteSpace() ? LoadLikeAddressRequest.eSearchField.Street : LoadLikeAddressRequest.eSearchField.AddressLines,
                AddressPart = !name.IsNullOrWhiteSpace() ? name : !street.IsNullOrWhiteSpace() ? street : WorkflowEngine.ReplaceTagsInternal(context, action.AddressLine1Filter, action.DataSource),
                LoadFullAddressObject = true
            };
            var response = DispatchWebRequests.Send<LoadLikeAddressResponse>(request, action.AutoWaitScreen, context);
            return response.Succeeded ? ViewModelFactories.OnDownloadSucceeded<API.DispatchWeb.Address, ViewModels.DispatchWeb.AddressViewModel>(action, response.Data?.AddressList, context) : response;
        }
    }

    /// <summary>
    /// DownloadCustomers on each server: code and label filters in the server's customer DTO
    /// (DispatchWeb: all the orderer's customers, GetAllClient).
    /// </summary>
    internal static class OrdererDownloadHandlers
    {
        internal static IWorkflowResponse DownloadCustomers(WorkflowContext context, DownloadCustomers action)
        {
            var filter = new OrdererCustomers.CustomerV1Dto
            {
                Code = WorkflowEngine.ReplaceTagsInternal(context, action.CustomerCodeFilter, action.DataSource),
                Label = WorkflowEngine.ReplaceTagsInternal(context, action.CustomerLabelFilter, action.DataSource)
            };
            var response = DispatchApiRoutes.Send<List<OrdererCustomers.CustomerV1Dto>>(RequestApiDestinationEnum.DispatchOrderer, filter, filter.GetType(), action.AutoWaitScreen, context);
            return response.Succeeded ? ViewModelFactories.OnDownloadSucceeded<OrdererCustomers.CustomerV1Dto, ViewModels.DispatchOrderer.CustomerViewModel>(action, response.Data, context) : response;
        }
    }

    internal static class UserDownloadHandlers
    {
        internal static IWorkflowResponse DownloadCustomers(WorkflowContext context, DownloadCustomers action)
        {
            var filter = new UserCustomers.CustomerV1Dto
            {
                Code = WorkflowEngine.ReplaceTagsInternal(context, action.CustomerCodeFilter, action.DataSource),
                Label = WorkflowEngine.ReplaceTagsInternal(context, action.CustomerLabelFilter, action.DataSource)
            };
            var response = DispatchApiRoutes.Send<List<UserCustomers.CustomerV1Dto>>(RequestApiDestinationEnum.DispatchUser, filter, filter.GetType(), action.AutoWaitScreen, context);
            return response.Succeeded ? ViewModelFactories.OnDownloadSucceeded<UserCustomers.CustomerV1Dto, ViewModels.DispatchUser.CustomerViewModel>(action, response.Data, context) : response;
        }
    }

    internal static class WebDownloadHandlers
    {
        internal static IWorkflowResponse DownloadCustomers(WorkflowContext context, DownloadCustomers action)
        {
            var response = DispatchWebRequests.Send<GetAllClientResponse>(new GetAllClientRequest(), action.AutoWaitScreen, context);
            if (!response.Succeeded)
                return response;

            // The server gives all the orderer's customers: the code and label filters keep those
            // whose code or label contains them (case ignored).
            var code = WorkflowEngine.ReplaceTagsInternal(context, action.CustomerCodeFilter, action.DataSource);
            var label = WorkflowEngine.ReplaceTagsInternal(context, action.CustomerLabelFilter, action.DataSource);
            var customers = (response.Data?.CustomersList ?? new List<API.DispatchWeb.Customer>()).FindAll(customer => customer != null
                && (code.IsNullOrWhiteSpace() || (customer.Code ?? string.Empty).IndexOf(code, System.StringComparison.OrdinalIgnoreCase) >= 0)
                && (label.IsNullOrWhiteSpace() || (customer.Label ?? string.Empty).IndexOf(label, System.StringComparison.OrdinalIgnoreCase) >= 0));
            return ViewModelFactories.OnDownloadSucceeded<API.DispatchWeb.Customer, ViewModels.DispatchWeb.CustomerViewModel>(action, customers, context);
        }
    }
}
