using System.Collections.Generic;
using TorreRix.Engine;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.API.DispatchMobile.Request;
using TorreRix.Engine.API.DispatchMobile.Response;
using TorreRix.Engine.Actions;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.ViewModels.DispatchMobile;

/// <summary>
/// The driver's customers (DownloadCustomer on DispatchMobile): downloaded into the driver's cache
/// by code, and shown from there as the iterator's item.
/// </summary>
static partial class CustomerPackageHelpers
{
    /// <summary>
    /// Downloads the customer (GetCustomer) into the cache, then shows it.
    /// </summary>
    internal static IWorkflowResponse ProcessCustomer(WorkflowContext context, string customerCode, string customerId, DownloadCustomer action, bool autoWaitScreen)
    {
        RequestGetCustomer request = new RequestGetCustomer { CustomerCode = customerCode, LoadAddressConstraints = action.LoadAddressConstraints };
        IWorkflowResponse response = MobileDispatchHelpers.DownloadToCache<GetCustomerResponseType>(request, autoWaitScreen, context, (cache, data) =>
        {
            if (data.CustomerObject != null)
            {
                cache.Clients.Set(customerCode, data.CustomerObject);
            }
        });
        if (!response.Succeeded)
        {
            return response;
        }

        ProcessCustomer(context, customerCode);
        return new WorkflowResponse { Succeeded = true };
    }

    /// <summary>
    /// The cached customer of that code becomes the iterator's item.
    /// </summary>
    internal static void ProcessCustomer(WorkflowContext context, string customerCode)
    {
        Customer customer = MobileDispatchHelpers.GetDriverContext(context).Cache.Clients.Get(customerCode);
        if (customer != null && context.GetScreenHistory() != null)
        {
            context.GetScreenHistory().ViewModels = new List<CustomerViewModel> { new CustomerViewModel(customerCode, customer, context) };
        }
    }
}
