using System.Collections.Generic;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Interfaces.DispatchMobile;

namespace TorreRix.Engine.Actions.DispatchMobile
{
    /// <summary>
    /// What a decoded barcode carries, written to the current frame's filters: each setter raises
    /// success when it wrote something (ProcessDecodedBarcode).
    /// </summary>
    public sealed partial class SetFromBarcodeData
    {
        /// <summary>
        /// The transport, order, operation and route ids the barcode names.
        /// </summary>
        private static void SetMissionListFromDecodedBarcode(WorkflowContext context, IDispatchMobileEntities entity, ref bool success)
        {
            var barcode = entity.DecodedBarcode;
            Frame frame = context.GetCurrentFrame();
            if (barcode.IdOt.HasValue)
            {
                frame.SetList(ElementMetierEnum.FiltreIdOt, new List<int> { barcode.IdOt.Value });
                success = true;
            }

            if (barcode.IdOm.HasValue)
            {
                frame.SetList(ElementMetierEnum.FiltreIdOm, new List<int> { barcode.IdOm.Value });
                success = true;
            }

            if (barcode.IdOr.HasValue)
            {
                frame.SetList(ElementMetierEnum.FiltreIdOr, new List<int> { barcode.IdOr.Value });
                success = true;
            }

            if (barcode.IdOtr.HasValue)
            {
                frame.SetList(ElementMetierEnum.FiltreIdOtr, new List<int> { barcode.IdOtr.Value });
                success = true;
            }
        }

        /// <summary>
        /// The package id the barcode names.
        /// </summary>
        private static void SetPackageListFromDecodedBarcode(WorkflowContext context, IDispatchMobileEntities entity, ref bool success)
        {
            if (entity.DecodedBarcode.IdColis.HasValue)
            {
                context.GetCurrentFrame().SetList(ElementMetierEnum.IdColisPourInclusion, new List<int> { entity.DecodedBarcode.IdColis.Value });
                success = true;
            }
        }

        /// <summary>
        /// The package typology the barcode names.
        /// </summary>
        private static void SetPackageQualityFromDecodedBarcode(WorkflowContext context, IDispatchMobileEntities entity, ref bool success)
        {
            if (!entity.DecodedBarcode.PackageTypologyCode.IsNullOrWhiteSpace())
            {
                context.GetCurrentFrame().SetList(ElementMetierEnum.CodeTypologieDeColis, new List<string> { entity.DecodedBarcode.PackageTypologyCode });
                success = true;
            }
        }

        /// <summary>
        /// The package code and the customer the barcode names.
        /// </summary>
        private static void SetPackageAttributesFromDecodedBarcode(WorkflowContext context, IDispatchMobileEntities entity, ref bool success)
        {
            if (!entity.DecodedBarcode.PackageCode.IsNullOrWhiteSpace())
            {
                context.GetCurrentFrame().SetList(ElementMetierEnum.FiltreCodeColis, new List<string> { entity.DecodedBarcode.PackageCode });
                success = true;
            }

            if (!entity.DecodedBarcode.CustomerCode.IsNullOrWhiteSpace())
            {
                context.GetCurrentFrame().SetList(ElementMetierEnum.FiltreCodeClient, new List<string> { entity.DecodedBarcode.CustomerCode });
                success = true;
            }
        }

        /// <summary>
        /// A package barcode: the whole barcode is the package's code to search.
        /// </summary>
        private static IWorkflowResponse SetPackageListFromDecodedPackageBarcode(WorkflowContext context, IDispatchMobileEntities entity, ref bool success)
        {
            string code = entity.DecodedBarcode.PackageCode.IsNullOrWhiteSpace() ? entity.DecodedBarcode.Barcode : entity.DecodedBarcode.PackageCode;
            if (!code.IsNullOrWhiteSpace())
            {
                context.GetCurrentFrame().SetList(ElementMetierEnum.FiltreCodeColis, new List<string> { code });
                success = true;
            }

            return new WorkflowResponse { Succeeded = true };
        }
    }
}
