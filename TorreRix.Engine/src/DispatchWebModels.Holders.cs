internal static partial class DispatchWebModels
{
    /// <summary>
    /// Wraps a single bool, which reads false until it is set.
    /// </summary>
    public sealed class OrderingPartyFlag
    {
        private bool value;
    }

    internal sealed partial class ShipmentRowSet
    {
        /// <summary>
        /// Each row maps string keys to object values, so a reader must cast every value to its
        /// real type.
        /// </summary>
        private System.Collections.Generic.List<System.Collections.Generic.Dictionary<string, object>> rows;

        /// <summary>
        /// Same IntPairHolder type as ShipmentListHolder.range, so both row sets carry the same
        /// kind of two-int pair.
        /// </summary>
        private DispatchWebModels.IntPairHolder range;
    }

    public sealed partial class OrderingPartyHolder
    {
        private TorreRix.Engine.API.DispatchWeb.OrderingParty orderingParty;

        /// <summary>
        /// Defaults to false and travels alongside orderingParty in this holder.
        /// </summary>
        private bool alreadyExists;
    }

    internal sealed partial class ShipmentListHolder
    {
        /// <summary>
        /// Typed Shipment list, unlike the dictionary rows of ShipmentRowSet.
        /// </summary>
        private System.Collections.Generic.List<TorreRix.Engine.API.DispatchWeb.Shipment> shipments;

        private DispatchWebModels.IntPairHolder range;
    }

    internal sealed partial class ShipmentSearchCriteria
    {
        private System.Collections.Generic.List<TorreRix.Engine.Enums.DispatchWeb.ShipmentReferenceDate> referenceDates;

        /// <summary>
        /// startDate and endDate are non-nullable DateTime, so an unset date reads as
        /// DateTime.MinValue rather than null.
        /// </summary>
        private System.DateTime startDate;

        private System.DateTime endDate;

        private string firstText;

        private string secondText;

        private string thirdText;

        private string fourthText;

        /// <summary>
        /// The id and code lists below start null until assigned, not empty.
        /// </summary>
        private System.Collections.Generic.List<int> firstIds;

        private System.Collections.Generic.List<string> firstCodes;

        private System.Collections.Generic.List<string> secondCodes;

        private System.Collections.Generic.List<int> secondIds;

        private System.Collections.Generic.List<string> thirdCodes;

        private System.Collections.Generic.List<string> fourthCodes;

        private System.Collections.Generic.List<string> fifthCodes;

        private System.Collections.Generic.List<string> sixthCodes;

        private System.Collections.Generic.List<string> seventhCodes;

        private System.Collections.Generic.List<int> thirdIds;

        private System.Collections.Generic.List<string> eighthCodes;

        private bool flag;

        private PaginationState pagination;

        private string firstKey;

        private string secondKey;

        private string thirdKey;

        private TorreRix.Engine.Core.FlowBoolean firstOption;

        private TorreRix.Engine.Core.FlowBoolean secondOption;

        private TorreRix.Engine.Core.FlowBoolean thirdOption;
    }

    internal sealed class ShipmentRangeFilter
    {
        /// <summary>
        /// The range bounds are whole Shipment objects, not keys or numbers.
        /// </summary>
        private TorreRix.Engine.API.DispatchWeb.Shipment fromShipment;

        private TorreRix.Engine.API.DispatchWeb.Shipment toShipment;

        /// <summary>
        /// minimum and maximum are FlowNumeric values kept apart from the Shipment bounds above.
        /// </summary>
        private TorreRix.Engine.Core.FlowNumeric minimum;

        private TorreRix.Engine.Core.FlowNumeric maximum;

        private bool flag;
    }

    internal sealed class ReferenceTextHolder
    {
        private string firstReference;

        private string secondReference;

        private string thirdReference;
    }

    internal sealed class PayloadHolder
    {
        private CodeListHolder codeList;
    }

    internal sealed class ReportPaperHolder
    {
        private System.Collections.Generic.List<int> reportIds;

        /// <summary>
        /// count is stored apart from reportIds, and nothing in these fields keeps it equal to
        /// reportIds.Count.
        /// </summary>
        private int count;

        private TorreRix.Engine.API.DispatchWeb.ReportPaperOptions paperOptions;
    }

    internal sealed partial class IntPairHolder
    {
        /// <summary>
        /// Both ints default to 0 until set.
        /// </summary>
        private int first;

        private int second;
    }
}
