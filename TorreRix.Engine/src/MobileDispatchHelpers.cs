/*
 * Holds shared state for mobile dispatch queries: one static request executor, a fixed results
 * page limit of 300, and nested classes carrying filter, option and result values. The nested
 * classes are plain field holders. The two classes with constructors seed their defaults through
 * overloaded setters, so each literal's type decides which setter runs.
 */
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.API.DispatchMobile.Request;
using TorreRix.Engine.Core;
using System;
using System.Collections.Generic;

internal static partial class MobileDispatchHelpers
{
    /// <summary>
    /// One executor is shared by every caller through this static field. Nothing here assigns it,
    /// so it stays null until other code sets it.
    /// </summary>
    private static RequestDispatcher.IRequestExecutor executor;

    /// <summary>
    /// Being static readonly, the value 300 is fixed when the type initializes and cannot be
    /// reassigned afterwards.
    /// </summary>
    internal static readonly Int32 RESULTS_PAGE_LIMIT = 300;

    internal sealed partial class LoadBalanceOptions
    {
        private bool enabled;
        private List<int> ids1;
        private List<int> ids2;
        private List<int> ids3;
        private int count;
        private uint limit;

        public LoadBalanceOptions()
        {
            // The literal 50 is an int and 200u is a uint, so these two calls bind to different
            // SetDefault overloads. Dropping the u suffix would send 200 to the int overload
            // instead.
            SetDefault(50);
            SetDefault(200u);
        }
    }

    internal sealed partial class TransportFilter
    {
        private bool flag1;
        private bool flag2;
        private bool flag3;
        private bool flag4;
        private List<int> ids1;
        private int count1;
        private uint limit1;
        private bool flag5;
        private bool flag6;
        private bool flag7;
        private string text1;
        private int count2;
        private string text2;
        private List<int> ids2;
        private List<string> codes1;
        private int count3;
        private uint limit2;
        private List<int> ids3;
        private List<int> ids4;
        private List<int> ids5;
        private bool flag8;
        private string text3;
        private string text4;
        private string text5;
        private string text6;
        private List<int> ids6;
        private GetTransportsLinehaulType linehaulType;
        private bool flag9;
        private bool flag10;
        private string text7;
        private string text8;
        private string text9;
        private string text10;
        private string text11;
        private string text12;
        private string text13;
        private string text14;
        private string text15;
        private string text16;
        private List<OrderStateEnum> orderStates;
        private bool flag11;
        private bool flag12;
        private bool flag13;
        private bool flag14;
        private string text17;
        private bool flag15;
        private bool flag16;
        private List<string> codes2;
        /// <summary>
        /// A nullable bool keeps three states, so null can stand apart from both true and false.
        /// </summary>
        private bool? optionalFlag;
        private List<string> codes3;
        private List<string> codes4;
        private List<string> codes5;
        private List<string> codes6;
        /// <summary>
        /// The nullable enum lets an absent dock state be told apart from any real enum value.
        /// </summary>
        private TransportDockStateEnum? dockState;
        private bool flag17;
        private bool flag18;
        private bool flag19;
        private TransportDateFilter dateFilter;
        private bool flag20;
        private PaginationState pagination;

        public TransportFilter()
        {
            // Overload resolution is driven by each argument's type: true picks a bool overload,
            // 50 an int one, 50u a uint one, and the enum value an enum one. The two SetDefault
            // calls with 50 and 50u therefore reach different setters despite the same number.
            SetOption(true);
            SetDefault(50);
            SetDefault(50u);
            SetOption(50);
            SetLimit(50u);
            SetDefault(GetTransportsLinehaulType.None);
        }
    }

    internal sealed class TimeWindow
    {
        private bool flag1;
        private bool flag2;
        private bool flag3;
        private bool flag4;
        /// <summary>
        /// Nullable bounds let either end of the window be left open as null.
        /// </summary>
        private long? start;
        private long? end;
        private bool flag5;
    }

    internal sealed class PackageSummary
    {
        private int id;
        private bool flag1;
        private string text1;
        private string text2;
        private bool flag2;
        private string text3;
        private string text4;
        private bool flag3;
        private bool flag4;
        private string text5;
        private int count;
    }

    internal sealed class LabelInfo
    {
        private string text1;
        private string text2;
        private string text3;
        private int count;
    }

    internal sealed class DateRangeMetrics
    {
        private FlowNumeric value1;
        private FlowNumeric value2;
        private FlowNumeric value3;
        /// <summary>
        /// Non-nullable DateTime fields default to DateTime.MinValue when unset, unlike the
        /// nullable bounds in NullableDateRange.
        /// </summary>
        private DateTime start;
        private DateTime end;
        private List<string> codes;
    }

    internal sealed partial class NullableDateRange
    {
        /// <summary>
        /// Null marks a missing start or end, which plain DateTime fields could not express.
        /// </summary>
        private DateTime? start;
        private DateTime? end;
        private bool flag;
    }
}
