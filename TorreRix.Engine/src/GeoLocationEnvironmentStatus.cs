/*
 * Records, for seven conditions that affect location tracking (GPS device, GPS option, GPS
 * permission, application running, power saving mode, privacy mode and user login), when each
 * entered its current state and which past intervals it spent in its favorable state, meaning the
 * state BuildEnvironmentReport does not penalize. The Set...State methods move each condition
 * between a pair of "since" timestamps and append a closed period to its list when the favorable
 * state ends. CloseOpenPeriods also cuts open periods at the last read time.
 * BuildEnvironmentReport checks each condition at a given instant and turns failures into remarks
 * and a quality percentage, while BuildStatusText prints the same history as text. The setters,
 * pruning, clearing and report work on the period lists under lockObj, and the last read time,
 * stamped whenever LastReadForSerializationPurpose is read, drives both CloseOpenPeriods and
 * IsTrackingDue.
 */
using TorreRix.Engine.Biz;
using TorreRix.Engine.ExtensionMethods;
using TorreRix.Engine.ServiceExternals;
using TorreRix.Engine.Tools;
using TorreRix.Engine.ViewModels;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

namespace TorreRix.Engine
{
    public partial class GeoLocationEnvironmentStatus
    {
        /// <summary>
        /// Non-null while the device is off. After SetGpsDeviceState runs, exactly one of this and
        /// _gpsDeviceOnSince is non-null, and when the device goes off this value becomes the End
        /// of the period appended to GpsDeviceOnPeriod.
        /// </summary>
        private DateTime? _gpsDeviceOffSince;
        /// <summary>
        /// Null si le device est actif depuis le démarrage de l'application
        /// </summary>
        public DateTime? GpsDeviceOffSince
        {
            get { return _gpsDeviceOffSince; }
            set
            {
                _gpsDeviceOffSince = value;
            }
        }

        /// <summary>
        /// Start of the current on period. contains treats the device as on at any instant at or
        /// after it, and CloseOpenPeriods may move it forward to now after saving the earlier part
        /// as a closed period.
        /// </summary>
        private DateTime? _gpsDeviceOnSince;
        /// <summary>
        /// Null si le device est inactif depuis le démarrage de l'application
        /// </summary>
        public DateTime? GpsDeviceOnSince
        {
            get { return _gpsDeviceOnSince; }
            set
            {
                _gpsDeviceOnSince = value;
            }
        }
        /// <summary>
        /// Closed on intervals. SetGpsDeviceState(false) and CloseOpenPeriods append to it, and
        /// PrunePeriodsBefore and ClearPeriods remove from it. contains searches it whenever the
        /// instant falls before the current on value or the device is off.
        /// </summary>
        private List<GeoLocationEnvironmentPeriod> _gpsDeviceOnPeriod;
        public List<GeoLocationEnvironmentPeriod> GpsDeviceOnPeriod
        {
            get { return _gpsDeviceOnPeriod; }
            set { _gpsDeviceOnPeriod = value; }
        }


        /// <summary>
        /// Non-null while permission is off. SetGpsPermissionState(false) sets it and closes the
        /// enabled period so that it ends at this value.
        /// </summary>
        private DateTime? _gpsPermissionDisabledSince;
        /// <summary>
        /// Null si le GPS est disponible depuis le démarrage de l'application
        /// </summary>
        public DateTime? GpsPermissionDisabledSince
        {
            get { return _gpsPermissionDisabledSince; }
            set
            {
                _gpsPermissionDisabledSince = value;
            }
        }

        /// <summary>
        /// The constructor fills this side of the pair, so permission counts as granted from
        /// creation until SetGpsPermissionState(false) runs.
        /// </summary>
        private DateTime? _gpsPermissionEnabledSince;
        public DateTime? GpsPermissionEnabledSince
        {
            get { return _gpsPermissionEnabledSince; }
            set
            {
                _gpsPermissionEnabledSince = value;
            }
        }
        private List<GeoLocationEnvironmentPeriod> _gpsPermissionEnabledPeriod;
        public List<GeoLocationEnvironmentPeriod> GpsPermissionEnabledPeriod
        {
            get { return _gpsPermissionEnabledPeriod; }
            set { _gpsPermissionEnabledPeriod = value; }
        }

        /// <summary>
        /// Non-null while power saving is on, set by SetPowerSavingState(false). For this pair the
        /// favorable side is the disabled one.
        /// </summary>
        private DateTime? _powerSavingModeEnabledSince;
        public DateTime? PowerSavingModeEnabledSince
        {
            get { return _powerSavingModeEnabledSince; }
            set
            {
                _powerSavingModeEnabledSince = value;
            }
        }

        /// <summary>
        /// Set by SetPowerSavingState(true) and by the constructor, so power saving counts as off
        /// from creation.
        /// </summary>
        private DateTime? _powerSavingModeDisabledSince;
        public DateTime? PowerSavingModeDisabledSince
        {
            get { return _powerSavingModeDisabledSince; }
            set
            {
                _powerSavingModeDisabledSince = value;
            }
        }
        /// <summary>
        /// Intervals with power saving off. BuildEnvironmentReport deducts 50 when the instant
        /// falls outside them and outside the current disabled period.
        /// </summary>
        private List<GeoLocationEnvironmentPeriod> _powerSavingModeDisabledPeriod;
        public List<GeoLocationEnvironmentPeriod> PowerSavingModeDisabledPeriod
        {
            get { return _powerSavingModeDisabledPeriod; }
            set { _powerSavingModeDisabledPeriod = value; }
        }

        /// <summary>
        /// The constructor fills this side, so the GPS option counts as disabled until
        /// SetGpsOptionState(true) runs.
        /// </summary>
        private DateTime? _gpsOptionDisabledSince;
        /// <summary>
        /// Null si le GPS est disponible depuis le démarrage de l'application
        /// </summary>
        public DateTime? GpsOptionDisabledSince
        {
            get { return _gpsOptionDisabledSince; }
            set
            {
                _gpsOptionDisabledSince = value;
            }
        }

        private DateTime? _gpsOptionEnabledSince;
        public DateTime? GpsOptionEnabledSince
        {
            get { return _gpsOptionEnabledSince; }
            set
            {
                _gpsOptionEnabledSince = value;
            }
        }
        /// <summary>
        /// Intervals with the option enabled. Failing this check is the first early exit in
        /// BuildEnvironmentReport.
        /// </summary>
        private List<GeoLocationEnvironmentPeriod> _gpsOptionEnabledPeriod;
        public List<GeoLocationEnvironmentPeriod> GpsOptionEnabledPeriod
        {
            get { return _gpsOptionEnabledPeriod; }
            set { _gpsOptionEnabledPeriod = value; }
        }

        /// <summary>
        /// Set by SetPrivacyModeState(true) and by the constructor. For this pair the argument true
        /// stands for privacy mode being off.
        /// </summary>
        private DateTime? _privacyModeDisabledSince;
        public DateTime? PrivacyModeDisabledSince
        {
            get { return _privacyModeDisabledSince; }
            set
            {
                _privacyModeDisabledSince = value;
            }
        }

        private DateTime? _privacyModeEnabledSince;
        public DateTime? PrivacyModeEnabledSince
        {
            get { return _privacyModeEnabledSince; }
            set
            {
                _privacyModeEnabledSince = value;
            }
        }
        /// <summary>
        /// Intervals with privacy mode off. An instant outside them costs 100 in
        /// BuildEnvironmentReport.
        /// </summary>
        private List<GeoLocationEnvironmentPeriod> _privacyModeDisabledPeriod;
        public List<GeoLocationEnvironmentPeriod> PrivacyModeDisabledPeriod
        {
            get { return _privacyModeDisabledPeriod; }
            set { _privacyModeDisabledPeriod = value; }
        }

        /// <summary>
        /// The constructor fills this side, so the user counts as logged out until
        /// SetUserLoggedState(true) runs.
        /// </summary>
        private DateTime? _userNotLoggedSince;
        public DateTime? UserNotLoggedSince
        {
            get { return _userNotLoggedSince; }
            set
            {
                _userNotLoggedSince = value;
            }
        }

        private DateTime? _userLoggedSince;
        public DateTime? UserLoggedSince
        {
            get { return _userLoggedSince; }
            set
            {
                _userLoggedSince = value;
            }
        }
        /// <summary>
        /// Login intervals. In dispatch mode BuildEnvironmentReport ignores them and checks the API
        /// connection instead.
        /// </summary>
        private List<GeoLocationEnvironmentPeriod> _userLoggedPeriod;
        public List<GeoLocationEnvironmentPeriod> UserLoggedPeriod
        {
            get { return _userLoggedPeriod; }
            set { _userLoggedPeriod = value; }
        }

        /// <summary>
        /// The constructor fills this side, so the application counts as idle until
        /// SetApplicationRunningState(true) runs.
        /// </summary>
        private DateTime? _applicationIdleSince;
        /// <summary>
        /// Null si l'application est en cours d'éxécution depuis le démarrage du moteur de workflow
        /// </summary>
        public DateTime? ApplicationIdleSince
        {
            get { return _applicationIdleSince; }
            set
            {
                _applicationIdleSince = value;
            }
        }

        private DateTime? _applicationRunningSince;
        /// <summary>
        /// Null si l'application est inactive depuis le démarrage du moteur de workflow
        /// </summary>
        public DateTime? ApplicationRunningSince
        {
            get { return _applicationRunningSince; }
            set
            {
                _applicationRunningSince = value;
            }
        }
        /// <summary>
        /// Running intervals. BuildEnvironmentReport consults them only outside dispatch mode.
        /// </summary>
        private List<GeoLocationEnvironmentPeriod> _applicationRunningPeriod;
        public List<GeoLocationEnvironmentPeriod> ApplicationRunningPeriod
        {
            get { return _applicationRunningPeriod; }
            set { _applicationRunningPeriod = value; }
        }

        /// <summary>
        /// Starts each of the seven conditions with exactly one since value set, so contains never
        /// reaches its both-null case on a fresh instance. Permission, power saving off and privacy
        /// off start favorable, and the other four start unfavorable. Each timestamp comes from its
        /// own DateTime.Now call, so the values may differ by a few ticks.
        /// </summary>
        public GeoLocationEnvironmentStatus()
        {
            _lastReadTime = DateTime.Now;
            PrivacyModeDisabledSince = DateTime.Now;
            PowerSavingModeDisabledSince = DateTime.Now;
            GpsPermissionEnabledSince = DateTime.Now;
            UserNotLoggedSince = DateTime.Now;
            ApplicationIdleSince = DateTime.Now;
            GpsOptionDisabledSince = DateTime.Now;
            GpsDeviceOffSince = DateTime.Now;
            GpsDeviceOnPeriod = new List<GeoLocationEnvironmentPeriod>();
            GpsPermissionEnabledPeriod = new List<GeoLocationEnvironmentPeriod>();
            PowerSavingModeDisabledPeriod = new List<GeoLocationEnvironmentPeriod>();
            GpsOptionEnabledPeriod = new List<GeoLocationEnvironmentPeriod>();
            PrivacyModeDisabledPeriod = new List<GeoLocationEnvironmentPeriod>();
            UserLoggedPeriod = new List<GeoLocationEnvironmentPeriod>();
            ApplicationRunningPeriod = new List<GeoLocationEnvironmentPeriod>();
        }

        /// <summary>
        /// Uses no instance data. It builds an empty view model, lets
        /// ViewModelBase.SetViewModelFlags fill its flags from the context and forcedResponse, and
        /// wraps it as the single item of a succeeded response.
        /// </summary>
        internal static WorkflowResponse<List<object>> BuildViewModelResponse(object forcedResponse, WorkflowContext context)
        {
            GeoLocationEnvironmentStatusViewModel result = new GeoLocationEnvironmentStatusViewModel();
            ViewModelBase.SetViewModelFlags(context, result, forcedResponse);
            return new WorkflowResponse<List<object>>
            {
                Succeeded = true,
                Data = new List<object> {
                    result
                }
            };
        }

        /// <summary>
        /// Closed interval of one favorable state. contains treats both ends as inclusive, and the
        /// constructor does not check that Begin precedes End.
        /// </summary>
        public class GeoLocationEnvironmentPeriod
        {
            private DateTime _begin;
            public DateTime Begin
            {
                get { return _begin; }
                set { _begin = value; }
            }

            private DateTime _end;
            public DateTime End
            {
                get { return _end; }
                set { _end = value; }
            }

            public GeoLocationEnvironmentPeriod(DateTime begin, DateTime end)
            {
                this.Begin = begin;
                this.End = end;
            }

        }

        /// <summary>
        /// Result of BuildEnvironmentReport for one instant. Each failed check subtracts from
        /// QualityPercent and adds a remark explaining the deduction.
        /// </summary>
        public class GeoLocationEnvironmentReport
        {
            private DateTime _dateTime;
            public DateTime DateTime
            {
                get { return _dateTime; }
                set { _dateTime = value; }
            }

            private int _qualityPercent;
            public int QualityPercent
            {
                get { return _qualityPercent; }
                set { _qualityPercent = value; }
            }

            private List<string> _remarks;
            public List<string> Remarks
            {
                get { return _remarks; }
                set { _remarks = value; }
            }

            public GeoLocationEnvironmentReport()
            {
                Remarks = new List<string>();
                // Starting value for the deductions. Nothing clamps them, so several failures can
                // push it below zero: failing both the permission and privacy checks gives 100 -
                // 100 - 100 = -100.
                QualityPercent = 100;
            }
        }

        /// <summary>
        /// Empties every period list but leaves the since timestamps, so each current state and its
        /// start time survive.
        /// </summary>
        internal void ClearPeriods()
        {
            lock (lockObj)
            {
                GpsDeviceOnPeriod.Clear();
                GpsOptionEnabledPeriod.Clear();
                GpsPermissionEnabledPeriod.Clear();
                PowerSavingModeDisabledPeriod.Clear();
                PrivacyModeDisabledPeriod.Clear();
                UserLoggedPeriod.Clear();
                ApplicationRunningPeriod.Clear();
            }
        }
        internal void PruneExpiredPeriods(WorkflowContext context)
        {
            DateTime now = DateTime.Now;
            // The retention period comes from the DispatchGeoloc options, or is 7 days when
            // Options is null.
            int duree = context.Engine.Options != null ? context.Engine.Options.DispatchGeoloc.DureeConservationTraceUtilisationDuGpsEnJours : 7;
            // Only End is compared against this deadline. With 7 days, a period that ended 8 days
            // ago is dropped, while one that began 10 days ago but ended 6 days ago is kept.
            DateTime deadLine = now.AddDays(-duree);
            PrunePeriodsBefore(deadLine);
        }
        internal void PrunePeriodsBefore(DateTime threshold)
        {
            // Takes the same lock as the setters, so no period can be appended while the lists are
            // being filtered.
            lock (lockObj)
            {
                // Removes only closed periods whose End is strictly before the threshold. Open
                // states held in since values are never touched.
                GpsDeviceOnPeriod.RemoveAll(p => p.End < threshold);
                GpsOptionEnabledPeriod.RemoveAll(p => p.End < threshold);
                GpsPermissionEnabledPeriod.RemoveAll(p => p.End < threshold);
                PowerSavingModeDisabledPeriod.RemoveAll(p => p.End < threshold);
                PrivacyModeDisabledPeriod.RemoveAll(p => p.End < threshold);
                UserLoggedPeriod.RemoveAll(p => p.End < threshold);
                ApplicationRunningPeriod.RemoveAll(p => p.End < threshold);
            }
        }

        /// <summary>
        /// Writes one condition's history. Each closed period becomes a "de ... à ..." line,
        /// followed by one line for the current state: "depuis" with the favorable since value if
        /// it is set, otherwise "jusqu'au" with the unfavorable one. The last branch runs only when
        /// both are null, which the constructor and the Set...State methods never leave behind.
        /// </summary>
        private static void append(StringBuilder stringResult, IEnumerable<GeoLocationEnvironmentPeriod> periods, DateTime? currentPeriodBegin, DateTime? currentPeriodEnd)
        {
            foreach (GeoLocationEnvironmentPeriod period in periods)
            {
                stringResult.AppendLine(string.Format(CultureInfo.InvariantCulture, "   de {0} à {1}", period.Begin.FormatInvariant(DateTimeTools.DayMonthPattern), period.End.FormatInvariant(DateTimeTools.DayMonthPattern)));
            }
            if (currentPeriodBegin.HasValue)
            {
                stringResult.AppendLine(string.Format(CultureInfo.InvariantCulture, "   depuis {0}", currentPeriodBegin.Value.FormatInvariant(DateTimeTools.DayMonthPattern)));
            }
            else if (currentPeriodEnd.HasValue)
            {
                stringResult.AppendLine(string.Format(CultureInfo.InvariantCulture, "   jusqu'au {0}", currentPeriodEnd.Value.FormatInvariant(DateTimeTools.DayMonthPattern)));
            }
            else
            {
                stringResult.AppendLine("   JAMAIS (erreur interne doit être non null)");
            }
        }

        internal string BuildStatusText(WorkflowContext context)
        {
            string result = null;
            // The builder is borrowed from a shared pool and handed back in finally, so its text
            // must be copied with ToString before that. result stays null only when an exception
            // escapes.
            StringBuilder stringResult = StringBuilderPool.Shared.Get();
            try
            {
                stringResult.AppendLine(string.Format(CultureInfo.InvariantCulture, "    Date en cours:{0}", DateTime.Now.FormatInvariant(DateTimeTools.DayMonthPattern)));
                // Asks the controller for its present state. A disabled device yields only the
                // date line and one message, with no history.
                if (WorkflowManager.GetGpsController(context).IsDeviceDisabled)
                {
                    stringResult.AppendLine("    Le gps est DESACTIVE");
                    result = stringResult.ToString();
                }
                else
                {
                    int? qualityRate = WorkflowManager.GetGpsController(context).GetQualityRate();
                    // GetValueOrDefault makes a null rate count as 0, so only a non-zero rate
                    // leads to the seven sections. This method reads the lists without taking
                    // lockObj.
                    if (qualityRate.GetValueOrDefault() == 0)
                    {
                        stringResult.AppendLine("    Le gps n'est PAS ENCORE inactif");
                        result = stringResult.ToString();
                    }
                    else
                    {
                        stringResult.AppendLine("    Device informations\r\n---------------------------");
                        // Each section passes the favorable since value as currentPeriodBegin and
                        // the unfavorable one as currentPeriodEnd, the same order contains
                        // expects.
                        append(stringResult, GpsDeviceOnPeriod, GpsDeviceOnSince, GpsDeviceOffSince);
                        stringResult.AppendLine("    GPS option status\r\n---------------------------");
                        append(stringResult, GpsOptionEnabledPeriod, GpsOptionEnabledSince, GpsOptionDisabledSince);
                        stringResult.AppendLine("    GPS permission\r\n---------------------------");
                        append(stringResult, GpsPermissionEnabledPeriod, GpsPermissionEnabledSince, GpsPermissionDisabledSince);
                        stringResult.AppendLine("    Application status\r\n---------------------------");
                        append(stringResult, ApplicationRunningPeriod, ApplicationRunningSince, ApplicationIdleSince);
                        stringResult.AppendLine("    Power saving mode status\r\n---------------------------");
                        append(stringResult, PowerSavingModeDisabledPeriod, PowerSavingModeDisabledSince, PowerSavingModeEnabledSince);
                        stringResult.AppendLine("    Privacy mode status\r\n---------------------------");
                        append(stringResult, PrivacyModeDisabledPeriod, PrivacyModeDisabledSince, PrivacyModeEnabledSince);
                        stringResult.AppendLine("    User logged status\r\n---------------------------");
                        append(stringResult, UserLoggedPeriod, UserLoggedSince, UserNotLoggedSince);

                        result = stringResult.ToString();
                    }
                }
            }
            finally
            {
                StringBuilderPool.Shared.Return(stringResult);
            }
            return result;
        }
        internal GeoLocationEnvironmentReport BuildEnvironmentReport(DateTime time, bool isWorkflowCenterDispatchMode, WorkflowContext context)
        {
            // Holds lockObj for the whole report so that no setter can move a since value between
            // two checks. The first four checks end the report at 0 percent with a single remark,
            // and the later deductions stack.
            lock (lockObj)
            {
                GeoLocationEnvironmentReport result = new GeoLocationEnvironmentReport
                {
                    DateTime = time,
                };
                // An offset of 0 means the option must have been enabled exactly at the given
                // instant.
                if (!contains(GpsOptionEnabledPeriod, time, 0, GpsOptionEnabledSince, GpsOptionDisabledSince))
                {
                    result.Remarks.Add("Le GPS est désactivé");
                    result.QualityPercent -= 100;
                    return result;
                }
                // In dispatch mode the application-running history is not consulted.
                if (!isWorkflowCenterDispatchMode && !contains(ApplicationRunningPeriod, time, 0, ApplicationRunningSince, ApplicationIdleSince))
                {
                    result.Remarks.Add("L'utilisation du GPS n'est pas démarrée dans l'application");
                    result.QualityPercent -= 100;
                    return result;
                }
                // This check and the quality-rate check query the controller's present state,
                // whatever instant was passed in.
                if (WorkflowManager.GetGpsController(context).IsDeviceDisabled)
                {
                    result.Remarks.Add("Le GPS du téléphone est désactivé");
                    result.QualityPercent -= 100;
                    return result;
                }
                else
                {
                    int? qualityRate = WorkflowManager.GetGpsController(context).GetQualityRate();
                    if (qualityRate.GetValueOrDefault() == 0)
                    {
                        result.Remarks.Add("Le GPS périphérique n'est pas encore actif");
                        result.QualityPercent -= 100;
                        return result;
                    }
                }
                // The three device checks are exclusive: only the first one that fails is counted,
                // so they cost at most 100 together.
                if (!contains(GpsPermissionEnabledPeriod, time, 0, GpsPermissionEnabledSince, GpsPermissionDisabledSince))
                {
                    result.Remarks.Add("Permission GPS désactivée");
                    result.QualityPercent -= 100;
                }
                else if (!contains(GpsDeviceOnPeriod, time, 0, GpsDeviceOnSince, GpsDeviceOffSince))
                {
                    result.Remarks.Add("Périphérique GPS indisponible");
                    result.QualityPercent -= 100;
                }
                else if (isWorkflowCenterDispatchMode && !PackageStorage.IsRunning(context) || !isWorkflowCenterDispatchMode && !contains(GpsDeviceOnPeriod, time, 60, GpsDeviceOnSince, GpsDeviceOffSince))
                {
                    result.Remarks.Add("Périphérique en veille");
                    result.QualityPercent -= 75;
                }
                // Cumulative with the checks above. For example, a device on for only 30 seconds
                // while power saving is active gives 100 - 75 - 50 = -25.
                if (!contains(PowerSavingModeDisabledPeriod, time, 0, PowerSavingModeDisabledSince, PowerSavingModeEnabledSince))
                {
                    result.Remarks.Add("Mode économie d'énergie actif");
                    result.QualityPercent -= 50;
                }
                if (!contains(PrivacyModeDisabledPeriod, time, 0, PrivacyModeDisabledSince, PrivacyModeEnabledSince))
                {
                    result.Remarks.Add("Mode de confidentialité actif");
                    result.QualityPercent -= 100;
                }
                // Same precedence as the sleep check: in dispatch mode the Zeroconf API connection
                // replaces the login history.
                if (isWorkflowCenterDispatchMode && !context.Engine.Zeroconf().IsWorkflowEngineApiConnected() || !isWorkflowCenterDispatchMode && !contains(UserLoggedPeriod, time, 0, UserLoggedSince, UserNotLoggedSince))
                {
                    result.Remarks.Add("Utilisateur déconnecté");
                    result.QualityPercent -= 100;
                }
                return result;
            }
        }
        /// <summary>
        /// Returns true when the instant shifted back by extandValidityPeriodInSeconds lies in the
        /// current favorable period or in a closed one. Both since values null counts as true.
        /// currentPeriodEnd is only read for that null test, so when the unfavorable value is set
        /// the answer comes from the closed periods alone.
        /// </summary>
        private static bool contains(IEnumerable<GeoLocationEnvironmentPeriod> periods, DateTime referenceTime, int extandValidityPeriodInSeconds, DateTime? currentPeriodBegin, DateTime? currentPeriodEnd)
        {
            if (currentPeriodBegin == null && currentPeriodEnd == null)
            {
                return true;
            }
            DateTime cutoff = referenceTime.AddSeconds(-extandValidityPeriodInSeconds);
            // The current period has no upper bound, so any cutoff at or after its start counts,
            // including one later than now.
            if (currentPeriodBegin != null && cutoff >= currentPeriodBegin.Value)
            {
                return true;
            }
            // Both ends are inclusive. An empty list with the favorable value null gives false.
            return periods.Any(p => cutoff >= p.Begin && cutoff <= p.End);
        }

        /// <summary>
        /// _lastReadTime moves only in the constructor and on reads or writes of
        /// LastReadForSerializationPurpose. Example: on since 09:00, last read at 09:30, this call
        /// at 09:40 stores the period 09:00–09:30 and sets the on value to 09:40, so contains
        /// reports an instant at 09:35 as unfavorable.
        /// </summary>
        internal void CloseOpenPeriods()
        {
            // An open period is closed at the last read time, not at now, and only when it began
            // strictly before it. The since value is then reopened at now, so the state stays open
            // until the next setter call and the time between is not counted. The matching off or disabled value is left
            // untouched. No lock is taken here, unlike the setters.
            if (GpsDeviceOnSince.HasValue && GpsDeviceOnSince.Value < _lastReadTime)
            {
                GpsDeviceOnPeriod.Add(new GeoLocationEnvironmentPeriod(GpsDeviceOnSince.Value, _lastReadTime));
                GpsDeviceOnSince = DateTime.Now;
            }
            if (GpsPermissionEnabledSince.HasValue && GpsPermissionEnabledSince.Value < _lastReadTime)
            {
                GpsPermissionEnabledPeriod.Add(new GeoLocationEnvironmentPeriod(GpsPermissionEnabledSince.Value, _lastReadTime));
                GpsPermissionEnabledSince = DateTime.Now;
            }
            if (GpsOptionEnabledSince.HasValue && GpsOptionEnabledSince.Value < _lastReadTime)
            {
                GpsOptionEnabledPeriod.Add(new GeoLocationEnvironmentPeriod(GpsOptionEnabledSince.Value, _lastReadTime));
                GpsOptionEnabledSince = DateTime.Now;
            }
            if (PowerSavingModeDisabledSince.HasValue && PowerSavingModeDisabledSince.Value < _lastReadTime)
            {
                PowerSavingModeDisabledPeriod.Add(new GeoLocationEnvironmentPeriod(PowerSavingModeDisabledSince.Value, _lastReadTime));
                PowerSavingModeDisabledSince = DateTime.Now;
            }
            if (PrivacyModeDisabledSince.HasValue && PrivacyModeDisabledSince.Value < _lastReadTime)
            {
                PrivacyModeDisabledPeriod.Add(new GeoLocationEnvironmentPeriod(PrivacyModeDisabledSince.Value, _lastReadTime));
                PrivacyModeDisabledSince = DateTime.Now;
            }
            if (UserLoggedSince.HasValue && UserLoggedSince.Value < _lastReadTime)
            {
                UserLoggedPeriod.Add(new GeoLocationEnvironmentPeriod(UserLoggedSince.Value, _lastReadTime));
                UserLoggedSince = DateTime.Now;
            }
            if (ApplicationRunningSince.HasValue && ApplicationRunningSince.Value < _lastReadTime)
            {
                ApplicationRunningPeriod.Add(new GeoLocationEnvironmentPeriod(ApplicationRunningSince.Value, _lastReadTime));
                ApplicationRunningSince = DateTime.Now;
            }
        }

        /// <summary>
        /// A repeated true keeps the original on value, so the period does not restart. On false,
        /// an existing off value is kept, and a period from the on value to that off value is
        /// appended before the on value is cleared. Example: on at 08:00 and false at 08:20 store
        /// 08:00–08:20, set off to 08:20 and clear on, and a second false appends nothing.
        /// </summary>
        internal void SetGpsDeviceState(bool value)
        {
            lock (lockObj)
            {
                if (value)
                {
                    if (GpsDeviceOnSince == null)
                    {
                        GpsDeviceOnSince = DateTime.Now;
                    }
                    GpsDeviceOffSince = null;
                }
                else
                {
                    if (GpsDeviceOffSince == null)
                    {
                        GpsDeviceOffSince = DateTime.Now;
                    }
                    if (GpsDeviceOnSince != null)
                    {
                        GpsDeviceOnPeriod.Add(new GeoLocationEnvironmentPeriod(GpsDeviceOnSince.Value, GpsDeviceOffSince.Value));
                    }
                    GpsDeviceOnSince = null;
                }
            }
        }
        /// <summary>
        /// Same pattern as SetGpsDeviceState: true opens or keeps the enabled period, and false
        /// closes it at the disabled value.
        /// </summary>
        internal void SetGpsPermissionState(bool value)
        {
            lock (lockObj)
            {
                if (value)
                {
                    if (GpsPermissionEnabledSince == null)
                    {
                        GpsPermissionEnabledSince = DateTime.Now;
                    }
                    GpsPermissionDisabledSince = null;
                }
                else
                {
                    if (GpsPermissionDisabledSince == null)
                    {
                        GpsPermissionDisabledSince = DateTime.Now;
                    }
                    if (GpsPermissionEnabledSince != null)
                    {
                        GpsPermissionEnabledPeriod.Add(new GeoLocationEnvironmentPeriod(GpsPermissionEnabledSince.Value, GpsPermissionDisabledSince.Value));
                    }
                    GpsPermissionEnabledSince = null;
                }
            }
        }
        /// <summary>
        /// Same pattern, with true standing for power saving off. The closed period runs from the
        /// disabled value to the enabled one.
        /// </summary>
        internal void SetPowerSavingState(bool value)
        {
            lock (lockObj)
            {
                if (value)
                {
                    if (PowerSavingModeDisabledSince == null)
                    {
                        PowerSavingModeDisabledSince = DateTime.Now;
                    }
                    PowerSavingModeEnabledSince = null;
                }
                else
                {
                    if (PowerSavingModeEnabledSince == null)
                    {
                        PowerSavingModeEnabledSince = DateTime.Now;
                    }
                    if (PowerSavingModeDisabledSince != null)
                    {
                        PowerSavingModeDisabledPeriod.Add(new GeoLocationEnvironmentPeriod(PowerSavingModeDisabledSince.Value, PowerSavingModeEnabledSince.Value));
                    }
                    PowerSavingModeDisabledSince = null;
                }
            }
        }
        /// <summary>
        /// Same pattern as SetGpsDeviceState, applied to the enabled and disabled values of the GPS
        /// option.
        /// </summary>
        internal void SetGpsOptionState(bool value)
        {
            lock (lockObj)
            {
                if (value)
                {
                    if (GpsOptionEnabledSince == null)
                    {
                        GpsOptionEnabledSince = DateTime.Now;
                    }
                    GpsOptionDisabledSince = null;
                }
                else
                {
                    if (GpsOptionDisabledSince == null)
                    {
                        GpsOptionDisabledSince = DateTime.Now;
                    }
                    if (GpsOptionEnabledSince != null)
                    {
                        GpsOptionEnabledPeriod.Add(new GeoLocationEnvironmentPeriod(GpsOptionEnabledSince.Value, GpsOptionDisabledSince.Value));
                    }
                    GpsOptionEnabledSince = null;
                }
            }
        }
        /// <summary>
        /// Same pattern, with true standing for privacy mode off. The closed period runs from the
        /// disabled value to the enabled one.
        /// </summary>
        internal void SetPrivacyModeState(bool value)
        {
            lock (lockObj)
            {
                if (value)
                {
                    if (PrivacyModeDisabledSince == null)
                    {
                        PrivacyModeDisabledSince = DateTime.Now;
                    }
                    PrivacyModeEnabledSince = null;
                }
                else
                {
                    if (PrivacyModeEnabledSince == null)
                    {
                        PrivacyModeEnabledSince = DateTime.Now;
                    }
                    if (PrivacyModeDisabledSince != null)
                    {
                        PrivacyModeDisabledPeriod.Add(new GeoLocationEnvironmentPeriod(PrivacyModeDisabledSince.Value, PrivacyModeEnabledSince.Value));
                    }
                    PrivacyModeDisabledSince = null;
                }
            }
        }
        /// <summary>
        /// Same pattern. Outside dispatch mode, BuildEnvironmentReport uses only this history to
        /// decide that the user is logged out.
        /// </summary>
        internal void SetUserLoggedState(bool value)
        {
            lock (lockObj)
            {
                if (value)
                {
                    if (UserLoggedSince == null)
                    {
                        UserLoggedSince = DateTime.Now;
                    }
                    UserNotLoggedSince = null;
                }
                else
                {
                    if (UserNotLoggedSince == null)
                    {
                        UserNotLoggedSince = DateTime.Now;
                    }
                    if (UserLoggedSince != null)
                    {
                        UserLoggedPeriod.Add(new GeoLocationEnvironmentPeriod(UserLoggedSince.Value, UserNotLoggedSince.Value));
                    }
                    UserLoggedSince = null;
                }
            }
        }

        /// <summary>
        /// Same pattern. BuildEnvironmentReport uses this history only outside dispatch mode.
        /// </summary>
        internal void SetApplicationRunningState(bool value)
        {
            lock (lockObj)
            {
                if (value)
                {
                    if (ApplicationRunningSince == null)
                    {
                        ApplicationRunningSince = DateTime.Now;
                    }
                    ApplicationIdleSince = null;
                }
                else
                {
                    if (ApplicationIdleSince == null)
                    {
                        ApplicationIdleSince = DateTime.Now;
                    }
                    if (ApplicationRunningSince != null)
                    {
                        ApplicationRunningPeriod.Add(new GeoLocationEnvironmentPeriod(ApplicationRunningSince.Value, ApplicationIdleSince.Value));
                    }
                    ApplicationRunningSince = null;
                }
            }
        }
        /// <summary>
        /// The interval comes from the DispatchGeoloc options, or is 10 minutes when Options is
        /// null.
        /// </summary>
        internal bool IsTrackingDue(WorkflowContext context)
        {
            int logGenerationDelay = context.Engine.Options != null ? context.Engine.Options.DispatchGeoloc.IntervalleTracageUtilisationDuGpsEnMinutes : 10;
            // Truncates to whole minutes and compares strictly, and Math.Abs makes a last read in
            // the future count by its distance. With 10 minutes, 10 min 59 s gives 10, which is
            // not greater, so the result is false; only 11 whole minutes gives true.
            return Math.Abs((int)(DateTime.Now - _lastReadTime).TotalMinutes) > logGenerationDelay;
        }

        /// <summary>
        /// The debugger attributes keep the debugger from listing or stepping into this property.
        /// Since its getter moves _lastReadTime, an evaluation in the debugger would otherwise
        /// change state.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerHidden]
        public DateTime? LastReadForSerializationPurpose
        {
            get
            {
                // Reading the property stamps the current time, so serializing the object marks it
                // as read now. CloseOpenPeriods and IsTrackingDue then measure from that moment.
                _lastReadTime = DateTime.Now;
                return _lastReadTime;
            }
            set
            {
                // A null value, as when the property is absent from the input, leaves the time set
                // by the constructor.
                if (value != null)
                {
                    _lastReadTime = value.Value;
                }
            }
        }

        /// <summary>
        /// Excluded from both serializers; the value travels through
        /// LastReadForSerializationPurpose instead.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        private DateTime _lastReadTime;
        /// <summary>
        /// Guards the period lists and the since values for the setters, pruning, clearing and
        /// BuildEnvironmentReport.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        private readonly object lockObj = new object();
    }
}
