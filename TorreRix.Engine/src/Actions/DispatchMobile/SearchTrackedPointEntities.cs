/*
 * Loads tracked way points of every status and stores them on the dispatch mobile entities of the
 * current frame. If the entities carry a decoded barcode, the list is first narrowed to the points
 * that match it. Every barcode field that has a value must match, because each one removes items
 * from the same list in place. The entities are checked for null before the fetch, then read again
 * and cast after it. A value of another type throws instead of returning a failed response. The
 * done flag is set only when every step succeeds.
 */
using System;
using System.Collections.Generic;

using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Controllers.API.DispatchMobile;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Interfaces.DispatchMobile;

using XmlRootAttribute = System.Xml.Serialization.XmlRootAttribute;

namespace TorreRix.Engine.Actions.DispatchMobile
{
    /// <summary>
    /// Recherche points de passages.
    /// </summary>
    [XmlRoot("SearchTrackedPointEntities", Namespace = "", IsNullable = false)]
    public sealed partial class SearchTrackedPointEntities : ProcessAction
    {
        internal static IWorkflowResponse SearchTrackedPoints(WorkflowContext context)
        {
            IDispatchMobileEntities mobileEntities;
            // A null entity set fails before any way points are fetched.
            if (context.GetCurrentFrame().GetEntities() == null)
            {
                return new WorkflowResponse(new InvalidOperationException(StreamStateHolder.GetString(-2037950918)));
            }
            var options = new TrackingFilters.TrackingOptions();
            options.WithStatus(TrackedStatusEnum.Tous);
            options.WithArguments(true);
            // A failed fetch is returned as is, with WayPoints unchanged and the flag not set.
            var searchPointsResponse = TrackingFilters.FetchWayPoints(context, options);
            if (!searchPointsResponse.Succeeded)
            {
                return searchPointsResponse;
            }
            // The entities are read again after the fetch; this is where a wrongly typed value is
            // caught.
            mobileEntities = context.GetCurrentFrame().GetEntities() as IDispatchMobileEntities;
            if (mobileEntities == null)
            {
                throw new InvalidOperationException(StreamStateHolder.GetString(-2037950467));
            }
            // Filter by the matched parameter provided by BARCODE
            if (mobileEntities.DecodedBarcode != null)
            {
                // This removes items from the fetched list itself, so the list stored next is
                // already narrowed.
                FilterMatchingBarcodeData(context, searchPointsResponse.Data, mobileEntities.DecodedBarcode);
            }
            mobileEntities.WayPoints = searchPointsResponse.Data;

            // This is called only after WayPoints holds the fetched and barcode-filtered list.
            FilterWayPoints(context, mobileEntities);
            mobileEntities.RecherchePointDePassageFaite = true;
            return new WorkflowResponse { Succeeded = true };
        }

        /// <summary>
        /// Filtrage des valeurs fournies par la gestion des codes à barres
        /// </summary>
        private static void FilterMatchingBarcodeData(
            WorkflowContext context,
            List<WayPoint> data,
            BarcodeMatchResult bouncedBarcode)
        {
            if (bouncedBarcode.IdOm.HasValue)
            {
                // Each criterion applies only when the barcode has that value, and points lacking
                // the value are removed too. For example, barcode IdOm 5 with points of IdOm 5, 7
                // and null keeps only the first.
                data.RemoveAll(x => !x.IdOm.HasValue || x.IdOm != bouncedBarcode.IdOm);
            }
            if (bouncedBarcode.IdOr.HasValue)
            {
                data.RemoveAll(x => !x.IdOr.HasValue || x.IdOr != bouncedBarcode.IdOr);
            }
            if (!bouncedBarcode.MutualizedScheduledTransportCode.IsNullOrWhiteSpace())
            {
                // The string comparison is ordinal and case-sensitive, so codes that differ only
                // in case are removed.
                data.RemoveAll(
                    x => x.MutualizedScheduledTransportCode.IsNullOrWhiteSpace()
                         || x.MutualizedScheduledTransportCode != bouncedBarcode.MutualizedScheduledTransportCode);
            }
            // The address criteria run last, on the list already narrowed by the identifiers
            // above.
            FilterMatchingBarcodeDataExtension(context, data, bouncedBarcode);
        }

        /// <summary>
        /// Filtrage des valeurs fournies par la gestion des codes à barres en adresse
        /// </summary>
        private static void FilterMatchingBarcodeDataExtension(
            WorkflowContext context,
            List<WayPoint> data,
            BarcodeMatchResult barcodeDecodeResult)
        {
            var address = barcodeDecodeResult;
            if (address.AddressId.HasValue)
            {
                data.RemoveAll(x => !x.AddressId.HasValue || x.AddressId != address.AddressId);
            }
            // An external code of only white space is treated as absent and filters nothing.
            if (!address.ExternalAddressCode.IsNullOrWhiteSpace())
            {
                data.RemoveAll(
                    x => x.WayPointAddress.AddressExternalCode.IsNullOrWhiteSpace()
                         || x.WayPointAddress.AddressExternalCode != address.ExternalAddressCode);
            }
        }

        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            return SearchTrackedPointEntities.SearchTrackedPoints(context);
        }
    }
}
