/*
 * Declares nested option classes that each implement IToggleable and mix in ISchedulable, IRanged
 * or IPayloadHolder. Their enabled, schedule, span and payload fields line up with those interface
 * members. The remaining string, date, list and count fields hold values specific to each option
 * kind.
 */
using TorreRix.Engine;
using System;
using System.Collections.Generic;

internal static partial class ShipmentStateHelpers
{
    internal sealed partial class TextOption : SerializationHelpers.IToggleable, SerializationHelpers.IdentityContract
    {
        private string text;
        private bool enabled;
    }

    internal sealed partial class OptionWithRoute : SerializationHelpers.ISchedulable, SerializationHelpers.IdentityContract, SerializationHelpers.IRanged, SerializationHelpers.IToggleable
    {
        private bool enabled;
        private PaginationState schedule;
        private CodeListHolder span;
        /// <summary>
        /// This flag is separate from enabled, so it carries a second boolean state of its own.
        /// </summary>
        private bool flag;
    }

    internal sealed partial class DetailedOption : SerializationHelpers.IRanged, SerializationHelpers.IdentityContract, SerializationHelpers.ISchedulable, SerializationHelpers.IToggleable
    {
        /// <summary>
        /// Five free strings sit alongside the span and schedule required by IRanged and
        /// ISchedulable.
        /// </summary>
        private string text1;
        private string text2;
        private string text3;
        private string text4;
        private string text5;
        private CodeListHolder span;
        private PaginationState schedule;
        private bool enabled;
    }

    internal sealed partial class SelectableOption : SerializationHelpers.IToggleable, SerializationHelpers.IdentityContract
    {
        /// <summary>
        /// Implementing only IToggleable, this option carries just the enabled state.
        /// </summary>
        private bool enabled;
    }

    internal sealed partial class RangedOption : SerializationHelpers.IRanged, SerializationHelpers.IdentityContract, SerializationHelpers.ISchedulable, SerializationHelpers.IToggleable
    {
        private string text1;
        private string text2;
        private string text3;
        private string text4;
        private CodeListHolder span;
        private PaginationState schedule;
        private bool enabled;
    }

    internal sealed partial class PeriodOption : SerializationHelpers.IRanged, SerializationHelpers.IdentityContract, SerializationHelpers.ISchedulable, SerializationHelpers.IToggleable
    {
        private CodeListHolder span;
        private PaginationState schedule;
        /// <summary>
        /// Nullable from and to allow either end of the period to be left open as null.
        /// </summary>
        private DateTime? from;
        private DateTime? to;
        private bool enabled;
        private string text;
    }

    internal sealed partial class PrefixedOption : SerializationHelpers.IRanged, SerializationHelpers.IdentityContract, SerializationHelpers.ISchedulable, SerializationHelpers.IToggleable
    {
        private string text1;
        private string text2;
        private CodeListHolder span;
        private PaginationState schedule;
        private bool enabled;
    }

    internal sealed partial class KeyedOption : SerializationHelpers.IToggleable, SerializationHelpers.IdentityContract, SerializationHelpers.IPayloadHolder
    {
        /// <summary>
        /// A string key is paired here with the untyped payload from IPayloadHolder.
        /// </summary>
        private string key;
        private bool enabled;
        private object payload;
    }

    internal sealed partial class NamedOption : SerializationHelpers.IRanged, SerializationHelpers.IdentityContract, SerializationHelpers.ISchedulable, SerializationHelpers.IToggleable
    {
        private string text1;
        private string text2;
        private CodeListHolder span;
        private PaginationState schedule;
        private bool enabled;
    }

    internal sealed partial class SpanOption : SerializationHelpers.IRanged, SerializationHelpers.IdentityContract, SerializationHelpers.ISchedulable, SerializationHelpers.IToggleable
    {
        /// <summary>
        /// An int count is added to the usual span, schedule and enabled fields.
        /// </summary>
        private CodeListHolder span;
        private PaginationState schedule;
        private bool enabled;
        private int count;
    }

    internal sealed partial class IdentifiedOption : SerializationHelpers.IRanged, SerializationHelpers.IdentityContract, SerializationHelpers.IToggleable
    {
        /// <summary>
        /// Without ISchedulable, this class has no schedule field, only an id, a span and the
        /// enabled flag.
        /// </summary>
        private string id;
        private CodeListHolder span;
        private bool enabled;
    }

    internal sealed partial class HiddenOption : SerializationHelpers.IToggleable, SerializationHelpers.IdentityContract, SerializationHelpers.IPayloadHolder
    {
        /// <summary>
        /// The extra text field distinguishes this payload holder from ReadyOption, which has only
        /// enabled and payload.
        /// </summary>
        private bool enabled;
        private object payload;
        private string text;
    }

    internal sealed partial class ReadyOption : SerializationHelpers.IToggleable, SerializationHelpers.IdentityContract, SerializationHelpers.IPayloadHolder
    {
        private bool enabled;
        private object payload;
    }

    internal sealed partial class MembershipOption : SerializationHelpers.IRanged, SerializationHelpers.IdentityContract, SerializationHelpers.ISchedulable, SerializationHelpers.IToggleable
    {
        private string text1;
        private string text2;
        private List<string> codes1;
        /// <summary>
        /// Two InclusionEnum values sit beside the two code lists, likely one inclusion setting for
        /// each list.
        /// </summary>
        private InclusionEnum inclusion1;
        private InclusionEnum inclusion2;
        private List<string> codes2;
        private CodeListHolder span;
        private PaginationState schedule;
        private bool enabled;
    }
}
