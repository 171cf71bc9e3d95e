/*
 * Builds the display text for one dispatch waypoint: address lines from the waypoint's address and
 * linked waypoints, a tracked label, a package count summary, and scheduled date labels. The
 * private setters read the WayPoint and LinkedWaypoints properties, which only this class can
 * assign, so those must be set before any setter or FullStreet runs. SetTrackedItems reads the
 * four package count properties, so the counts must be filled first. SetScheduledDate hands over
 * to SetNowScheduledDate when the local scheduled time is end of day. Times are converted from UTC
 * through the workflow context and formatted with the French culture.
 */
namespace TorreRix.Engine.ViewModels.DispatchMobile {
    using TorreRix.Engine.API.DispatchMobile;
    using TorreRix.Engine.Core.ExtensionMethods;
    using TorreRix.Engine.Core.Interfaces;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.Contracts;
    using System.Globalization;
    using System.Xml.Serialization;
    using TorreRix.Engine.ExtensionMethods;
    using TorreRix.Engine.Tools;
    using Newtonsoft.Json;

    public partial class WayPointSummaryViewModel : WayPointAndMissionViewModel {
        public string PackageSynthesis { get; set; }

        public string FullAddressLine1 { get; set; }

        public string FullAddressLine2 { get; set; }

        public bool IsOptional { get; set; }

        public int AddressId { get; set; }

        public string TrackedLabel { get; set; }

        public string ScheduledDateLabel { get; set; }

        public string FormattedScheduledDateTime { get; set; }

        public bool IsTracked { get; set; }

        public bool IsPickup { get; set; }

        public bool HasAnomaly { get; set; }

        public int RegularOrderId { get; set; }

        [XmlIgnore, JsonIgnore]
        public bool HasIssue {
            get {
                return this.HasPackageNotPickedButAnnonced || this.HasAnomaly;
            }
        }

        public bool HasPackageNotPickedButAnnonced { get; set; }

        public int PickedPackagesCount { get; set; }

        public int AnomalyPackagesCount { get; set; }

        public int DelivredPackagesCount { get; set; }

        public int AnnouncedPackagesCount { get; set; }

        /// <summary>
        /// Source waypoint read by every setter and by FullStreet; with a private setter only this
        /// class can assign it.
        /// </summary>
        internal WayPoint WayPoint { get; private set; }

        internal List<WayPoint> LinkedWaypoints { get; private set; }

        public List<PackageViewModel> Packages { get; set; }

        /// <summary>
        /// Without an address the method returns early, so AddressId and both address lines keep
        /// their previous values.
        /// </summary>
        private void SetAddress() {
            if (this.WayPoint.WayPointAddress == null)
                return;
            this.AddressId = this.WayPoint.WayPointAddress.AddressId;
            var line = this.WayPoint.WayPointAddress.Name;

            // With more than one linked waypoint the count is added to the name, e.g. name "Depot"
            // with 3 links gives "Depot +3 ", and an empty name gives "3 +".
            if (this.LinkedWaypoints.SafeListCount() > 1) {
                if (line.IsNullOrWhiteSpace())
                    line = string.Format(CultureInfo.InvariantCulture, "{0} +", this.LinkedWaypoints.SafeListCount());
                else
                    line = string.Format(CultureInfo.InvariantCulture, "{0} +{1} ", line, this.LinkedWaypoints.SafeListCount());
            }
            // Joins the name with FullStreet and trims only the ends, so a missing name or street
            // leaves no leading or trailing space.
            this.FullAddressLine1 =
                string.Format(CultureInfo.InvariantCulture, "{0} {1}", line, this.FullStreet).SafeTrim();
            // Extra address lines are appended after a comma unless they are blank or are
            // http/https URLs.
            if (!this.WayPoint.WayPointAddress.AddressLine1.IsNullOrWhiteSpace() && !this.WayPoint.WayPointAddress.AddressLine1.IsHttpOrHttpsUrl())
                this.FullAddressLine1 += string.Format(CultureInfo.InvariantCulture, ", {0}", this.WayPoint.WayPointAddress.AddressLine1);

            if (!this.WayPoint.WayPointAddress.AddressLine2.IsNullOrWhiteSpace() && !this.WayPoint.WayPointAddress.AddressLine2.IsHttpOrHttpsUrl())
                this.FullAddressLine1 += string.Format(CultureInfo.InvariantCulture, ", {0}", this.WayPoint.WayPointAddress.AddressLine2);

            // Formats as "City Zip - Country" with no blank checks, so missing parts leave bare
            // separators.
            this.FullAddressLine2 = string.Format(CultureInfo.InvariantCulture,
                                                   "{0} {1} - {2}", this.WayPoint.WayPointAddress.City,
                                                   this.WayPoint.WayPointAddress.ZipCode, this.WayPoint.WayPointAddress.Country);
        }

        /// <summary>
        /// The tracked label starts with the translated "ok" text and then gets the transit start
        /// time, if one exists.
        /// </summary>
        private void SetTrackedItems(WorkflowContext workflowContext) {
            this.TrackedLabel =
                string.Format(CultureInfo.InvariantCulture, "{0}",
                              EmbeddedLocalization.GetTranslation("dispTrackedOk", workflowContext));
            if (WayPoint.Details != null) {
                if (WayPoint.Details.DriverBeginningTransitUtcDate != null) {
                    // Today's transit (comparing UTC dates) shows only the short local time; any
                    // other day shows the full date-time pattern.
                    this.TrackedLabel += (DateTime.UtcNow.Date == WayPoint.Details.DriverBeginningTransitUtcDate.Value.Date)
                                                ? WayPoint.Details.DriverBeginningTransitUtcDate.Value
                                                      .UtcToLocal(workflowContext)
                                                      .ToString(DateTimeTools.ShortTimeFormat,
                                                                EmbeddedLocalization.FrenchCultureInfo)
                                                : WayPoint.Details.DriverBeginningTransitUtcDate.Value
                                                      .UtcToLocal(workflowContext)
                                                      .ToString(DateTimeTools.DateTimePattern,
                                                                EmbeddedLocalization.FrenchCultureInfo);
                } 
            }
            // When announced packages exist the summary has four "label: count" parts; otherwise
            // the announced part is dropped, e.g. announced 0, picked 2 gives "Picked: 2 -
            // Delivered: …" with translated labels.
            this.PackageSynthesis = AnnouncedPackagesCount > 0 ? string.Format(CultureInfo.InvariantCulture, "{0}: {1} - {2}: {3} - {4}: {5} - {6}: {7}",
                    EmbeddedLocalization.GetTranslation("dispAnnounced", workflowContext), AnnouncedPackagesCount,
                    EmbeddedLocalization.GetTranslation("dispPicked", workflowContext), PickedPackagesCount,
                    EmbeddedLocalization.GetTranslation("dispDelivered", workflowContext), DelivredPackagesCount,
                    EmbeddedLocalization.GetTranslation("dispAnomalies", workflowContext), AnomalyPackagesCount)
                : string.Format(CultureInfo.InvariantCulture, "{0}: {1} - {2}: {3} - {4}: {5}",
                    EmbeddedLocalization.GetTranslation("dispPicked", workflowContext), PickedPackagesCount,
                    EmbeddedLocalization.GetTranslation("dispDelivered", workflowContext), DelivredPackagesCount,
                    EmbeddedLocalization.GetTranslation("dispAnomalies", workflowContext), AnomalyPackagesCount);   
        }

        [XmlIgnore, JsonIgnore]
        internal string FullStreet {
            get {
                if (!WayPoint.WayPointAddress.StreetNumber.IsNullOrWhiteSpace() && !WayPoint.WayPointAddress.Street.IsNullOrWhiteSpace()) {
                    return string.Format(CultureInfo.InvariantCulture, "{0} {1}", WayPoint.WayPointAddress.StreetNumber, WayPoint.WayPointAddress.Street).SafeTrim();
                }
                return WayPoint.WayPointAddress.Street.IsNullOrWhiteSpace() ? string.Empty : WayPoint.WayPointAddress.Street.SafeTrim();
            }
        }

        /// <summary>
        /// Fills ScheduledDateLabel with a condition prefix, a time, and an optional delay suffix,
        /// plus FormattedScheduledDateTime with the full local date and time.
        /// </summary>
        private void SetScheduledDate(WorkflowContext workflowContext) {
            var scheduledLocal = WayPoint.ScheduledUtcDate.UtcToLocal(workflowContext);
            // A local end-of-day time takes the "now" path instead and skips the delay suffix.
            if (DateTimeExtensions.IsEndOfDay(scheduledLocal)) {
                this.SetNowScheduledDate(workflowContext);
                return;
            }
            // After and Exactly map to their translated labels, and any other condition yields an
            // empty prefix.
            var label = WayPoint.ScheduledDateCondition == RelDate.After ? EmbeddedLocalization.GetTranslation(".dateTime", workflowContext) : WayPoint.ScheduledDateCondition == RelDate.At ? EmbeddedLocalization.GetTranslation(".preciseDateTime", workflowContext) : "";
            this.ScheduledDateLabel = label;
            this.FormattedScheduledDateTime =
                WayPoint.ScheduledUtcDate.UtcToLocal(workflowContext).ToString(DateTimeTools.FullDateAndTimeFormat,
                                                                               EmbeddedLocalization.FrenchCultureInfo);
            // A scheduled date equal to today's local date shows only the short time, other dates
            // the full pattern.
            ScheduledDateLabel += (scheduledLocal.Date == DateTimeTools.GetLocal(workflowContext).Date)
                                         ? scheduledLocal.ToString(DateTimeTools.ShortTimeFormat,
                                                                   EmbeddedLocalization.FrenchCultureInfo)
                                         : scheduledLocal.ToString(DateTimeTools.DateTimePattern,
                                                                   EmbeddedLocalization.FrenchCultureInfo);
            // A zero or negative delay adds no suffix.
            if (WayPoint.MinuteDelay <= 0)
                return;
            var timeWithDelay = WayPoint.ScheduledUtcDate.AddMinutes(WayPoint.MinuteDelay);
            // Counts UTC calendar days crossed by the delay, e.g. scheduled 23:00 UTC with 90
            // minutes gives 00:30 the next day, so i is 1 and the suffix reads " (time +1".
            var i = (int)(timeWithDelay.Date - WayPoint.ScheduledUtcDate.Date).TotalDays;
            ScheduledDateLabel +=
                (i <= 0)
                    ? string.Format(CultureInfo.InvariantCulture, " ({0} ", timeWithDelay.UtcToLocal(workflowContext).ToString(DateTimeTools.ShortTimeFormat,
                                                                   EmbeddedLocalization.FrenchCultureInfo))
                    : string.Format(CultureInfo.InvariantCulture, " ({0} +{1}", timeWithDelay.UtcToLocal(workflowContext).ToString(DateTimeTools.ShortTimeFormat,
                                                                   EmbeddedLocalization.FrenchCultureInfo), i);
        }

        /// <summary>
        /// Sets the label for a waypoint whose scheduled time is end of day.
        /// </summary>
        private void SetNowScheduledDate(WorkflowContext workflowContext) {
            // Holds the UTC calendar date of the schedule, which is compared with today's UTC
            // date.
            var scheduledLocal = WayPoint.ScheduledUtcDate.Date;
            
            // The translated "now" text is used when that date is today; otherwise the local
            // scheduled time is shown in the time pattern.
            ScheduledDateLabel = DateTime.UtcNow.Date == scheduledLocal.Date
                                     ? EmbeddedLocalization.GetTranslation(".nowDateTime", workflowContext)
                                     : WayPoint.ScheduledUtcDate.UtcToLocal(workflowContext).ToString(
                                         DateTimeTools.TimePattern,
                                         EmbeddedLocalization.FrenchCultureInfo);
            // The full formatted value is built from today per the workflow context, not from the
            // scheduled date.
            scheduledLocal = DateTimeTools.GetToday(workflowContext);
            FormattedScheduledDateTime =
                scheduledLocal.ToString(DateTimeTools.FullDateAndTimeFormat, EmbeddedLocalization.FrenchCultureInfo);
        }
    }
}
