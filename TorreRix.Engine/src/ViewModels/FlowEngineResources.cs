namespace TorreRix.Engine.ViewModels
{
    /// <summary>
    /// Lines of the geolocation environment report.
    /// </summary>
    internal static class FlowEngineResources
    {
        /// <summary>{0}: consecutive failed GPS reads.</summary>
        internal const string GeoLocationEnvironmentReportViewModel_NbGpsReadFailed = "Consecutive failed GPS reads: {0}";

        /// <summary>{0}: report date.</summary>
        internal const string GeoLocationEnvironmentReportViewModel_ReportHeader = "Geolocation report of {0}";

        /// <summary>{0}: reception quality (0-100).</summary>
        internal const string GeoLocationEnvironmentReportViewModel_ReceptionQuality = "Reception quality: {0} %";

        /// <summary>{0}: remark.</summary>
        internal const string GeoLocationEnvironmentReportViewModel_RemarqueFormat = "- {0}";
    }
}
