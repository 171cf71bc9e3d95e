/*
 * Groups five sealed criteria classes inside a static holder. Each of them pairs a List<int> ct
 * with a List<string> cc, and three of them extend base types declared elsewhere in the engine.
 * Fields that are never assigned read as null for lists and strings and as 0 for ints.
 */
#pragma warning disable 169
#pragma warning disable 414
#pragma warning disable 239
using System.Collections.Generic;

internal static partial class AddressFilterCapture
{
    public sealed class SearchCriteria
    {
        private List<int> ct;

        private List<string> cc;

        private int proximityInMeter;
    }

    /// <summary>
    /// Because it derives from MissionQueries.MissionQueryOptions, an instance fits wherever that
    /// base type is expected, and it carries four lists on top.
    /// </summary>
    public sealed class BatchCriteria : MissionQueries.MissionQueryOptions
    {
        private List<int> ct;

        private List<string> cc;

        private List<int> ctAutorise;

        private List<string> ccAutorise;
    }

    public sealed class PageCriteria
    {
        private List<int> ct;

        private List<string> cc;

        private string codeTypeOrdre;

        private int orderbyIndex;
    }

    public sealed class ExtendedCriteria : ShipmentWorkflowHelpers.PickupDeliveryState
    {
        private List<int> ct;

        private List<string> cc;

        private List<int> ctAutorise;

        private List<string> ccAutorise;
    }

    public sealed class CountCriteria : TrackingFilters.TrackingOptions
    {
        private List<int> ct;

        private List<string> cc;

        private int orderbyIndex;
    }
}
