using System;
using TorreRix.Engine;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Interfaces.DispatchMobile;

internal static partial class PackageRequestFilters
{
    /// <summary>
    /// A package known only by its scanned barcode (none found for it): barcode (the entity's when
    /// none is given), state unknown, added when the entity was scanned.
    /// </summary>
    internal static Package CreatePackageFromBarcode(WorkflowContext workflowContext, string barcode, IDispatchMobileEntities entity)
    {
        string code = barcode.IsNullOrWhiteSpace() ? (entity?.BarcodeValue ?? entity?.BarcodeRaw) : barcode;
        DateTime? scannedUtc = entity == null || entity.InsertionDateUtc == default(DateTime) ? (DateTime?)null : entity.InsertionDateUtc;
        return new Package { BarCode = code, AddingDateUtc = scannedUtc };
    }
}
