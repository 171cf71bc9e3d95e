/*
 * Groups search date settings: SearchOverNMonths and both UTC bounds are strings, while the
 * reference date choice is an OrdersVisibilityReferenceDateEnum.
 */
using TorreRix.Engine.Enums.DispatchMobile;

namespace TorreRix.Engine.Interfaces.DispatchMobile
{
    public interface ITransportSearchDateScopeOverload
    {
        string SearchOverNMonths { get; set; }


        OrdersVisibilityReferenceDateEnum TransportVisibilityReferenceDate { get; set; }

        string FromDateUtc { get; set; }

        string ToDateUtc { get; set; }
    }
}
