/*
 * Copies one package history line and stores both its UTC date and a local date, which the
 * workflow context converts once at construction. The relative-time properties are left out of XML
 * and JSON serialization. Each one is recomputed on every read against a fresh context from
 * CreateWorkflowContext, so their values move as time passes while DateLocal stays fixed.
 */
using System.Xml.Serialization;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.ExtensionMethods;
using TorreRix.Engine.Tools;
using TorreRix.Engine.ViewModels.Common;
using Newtonsoft.Json;

namespace TorreRix.Engine.ViewModels.DispatchMobile
{
    public sealed class PackageHistoryLineViewModel : ViewModelBase
    {
        /// <summary>
        /// There is no null check on line, so a null line fails at its first member access.
        /// </summary>
        public PackageHistoryLineViewModel(PackageHistoryLine line, WorkflowContext workflowContext) : base(workflowContext)
        {
            // A missing driver id is stored as 0.
            this.DriverId = line.DriverId ?? default(int);
            this.StateCode = line.StateCode;
            this.Comment = line.Comment;
            this.DispatchUserId = line.DispatchUserId;
            this.DateUtc = line.DateUtc;
            // This reads the DateUtc property set just above, so it must come after that
            // assignment.
            this.DateLocal = DateUtc.UtcToLocal(workflowContext);
        }

        public int DriverId { get; set; }

        public string StateCode { get; set; }

        public string Comment { get; set; }

        public int DispatchUserId { get; set; }

        public System.DateTime DateUtc { get; set; }

        public System.DateTime DateLocal { get; set; }

        [XmlIgnore, JsonIgnore]
        internal string DateTimeFormatted
        {
            get
            {
                // Returns the local date as text relative to now, formatted by the shared date
                // helper.
                return DateTimeTools.FormatRelativeDate(DateLocal, CreateWorkflowContext());
            }
        }

        [XmlIgnore, JsonIgnore]
        internal int DiffFromNowInDay
        {
            get
            {
                return DateLocal.DaysFromToday(CreateWorkflowContext());
            }
        }

        [XmlIgnore, JsonIgnore]
        internal int DiffFromNowInHour
        {
            get
            {
                return DateLocal.HoursFromLocal(CreateWorkflowContext());
            }
        }

        [XmlIgnore, JsonIgnore]
        internal int DiffFromNowInMinute
        {
            get
            {
                return DateLocal.MinutesFromLocal(CreateWorkflowContext());
            }
        }

        [XmlIgnore, JsonIgnore]
        internal int DiffFromNowInSecond
        {
            get
            {
                return DateLocal.DiffFromNowInSecond(CreateWorkflowContext());
            }
        }
    }
}
