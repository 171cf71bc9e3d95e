using TorreRix.Engine;

/// <summary>
/// The option types' interface properties, over their fields.
/// </summary>
internal static partial class ShipmentStateHelpers
{
    internal sealed partial class TextOption
    {
        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }
    }

    internal sealed partial class OptionWithRoute
    {
        public PaginationState Schedule
        {
            get { return schedule; }
            set { schedule = value; }
        }

        public CodeListHolder Span
        {
            get { return span; }
            set { span = value; }
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }
    }

    internal sealed partial class DetailedOption
    {
        public CodeListHolder Span
        {
            get { return span; }
            set { span = value; }
        }

        public PaginationState Schedule
        {
            get { return schedule; }
            set { schedule = value; }
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }
    }

    internal sealed partial class SelectableOption
    {
        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }
    }

    internal sealed partial class RangedOption
    {
        public CodeListHolder Span
        {
            get { return span; }
            set { span = value; }
        }

        public PaginationState Schedule
        {
            get { return schedule; }
            set { schedule = value; }
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }
    }

    internal sealed partial class PeriodOption
    {
        public CodeListHolder Span
        {
            get { return span; }
            set { span = value; }
        }

        public PaginationState Schedule
        {
            get { return schedule; }
            set { schedule = value; }
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }
    }

    internal sealed partial class PrefixedOption
    {
        public CodeListHolder Span
        {
            get { return span; }
            set { span = value; }
        }

        public PaginationState Schedule
        {
            get { return schedule; }
            set { schedule = value; }
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }
    }

    internal sealed partial class KeyedOption
    {
        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }

        public object Payload
        {
            get { return payload; }
            set { payload = value; }
        }
    }

    internal sealed partial class NamedOption
    {
        public CodeListHolder Span
        {
            get { return span; }
            set { span = value; }
        }

        public PaginationState Schedule
        {
            get { return schedule; }
            set { schedule = value; }
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }
    }

    internal sealed partial class SpanOption
    {
        public CodeListHolder Span
        {
            get { return span; }
            set { span = value; }
        }

        public PaginationState Schedule
        {
            get { return schedule; }
            set { schedule = value; }
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }
    }

    internal sealed partial class IdentifiedOption
    {
        public CodeListHolder Span
        {
            get { return span; }
            set { span = value; }
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }
    }

    internal sealed partial class HiddenOption
    {
        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }

        public object Payload
        {
            get { return payload; }
            set { payload = value; }
        }
    }

    internal sealed partial class ReadyOption
    {
        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }

        public object Payload
        {
            get { return payload; }
            set { payload = value; }
        }
    }

    internal sealed partial class MembershipOption
    {
        public CodeListHolder Span
        {
            get { return span; }
            set { span = value; }
        }

        public PaginationState Schedule
        {
            get { return schedule; }
            set { schedule = value; }
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }
    }
}
