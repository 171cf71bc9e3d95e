using System;
using System.Xml.Serialization;

using Newtonsoft.Json;

using TorreRix.Engine.Context.API;
using TorreRix.Engine.ExtensionMethods;
using TorreRix.Engine.Tools;

namespace TorreRix.Engine.ViewModels
{
    /// <summary>
    /// \~french ViewModel état des rapports sur l'environnement autour du GPS
    /// \~english ViewModel State of the reports for the environment around the GPS
    /// </summary>
    public sealed class GeoLocationEnvironmentStatusViewModel : ViewModelBase
    {
        /// <summary>
        /// \~french Rapport GPS pour maintenant
        /// \~english GPS report for right now
        /// </summary>
        [JsonIgnore, XmlIgnore]
        internal GeoLocationEnvironmentReportViewModel Maintenant
        {
            // Each access builds a new report for the current local time, so two reads can differ.
            get => this[DateTimeTools.GetLocal(CreateWorkflowContext())];
        }

        /// <summary>
        /// \~french Rapport GPS il y a une heure
        /// \~english GPS report an hour ago
        /// </summary>
        [JsonIgnore, XmlIgnore]
        internal GeoLocationEnvironmentReportViewModel HeurePrecedente
        {
            // An hour before local now, for example 14:30 gives the 13:30 report.
            get => this[DateTimeTools.GetLocal(CreateWorkflowContext()).AddHours(-1)];
        }

        /// <summary>
        /// \~french Rapport GPS il y a un quart d'heure
        /// \~english GPS report a quarter of an hour ago
        /// </summary>
        [JsonIgnore, XmlIgnore]
        internal GeoLocationEnvironmentReportViewModel QuartHeurePrecedent
        {
            // A quarter hour before local now, for example 14:30 gives the 14:15 report.
            get => this[DateTimeTools.GetLocal(CreateWorkflowContext()).AddMinutes(-15)];
        }

        /// <summary>
        /// \~french Obtient le rapport sur l'environnement autour du gps GPS pour date fournie
        /// \~english Gets the report of the state of the environment around the gps for the specified date
        /// </summary>
        /// <param name="date">\~french Rapport sur l'environnement à la date désirée \~english Report of the state of the environment at the desired date</param>
        [JsonIgnore, XmlIgnore]
        internal GeoLocationEnvironmentReportViewModel this[string date]
        {
            get
            {
                // Instanciation du contexte de flux de travail avec la locale locale \ time zone locale
                // Instanciate a new workflow context with local culture and timezone
                WorkflowContext wfContext = CreateWorkflowContext();

                // Unparsable text gives null rather than an exception.
                DateTime? dateDecode = date.ToDateTime(wfContext);
                if (dateDecode != null)
                {
                    return this[dateDecode.Value];
                }

                return null;
            }
        }

        /// <summary>
        /// \~french Rapport complet concernant l'environnement autour du gps
        /// \~english Full report about the environnet around the gps
        /// </summary>
        [JsonIgnore, XmlIgnore]
        internal string FullReport
        {
            get
            {
                // Instanciation du contexte de flux de travail avec la locale locale \ time zone locale
                // Instanciate a new workflow context with local culture and timezone
                WorkflowContext wfContext = CreateWorkflowContext();

                // Returns null when there is no device context or no GPS environment.
                if (WorkflowEngine.CurrentDeviceContext?.GeoLocationStatus == null)
                    return null;

                return WorkflowEngine.CurrentDeviceContext.GeoLocationStatus.BuildStatusText(wfContext);
            }
        }

        /// <summary>
        /// \~french Obtient le rapport sur l'environnement autour du gps GPS pour date fournie
        /// \~english Gets the report of the state of the environment around the gps for the specified date
        /// </summary>
        /// <param name="date">\~french Rapport sur l'environnement à la date désirée \~english Report of the state of the environment at the desired date</param>
        [JsonIgnore, XmlIgnore]
        internal GeoLocationEnvironmentReportViewModel this[DateTime date]
        {
            get
            {
                // Returns null when no environment tracking is available, before any context is
                // created.
                if (WorkflowEngine.CurrentDeviceContext?.GeoLocationStatus == null)
                    return null;

                // Instanciation du contexte de flux de travail avec la locale locale \ time zone locale
                // Instanciate a new workflow context with local culture and timezone
                WorkflowContext wfContext = CreateWorkflowContext();

                var currentSchedule = WorkflowEngine.CurrentDeviceContext.GeoLocationStatus;
                // The difference is compared against 2 with no absolute value, so any date up to 2
                // s after now, and every future date, counts as now.
                int diffInSec = date.DiffFromNowInSecond(wfContext);
                // Si la date correspond à maintenant (tolérance de 2 secondes)
                // If the date is now (with a 2 second tolerance)
                bool isAtThisMomentInTime = diffInSec < 2;

                return new GeoLocationEnvironmentReportViewModel(currentSchedule.BuildEnvironmentReport(date, isAtThisMomentInTime, wfContext));
            }
        }
    }
}
