using System.Collections.Generic;
using System.Linq;
using TorreRix.Engine.API.DispatchWeb;
using TorreRix.Engine.API.DispatchWeb.Request;
using TorreRix.Engine.API.DispatchWeb.Response;
using TorreRix.Engine.Actions.DispatchWeb;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.RequestAndOperation.DispatchWeb;

namespace TorreRix.Engine.Actions
{
    /// <summary>
    /// The shipments a scanned barcode designates on DispatchWeb (SearchTransportEntities): the
    /// server's search on that barcode.
    /// </summary>
    internal static class SendMobileAssistWebDispatchRequests
    {
        internal static IWorkflowResponse Execute(SearchTransportEntities process, IEntities entities, WorkflowContext context)
        {
            var scanned = entities as DispatchWebEntities;
            if (scanned == null)
                return new WorkflowResponse { Succeeded = false, UserFriendlyErrorMessage = EmbeddedLocalization.GetTranslation("NoScannedEntities", context) };

            var found = WebEntitySearch.FindShipments(scanned.BarcodeRaw, context);
            if (!found.Succeeded)
                return found;

            scanned.Shipments = found.Data;
            scanned.RechercheOrdreFaite = true;
            return new WorkflowResponse { Succeeded = true };
        }
    }

    /// <summary>
    /// The packages of that barcode among the shipments it designates (SearchPackageEntities).
    /// </summary>
    internal static class SendMobileAssistWebDispatchPackageRequests
    {
        internal static IWorkflowResponse Execute(SearchPackageEntities process, IEntities entities, WorkflowContext context)
        {
            var scanned = entities as DispatchWebEntities;
            if (scanned == null)
                return new WorkflowResponse { Succeeded = false, UserFriendlyErrorMessage = EmbeddedLocalization.GetTranslation("NoScannedEntities", context) };

            var found = WebEntitySearch.FindShipments(scanned.BarcodeRaw, context);
            if (!found.Succeeded)
                return found;

            scanned.WebPackages = found.Data.SelectMany(shipment => shipment.Packages ?? new List<Package>()).Where(package => package != null && package.Barcode == scanned.BarcodeRaw).ToList();
            scanned.RechercheColisFaite = true;
            return new WorkflowResponse { Succeeded = true };
        }
    }

    internal static class WebEntitySearch
    {
        internal static WorkflowResponse<List<Shipment>> FindShipments(string barcode, WorkflowContext context)
        {
            var request = new SearchRequest { SearchParams = new Search { BarCodes = new List<string> { barcode } } };
            var response = DispatchWebRequests.Send<SearchResponse>(request, false, context);
            if (!response.Succeeded)
                return new WorkflowResponse<List<Shipment>>(response) { Succeeded = false };
            return new WorkflowResponse<List<Shipment>> { Succeeded = true, Data = response.Data?.ShipmentList ?? new List<Shipment>() };
        }
    }
}
