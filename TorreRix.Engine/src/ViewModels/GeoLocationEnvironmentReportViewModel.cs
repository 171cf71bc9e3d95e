using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Xml.Serialization;

using Newtonsoft.Json;

using TorreRix.Engine.ExtensionMethods;
using TorreRix.Engine.Tools;

namespace TorreRix.Engine.ViewModels
{
    /// <summary>
    /// \~french ViewModel rapport sur l'environnement autour du GPS
    /// \~english ViewModel report for the environment around the GPS
    /// </summary>
    public sealed class GeoLocationEnvironmentReportViewModel : ViewModelBase
    {
        #region Properties - Propriétés

        /// <summary>
        /// Holds the date already formatted, so it is set separately from Date and the two can
        /// drift apart if only one is assigned.
        /// </summary>
        private string _dateFormatee;
        /// <summary>
        /// \~french Obtient ou définit la date de formatée de la remarque ( DateTimeTools.FullDateAndTimeFormat )
        /// \~english Gets or sets the formatted date of the remark ( DateTimeTools.FullDateAndTimeFormat )
        /// </summary>
        public string DateFormatee { get => _dateFormatee; set => _dateFormatee = value; }

        private DateTime _date;
        /// <summary>
        /// \~french Obtient ou définit la date de la remarque
        /// \~english Gets or sets the date of the remark
        /// </summary>
        public DateTime Date { get => _date; set => _date = value; }

        private int _qualiteReception;
        /// <summary>
        /// \~french Obtient ou définit le pourcentage de qualité de la réception GPS
        /// \~english Gets or sets the gps reception quality percent
        /// </summary>
        public int QualiteReception { get => _qualiteReception; set => _qualiteReception = value; }

        private List<string> _remarques;
        /// <summary>
        /// \~french Obtient ou définit la liste des remarques concernant la réception
        /// \~english Gets or sets the list of remarks about the reception
        /// </summary>
        public List<string> Remarques { get => _remarques; set => _remarques = value; }

        /// <summary>
        /// \~french Rapport formaté en chaine de caractères - lisible par l'utilisateur
        /// \~english Report formatted in a string - Readable by user 
        /// </summary>
        [JsonIgnore, XmlIgnore]
        internal string RapportFormate
        {
            get
            {
                // Instanciation du contexte de flux de travail avec la locale locale \ time zone locale
                // Instanciate a new workflow context with local culture and timezone
                WorkflowContext wfContext = CreateWorkflowContext();

                StringBuilder report = TorreRix.Engine.Tools.StringBuilderPool.Shared.Get();
                string content;
                try
                {
                    // The consecutive GPS read failure count is fetched fresh each time. The line
                    // is added only for a count above zero, so null or 0 adds nothing.
                    int? maxNumber = WorkflowManager.GetGpsController(wfContext).GetConsecutiveReadFailedCount();
                    if (maxNumber != null && maxNumber.Value > 0)
                    {
                        report.AppendLine(string.Format(CultureInfo.InvariantCulture, FlowEngineResources.GeoLocationEnvironmentReportViewModel_NbGpsReadFailed, maxNumber.Value));
                    }
                    report.AppendLine(string.Format(CultureInfo.InvariantCulture, FlowEngineResources.GeoLocationEnvironmentReportViewModel_ReportHeader, DateFormatee));
                    // Negative quality values are shown as 0; values above 100 pass through
                    // unchanged.
                    report.AppendLine(string.Format(CultureInfo.InvariantCulture, FlowEngineResources.GeoLocationEnvironmentReportViewModel_ReceptionQuality, QualiteReception < 0 ? 0 : QualiteReception));
                    // A null or empty remark list adds no remark lines and does not throw.
                    if (!Remarques.IsCollectionNullOrEmpty())
                    {
                        foreach (string remark in Remarques)
                        {
                            report.AppendLine(string.Format(CultureInfo.InvariantCulture, FlowEngineResources.GeoLocationEnvironmentReportViewModel_RemarqueFormat, remark));
                        }
                    }

                    // The string must be built before the builder goes back to the pool in the
                    // finally block, since the pool may hand it out or clear it afterwards.
                    content = report.ToString();
                }
                finally
                {
                    // The builder is returned even when formatting throws, so the pool is never
                    // drained.
                    TorreRix.Engine.Tools.StringBuilderPool.Shared.Return(report);
                }
                return content;
            }
        }

        #endregion


        #region Constructor - Constructeur

        /// <summary>
        /// \~french Constructeur par défaut
        /// \~english Default contstructor
        /// </summary>
        public GeoLocationEnvironmentReportViewModel()
        {
            // Default report: no remarks and full quality at 100, so an unset report reads as
            // perfect reception.
            Remarques = new List<string>();
            QualiteReception = 100;
        }

        /// <summary>
        /// \~french Constructeur pour le rapport depuis la logique applicative
        /// \~english Constructor for the report from the Backend engine
        /// </summary>
        internal GeoLocationEnvironmentReportViewModel(GeoLocationEnvironmentStatus.GeoLocationEnvironmentReport report)
        {
            DateTime date = report.DateTime;
            // The formatted date always uses the French culture with the full date and time
            // format, matching Date.
            DateFormatee = date.ToString(DateTimeTools.FullDateAndTimeFormat, EmbeddedLocalization.FrenchCultureInfo);
            Date = report.DateTime;
            // A null remark list is replaced with an empty one, so Remarques is not null after
            // this constructor.
            Remarques = report.Remarks ?? new List<string>();
            QualiteReception = report.QualityPercent;
        }

        #endregion
    }
}
