/*
 * Transport date settings: a month count, which cannot be negative, measured from a reference
 * date, plus optional UTC bounds.
 */
using System;

namespace TorreRix.Engine.API.DispatchMobile {
    public class TransportDateFilter {
        public uint OrdersVisibilityInMonths { get; set; }

        public OrdersVisibilityReferenceDate OrdersVisibilityReferenceDate { get; set; }

        public DateTime? FromDateUtc { get; set; }

        public DateTime? ToDateUtc { get; set; }
    }
}
