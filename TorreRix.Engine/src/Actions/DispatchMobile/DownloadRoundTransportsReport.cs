namespace TorreRix.Engine.Actions.DispatchMobile
{
    using System.ComponentModel;
    using System.Globalization;
    using System.Xml.Serialization;
    using TorreRix.Engine.API.DispatchMobile;
    using TorreRix.Engine.Core.Data.Builders;
    using TorreRix.Engine.Core.Interfaces;

    /// <summary>
    /// Workflow step that saves a round's transports report to a file and, unless OverrideMode is
    /// set, leaves an existing file in place.
    /// </summary>
    [XmlRoot("DownloadRoundTransportsReport", Namespace = "", IsNullable = false)]
    public sealed class DownloadRoundTransportsReport : ProcessAction
    {
        /// <summary>
        /// Gets or sets the round id.
        /// </summary>
        [XmlAttribute]
        public string RoundId { get; set; }

        /// <summary>
        /// Gets or sets the output filename.
        /// </summary>
        [XmlAttribute]
        public string OutputFilename { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether override mode is enabled or not.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool OverrideMode { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether auto wait screen is enabled or not.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool AutoWaitScreen { get; set; }

        private IWorkflowResponse GetRoundTransportsReport(int roundId, WorkflowContext context)
        {
            var dispatchMobileApi = new ActionRealiserRegistry3().CreateDispatchMobileApiInstance(context);

            // With no OutputFilename, the name is built from the resource format and the round id
            // in invariant culture, so the same round always maps to the same file.
            var outputFilename = string.IsNullOrEmpty(OutputFilename)
                ? string.Format(
                    CultureInfo.InvariantCulture,
                    WorkflowEngineResource.RoundTransportsReportDefaultFilenameFormat,
                    roundId)
                : OutputFilename;

            // Only without override is the existing file checked; with override the report is
            // always downloaded and written to the file.
            if (!OverrideMode)
            {
                var getFileExistsResponse = WorkflowEngine.PlatformSpecific.FileExists(outputFilename, context);

                // A failed existence check is only logged; the step then goes on using the
                // response's Data value.
                if (!getFileExistsResponse.Succeeded)
                {
                    getFileExistsResponse.LogAsError(context);
                }

                // An existing file counts as success, so no download is made.
                if (getFileExistsResponse.Data)
                {
                    return new WorkflowResponse { Succeeded = true };
                }
            }

            var downloadRoundTransportsReportRequest = MobileDispatchHelpers.CreateDownloadFileRequest(roundId);

            var downloadRoundTransportsReportResponse = dispatchMobileApi.DownloadReportAsync(
                downloadRoundTransportsReportRequest,
                outputFilename,
                context);

            // The download response is returned as is, so its failure becomes this step's failure.
            return downloadRoundTransportsReportResponse;
        }

        internal sealed class TransportsBusyState : ViewStateBase
        {
            private IBusySection busySection;

            private int count;
        }

        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            // The report of the round named by RoundId (tags replaced) is saved to the output file.
            int roundId = ParsingTools.ParseInt32(WorkflowEngine.ReplaceTagsInternal(context, this.RoundId, this.DataSource), true, context);
            return this.GetRoundTransportsReport(roundId, context);
        }
    }
}
