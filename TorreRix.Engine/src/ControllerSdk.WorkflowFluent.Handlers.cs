using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using TorreRix.Engine;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Controllers.API.DispatchMobile;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Interfaces.DispatchMobile;
using TorreRix.Engine.RequestAndOperation.DispatchMobile;

/// <summary>
/// The scanning side of HandlerRegistry4: barcodes that are commands (the handler table, looked
/// up by the exact barcode), and the decoding of a scanned barcode into entities with the driver's
/// known barcode formats (MobileCache.ConfBarcodes).
/// </summary>
internal sealed partial class HandlerRegistry4
{
    /// <summary>
    /// A barcode registered in the handler table runs its handler: Data is true when it was one.
    /// </summary>
    internal static WorkflowResponse<bool> TryHandleMenuScan(string barcode, WorkflowContext context)
    {
        ResponseHandler handler;
        if (barcode == null || !handlers.TryGetValue(barcode, out handler))
        {
            return new WorkflowResponse<bool> { Succeeded = true, Data = false };
        }

        IWorkflowResponse response = handler(context);
        return new WorkflowResponse<bool>
        {
            Succeeded = response.Succeeded,
            Data = true,
            SuspendProcess = response.SuspendProcess,
            UserFriendlyErrorMessage = response.UserFriendlyErrorMessage
        };
    }

    /// <summary>
    /// A command barcode typed or scanned into a barcode field is run, not kept as the field's text.
    /// </summary>
    internal static WorkflowResponse<bool> DismissIfCancellationBarCode(string barcode, WorkflowContext context)
    {
        return TryHandleMenuScan(barcode, context);
    }

    /// <summary>
    /// Reads the barcode from the frame (the scanned one, AttributCodeABarres), cleans it as asked and matches it with
    /// the first known format whose pattern matches it (the first group, or the whole match, is the
    /// value of the format's Reference). No match runs OnBarcodeDecodingFailed when set.
    /// </summary>
    internal WorkflowResponse<IDispatchMobileEntities> DecodeBarcode(ElementMetierState settings, WorkflowContext context)
    {
        var value = context.GetCurrentFrame().GetValue(context, TorreRix.Engine.ElementMetierEnum.AttributCodeABarres);
        var barcode = value.Succeeded && value.Data != null ? Convert.ToString(value.Data, CultureInfo.InvariantCulture) : null;
        if (string.IsNullOrEmpty(barcode))
        {
            return new WorkflowResponse<IDispatchMobileEntities> { Succeeded = false, IsUserError = true, UserFriendlyErrorMessage = EmbeddedLocalization.GetTranslation("NoBarcode", context) };
        }

        if (settings.TrimValuesInsideBarcode)
        {
            barcode = barcode.Trim();
        }

        if (settings.RemoveWhiteSpaceInsideBarcode)
        {
            barcode = new string(barcode.Where(c => !char.IsWhiteSpace(c)).ToArray());
        }

        var entities = new DispatchMobileEntities(context.Engine) { BarcodeRaw = barcode, DecodedBarcode = new BarcodeMatchResult { Barcode = barcode } };
        if (settings.DecodeBarcodeUsingKnownFormats)
        {
            var driver = MobileDispatchHelpers.GetDriverContext(context);
            var formats = driver == null || driver.Cache == null || driver.Cache.ConfBarcodes == null ? new System.Collections.Generic.List<BarcodeConfiguration>() : driver.Cache.ConfBarcodes;
            foreach (var format in formats.Where(f => f != null && !string.IsNullOrEmpty(f.Pattern)))
            {
                var match = Regex.Match(barcode, format.Pattern);
                if (!match.Success)
                {
                    continue;
                }

                entities.DecodedBarcode = Decoded(barcode, format, match.Groups.Count > 1 ? match.Groups[1].Value : match.Value);
                break;
            }

            if (!entities.DecodedBarcode.IsMatching && !string.IsNullOrWhiteSpace(settings.OnBarcodeDecodingFailed))
            {
                var failed = WorkflowEngine.Exec(settings.OnBarcodeDecodingFailed, context);
                return new WorkflowResponse<IDispatchMobileEntities> { Succeeded = failed.Succeeded, StopProcess = true, Data = entities, UserFriendlyErrorMessage = failed.UserFriendlyErrorMessage };
            }
        }

        return new WorkflowResponse<IDispatchMobileEntities> { Succeeded = true, Data = entities };
    }

    private static BarcodeMatchResult Decoded(string barcode, BarcodeConfiguration format, string value)
    {
        var result = new BarcodeMatchResult { Barcode = barcode, IsMatching = true, Configuration = format };
        int id;
        switch (format.Reference)
        {
            case BarcodeRefEnum.MissionId:
                if (int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out id))
                {
                    result.IdOt = id;
                }

                break;
            case BarcodeRefEnum.Ref1:
                result.Reference1 = value;
                break;
            case BarcodeRefEnum.Ref2:
                result.Reference2 = value;
                break;
            case BarcodeRefEnum.Ref3:
                result.Reference3 = value;
                break;
            case BarcodeRefEnum.AdressId:
                if (int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out id))
                {
                    result.AddressId = id;
                }

                break;
            case BarcodeRefEnum.PackageBarcode:
                result.PackageCode = value;
                break;
        }

        return result;
    }

    internal sealed partial class ElementMetierState
    {
        internal bool DecodeBarcodeUsingKnownFormats { get => enabled; set => enabled = value; }

        internal TorreRix.Engine.ElementMetierEnum BarcodeEntityBusinessObject { get => elementType; set => elementType = value; }

        internal string SpecificBarcodePatterns { get => firstText; set => firstText = value; }

        internal string OnBarcodeDecodingFailed { get => secondText; set => secondText = value; }

        internal string SpecificBarcodeConfigurationName { get => thirdText; set => thirdText = value; }

        internal bool TrimValuesInsideBarcode { get => firstFlag; set => firstFlag = value; }

        internal bool RemoveWhiteSpaceInsideBarcode { get => secondFlag; set => secondFlag = value; }
    }
}
