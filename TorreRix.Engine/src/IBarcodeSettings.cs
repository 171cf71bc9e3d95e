/*
 * Read-only barcode options: all seven members are getters, mixing flags, strings and an
 * ElementMetierEnum. Consumers can read them through this interface but not change them.
 */
#pragma warning disable 169
#pragma warning disable 414
#pragma warning disable 239
using Newtonsoft.Json;
using System.Xml.Serialization;
using TorreRix.Engine;

internal interface IBarcodeSettings
{
    bool RemoveWhiteSpaceInsideBarcode { get; }

    bool TrimValuesInsideBarcode { get; }

    string SpecificBarcodePatterns { get; }

    bool DecodeBarcodeUsingKnownFormats { get; }

    string OnBarcodeDecodingFailed { get; }

    string SpecificBarcodeConfigurationName { get; }

    ElementMetierEnum BarcodeEntityBusinessObject { get; }
}
