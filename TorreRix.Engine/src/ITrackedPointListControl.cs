/*
 * Display settings for a tracked-point list. They cover hiding optional untracked points, context
 * use, excluded pickup and delivery address ids held as strings, and grouping with customer
 * filters.
 */
using TorreRix.Engine;

internal interface ITrackedPointListControl
{
    bool HideOptionalUntrackedPoint { get; set; }

    bool UseContext { get; set; }

    string ExcludedPickupAddressIds { get; set; }

    string ExcludedDeliveryAddressIds { get; set; }

    WaypointFieldsGroupEnum GroupTrackedPointBy { get; set; }

    string GroupTrackedPointExceptForCustomers { get; set; }

    string GroupTrackedPointOnlyForCustomers { get; set; }
}
