/*
 * Display contract for missions: flags, custom labels and headers, sort and point-type choices,
 * and grouping filters. Most filters and id lists are plain strings. SettingsHolder then nests a
 * sealed class with five private value fields.
 */
#pragma warning disable 169
#pragma warning disable 414
#pragma warning disable 239
using System.Xml.Serialization;
using Newtonsoft.Json;
using TorreRix.Engine;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Attributes;

internal interface IMissionDisplaySettings
{
    /// <summary>
    /// UseContext and UseDataSourceInsteadOfContext are separate bools, so both can be true at
    /// once; the interface does not resolve that case.
    /// </summary>
    bool UseContext { get; set; }

    bool HideTrackedTransport { get; set; }

    bool HideMutualizedRegularTransport { get; set; }

    bool ShowServiceColor { get; set; }

    bool HideAllIcons { get; set; }

    ShipmentDisplayEnum ForcedTransportDisplayType { get; set; }

    string Sort { get; set; }

    string CustomMissionIdLabel { get; set; }

    string CustomAddressDetailLabel { get; set; }

    string CustomAddressNameLabel { get; set; }

    string CustomPlannedDateLabel { get; set; }

    string CustomTransportStatusLabel { get; set; }

    string AdditionalPickupLabel { get; set; }

    string AdditionalDeliveryLabel { get; set; }

    string PickupHeader { get; set; }

    string DeliveryHeader { get; set; }

    PointVisualSortEnum PointTypeSort { get; set; }

    /// <summary>
    /// Both exclusion lists are single strings, not collections, so splitting them into ids is left
    /// to whoever reads them.
    /// </summary>
    string ExcludedPickupAddressIds { get; set; }

    string ExcludedDeliveryAddressIds { get; set; }

    EnlevementLivraisonEnum OnlyDisplayPointType { get; set; }

    bool UseDataSourceInsteadOfContext { get; set; }

    MissionFieldsGroupEnum GroupTransportBy { get; set; }

    /// <summary>
    /// Grouping filters come as Only/Except pairs for services, customers, customer families and
    /// state codes. Both halves of a pair can be set together, and the interface sets no precedence
    /// between them.
    /// </summary>
    string GroupTransportOnlyForServices { get; set; }

    string GroupTransportExceptForServices { get; set; }

    string GroupTransportExceptForCustomers { get; set; }

    string GroupTransportOnlyForCustomers { get; set; }

    string GroupTransportExceptForCustomerFamilies { get; set; }

    string GroupTransportOnlyForCustomerFamilies { get; set; }

    string GroupTransportExceptForStateCodes { get; set; }

    string GroupTransportOnlyForStateCodes { get; set; }

    bool DisplayCompleteAddressOfFirstGroupedTransport { get; set; }

    bool IgnoreEmptyAddressPartInGroupedTransport { get; set; }
}

internal static class SettingsHolder
{
    /// <summary>
    /// Sealed nested class with only private fields and no members, so nothing outside it can read
    /// or write them except through reflection.
    /// </summary>
    internal sealed class FieldValues
    {
        private string text;
        /// <summary>
        /// Nullable ints, so an unset number reads as null rather than 0.
        /// </summary>
        private int? firstNumber;
        private int? secondNumber;
        private string firstText;
        private string secondText;
    }
}
