using System.Collections.Generic;
using System.Linq;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Controllers.API.DispatchMobile;
using TorreRix.Engine.Interfaces.DispatchMobile;

namespace TorreRix.Engine.Actions.DispatchMobile
{
    public sealed partial class SearchAddressEntities
    {
        /// <summary>
        /// The driver's cached addresses named by the scanned barcode (its address id or external
        /// address code) become the entities' addresses; none found leaves them as they are.
        /// </summary>
        private static bool TrySearchAddressesByWorkflow(WorkflowContext context, IDispatchMobileEntities mobileEntities)
        {
            BarcodeMatchResult barcode = mobileEntities.DecodedBarcode;
            List<Address> cached = MobileDispatchHelpers.GetDriverContext(context).Cache.AddressesAdditionnelles;
            if (barcode == null || cached == null)
            {
                return false;
            }

            List<Address> found = cached
                .Where(a => (barcode.AddressId.HasValue && a.AddressId == barcode.AddressId.Value)
                            || (!barcode.ExternalAddressCode.IsNullOrWhiteSpace() && a.AddressExternalCode == barcode.ExternalAddressCode))
                .ToList();
            if (found.Count == 0)
            {
                return false;
            }

            mobileEntities.Addresses = found;
            return true;
        }
    }
}
