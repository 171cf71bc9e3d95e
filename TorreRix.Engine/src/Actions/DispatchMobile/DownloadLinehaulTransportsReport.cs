using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Resources;

namespace TorreRix.Engine.Actions.DispatchMobile
{
    /// <summary>
    /// Download <see cref="LinehaulTransportsReportType1"/> and
    /// <see cref="LinehaulTransportsReportType2"/> report from
    /// Dispatch Mobile
    /// </summary>
    [XmlRoot("DownloadLinehaulTransportsReport", Namespace = "", IsNullable = false)]
    public sealed class DownloadLinehaulTransportsReport :
        ProcessAction
    {
        private string _linehaulId;

        /// <summary>
        /// Gets or sets linehaul id.
        /// </summary>
        [XmlAttribute]
        public string LinehaulId
        {
            get
            {
                string result;
                result = this._linehaulId;
                return result;
            }
            set
            {
                this._linehaulId = value;
            }
        }

        private string _outputFilename;

        /// <summary>
        /// Gets or sets an optional file name to save the response report.
        /// </summary>
        [XmlAttribute]
        public string OutputFilename
        {
            get
            {
                string result;
                result = this._outputFilename;
                return result;
            }
            set
            {
                this._outputFilename = value;
            }
        }

        /// <summary>
        /// When false, an existing output file is kept and the download is skipped.
        /// </summary>
        private bool _overrideMode;

        /// <summary>
        /// Gets or sets a flag to indicate if an existing file should be overriden.
        /// </summary>
        [DefaultValue(false)]
        [XmlAttribute]
        public bool OverrideMode
        {
            get
            {
                bool result;
                result = this._overrideMode;
                return result;
            }
            set
            {
                this._overrideMode = value;
            }
        }

        private bool _autoWaitScreen;

        /// <summary>
        /// Gets or sets a flag to automatically manage the busy screen.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool AutoWaitScreen
        {
            get
            {
                bool result;
                result = this._autoWaitScreen;
                return result;
            }
            set
            {
                this._autoWaitScreen = value;
            }
        }

        /// <summary>
        /// Without an OutputFilename the file name is built from the report type, e.g. type 2 gives
        /// "linehaul_report_2.rtf".
        /// </summary>
        private IWorkflowResponse DownloadLinehaulTransportsReportAsync
            (Int32 reportType,
            WorkflowContext context)
        {
            /// Request dispatcher instance
            RequestDispatcher requestDispatcher = new ActionRealiserRegistry3().GetDispatcher(context);

            /// Evaluate output filename
            string outputFilename = String.IsNullOrEmpty(this.OutputFilename) 
                                  // No output filename specified
                                  ? String.Format(CultureInfo.InvariantCulture,
                                                  "linehaul_report_{0}.rtf", reportType)
                                  // Had output filename specified
                                  : WorkflowEngine.ReplaceTagsInternal(context,
                                                                       this.OutputFilename,
                                                                       this.DataSource);

            /// Check if it should override an existing file
            if (this.OverrideMode == false)
            {
                /// Check if file already exists
                WorkflowResponse<Boolean> fileExistsResponse = WorkflowEngine
                   .PlatformSpecific
                   .FileExists(outputFilename, context);
                /// Log exists error
                if (!fileExistsResponse.Succeeded)
                {
                    // A failed existence check is only logged; the method goes on and uses the
                    // Data value.
                    fileExistsResponse.LogAsError(context);
                }
                /// Check if file exists
                if (fileExistsResponse.Data)
                {
                    /// Do not override existing file
                    return new WorkflowResponse
                    {
                        Succeeded = true
                    };
                }
            }
            // Return response
            return requestDispatcher.DownloadReportAsync
                 (/*API response*/MobileDispatchHelpers
                      .GetLinehaulTransportsReport(reportType),
                  /*Output filename*/outputFilename,
                  /*Context*/context);
        }

        /// <summary>
        /// Keeps the busy section and report type together for one linehaul download.
        /// </summary>
        internal sealed class LinehaulBusyScope : ViewStateBase
        {
            private IBusySection _busySection;
            private int _reportType;
        }

        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            // The report of the linehaul named by LinehaulId (tags replaced) is saved to the output file.
            int linehaulId = ParsingTools.ParseInt32(WorkflowEngine.ReplaceTagsInternal(context, this.LinehaulId, this.DataSource), true, context);
            return this.DownloadLinehaulTransportsReportAsync(linehaulId, context);
        }
    }
}
