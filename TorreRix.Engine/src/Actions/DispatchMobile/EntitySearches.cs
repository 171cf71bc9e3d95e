using System.Collections.Generic;
using System.Linq;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.API.DispatchMobile.Response;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Interfaces.DispatchMobile;

namespace TorreRix.Engine.Actions
{
    /// <summary>
    /// The transports a scanned barcode designates on DispatchMobile (SearchTransportEntities): with
    /// UseContext, those of the driver's cache (transport id or a package's barcode); otherwise those
    /// the server finds for the barcode (GetTransports). They become the scanned entities' transports.
    /// </summary>
    internal static class SendMobileAssistDispatchJsonRequests
    {
        internal static IWorkflowResponse Execute(SearchTransportEntities process, IEntities entities, WorkflowContext context)
        {
            IDispatchMobileEntities scanned = entities as IDispatchMobileEntities;
            if (scanned == null)
            {
                return new WorkflowResponse { Succeeded = false, UserFriendlyErrorMessage = EmbeddedLocalization.GetTranslation("NoScannedEntities", context) };
            }

            WorkflowResponse<List<Mission>> found = MobileEntitySearch.FindTransports(scanned, process.UseContext, context);
            if (!found.Succeeded)
            {
                return found;
            }

            scanned.Missions = found.Data;
            scanned.RechercheOrdreFaite = true;
            return new WorkflowResponse { Succeeded = true };
        }
    }

    /// <summary>
    /// The packages a scanned barcode designates (SearchPackageEntities): the packages of that
    /// barcode among the transports it designates (as SearchTransportEntities finds them).
    /// </summary>
    internal static class SendMobileAssistDispatchPackageRequests
    {
        internal static IWorkflowResponse Execute(SearchPackageEntities process, IEntities entities, WorkflowContext context)
        {
            IDispatchMobileEntities scanned = entities as IDispatchMobileEntities;
            if (scanned == null)
            {
                return new WorkflowResponse { Succeeded = false, UserFriendlyErrorMessage = EmbeddedLocalization.GetTranslation("NoScannedEntities", context) };
            }

            WorkflowResponse<List<Mission>> found = MobileEntitySearch.FindTransports(scanned, process.UseContext, context);
            if (!found.Succeeded)
            {
                return found;
            }

            scanned.Packages = found.Data.SelectMany(mission => mission.Packages ?? new List<Package>()).Where(package => package.BarCode == scanned.BarcodeRaw).ToList();
            scanned.RechercheColisFaite = true;
            return new WorkflowResponse { Succeeded = true };
        }
    }

    internal static class MobileEntitySearch
    {
        internal static WorkflowResponse<List<Mission>> FindTransports(IDispatchMobileEntities scanned, bool useContext, WorkflowContext context)
        {
            int? transportId = scanned.DecodedBarcode?.IdOt;
            if (useContext)
            {
                List<Mission> cached = MobileDispatchHelpers.GetDriverContext(context).Cache.Ordres.GetValueList()
                    .Where(mission => mission.InternalMissionID == transportId || (mission.Packages ?? new List<Package>()).Any(package => package.BarCode == scanned.BarcodeRaw))
                    .ToList();
                return new WorkflowResponse<List<Mission>> { Succeeded = true, Data = cached };
            }

            MobileDispatchHelpers.TransportFilter filter = new MobileDispatchHelpers.TransportFilter();
            if (transportId.HasValue && transportId.Value > 0)
            {
                filter.SetFilter(new List<int> { transportId.Value });
            }
            else
            {
                filter.SetFilter(scanned.BarcodeRaw);
                if (scanned.DecodedBarcode?.Configuration != null)
                {
                    filter.SetBarcodeConfigurationId(scanned.DecodedBarcode.Configuration.Id);
                }
            }

            WorkflowResponse<GetTransportsResponse> response = MobileDispatchHelpers.Download(context, filter);
            if (!response.Succeeded)
            {
                return new WorkflowResponse<List<Mission>>(response);
            }

            List<Mission> missions = response.Data?.Transports ?? new List<Mission>();
            DispatchMobile.DownloadTransports.ProcessMissions(missions);
            return new WorkflowResponse<List<Mission>> { Succeeded = true, Data = missions };
        }
    }
}
