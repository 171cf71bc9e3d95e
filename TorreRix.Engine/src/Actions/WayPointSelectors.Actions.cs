using System.Collections.Generic;
using System.Linq;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Controllers.API.DispatchMobile;
using TorreRix.Engine.Core.ExtensionMethods;

namespace TorreRix.Engine
{
    internal static partial class WayPointSelectors
    {
        /// <summary>
        /// The address ids of the pickup and/or delivery points of the transports the current frame
        /// works on (both when neither is asked).
        /// </summary>
        internal static WorkflowResponse<List<int>> GetAddressIds(WorkflowContext context, bool pickup, bool delivery)
        {
            var addresses = GetAddresses(context, pickup, delivery);
            return new WorkflowResponse<List<int>> { Succeeded = true, Data = addresses.Where(address => address.AddressId > 0).Select(address => address.AddressId).Distinct().ToList() };
        }

        internal static WorkflowResponse<List<string>> GetExternalAddressCodes(WorkflowContext context, bool pickup, bool delivery)
        {
            var addresses = GetAddresses(context, pickup, delivery);
            return new WorkflowResponse<List<string>> { Succeeded = true, Data = addresses.Where(address => !address.AddressExternalCode.IsNullOrWhiteSpace()).Select(address => address.AddressExternalCode).Distinct().ToList() };
        }

        private static List<Address> GetAddresses(WorkflowContext context, bool pickup, bool delivery)
        {
            return GetAddressListFromContext(context, pickup || !delivery, delivery || !pickup).Data.Where(address => address != null).ToList();
        }
    }

    internal static partial class AddressComparer
    {
        /// <summary>
        /// The customer's code of the address (its external code), else the address itself (its hash).
        /// </summary>
        internal static string GetClientCode(Address address)
        {
            return address.AddressExternalCode.IsNullOrWhiteSpace() ? Hash(address) : address.AddressExternalCode;
        }
    }

    internal static class BarcodeMatchResultExtensions
    {
        /// <summary>
        /// The barcode names addresses (ids or external codes).
        /// </summary>
        internal static bool HasAddresses(this BarcodeMatchResult result)
        {
            return result.AddressId.HasValue || !result.ExternalAddressCode.IsNullOrWhiteSpace()
                || !result.MainAddressIds.IsCollectionNullOrEmpty() || !result.PickupAddressIds.IsCollectionNullOrEmpty() || !result.DeliveryAddressIds.IsCollectionNullOrEmpty()
                || !result.ExternalMainAddressCodes.IsCollectionNullOrEmpty() || !result.ExternalPickupAddressCodes.IsCollectionNullOrEmpty() || !result.ExternalDeliveryAddressCodes.IsCollectionNullOrEmpty();
        }
    }
}
