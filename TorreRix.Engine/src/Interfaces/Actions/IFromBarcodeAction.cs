namespace TorreRix.Engine.Actions.DispatchMobile
{
    /// <summary>
    /// An action that decodes a barcode into an entity.
    /// </summary>
    public interface IFromBarcodeAction
    {
        bool DecodeBarcodeUsingKnownFormats { get; }

        ElementMetierEnum BarcodeEntityBusinessObject { get; }

        string SpecificBarcodePatterns { get; }

        string OnBarcodeDecodingFailed { get; }

        bool TrimValuesInsideBarcode { get; }

        bool RemoveWhiteSpaceInsideBarcode { get; }

        string SpecificBarcodeConfigurationName { get; }
    }
}
