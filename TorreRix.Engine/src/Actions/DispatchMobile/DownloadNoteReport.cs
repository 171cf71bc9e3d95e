using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Resources;
using TorreRix.Engine.ViewModels;
using TorreRix.Engine.ViewModels.DispatchMobile;

using TorreRix.Engine.Interfaces.Actions;

namespace TorreRix.Engine.Actions.DispatchMobile
{
    /// <summary>
    /// Download <see cref="TransportReportType1"/>,
    /// <see cref="TransportReportType2"/>,
    /// <see cref="TransportReportType3" />
    /// and <see cref="TransportReportType4"/> report from
    /// Dispatch Mobile
    /// </summary>
    [XmlRoot("DownloadNoteReport", Namespace = "", IsNullable = false)]
    public sealed partial class DownloadNoteReport :
        ProcessAction,
        ITransportsAddressAction,
        IDownloadDataAction
    {
        /// <summary>
        /// Initializes a new instance of <see cref="DownloadNoteReport"/>.
        /// </summary>
        public DownloadNoteReport()
        {
            // Starts at None so that an action with no ReportType attribute matches the declared
            // default.
            this.ReportType = TransportReportTypesEnum.None;
        }

        /// <summary>
        /// One or more ids, separated by ';' or ','.
        /// </summary>
        private string _transportIds;

        /// <summary>
        /// Gets or sets a transport id or a list of transport ids
        /// separated over ';' or ',' character.
        /// </summary>
        [XmlAttribute]
        public string TransportIds
        {
            get
            {
                string result;
                result = this._transportIds;
                return result;
            }
            set
            {
                this._transportIds = value;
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

        private TransportReportTypesEnum _reportType;

        /// <summary>
        /// Gets or sets which report to download.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(TransportReportTypesEnum.None)]
        public TransportReportTypesEnum ReportType
        {
            get
            {
                TransportReportTypesEnum result;
                result = this._reportType;
                return result;
            }
            set
            {
                this._reportType = value;
            }
        }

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
        [DefaultValue(false)]
        [XmlAttribute]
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
        /// When false, the downloaded results replace the current iterator instead of being added
        /// to it.
        /// </summary>
        private bool _appendResultsOnIterator;

        /// <summary>
        /// Gets or sets a flag to indicate if new downloaded data should be appended to the current iterator or replace it.
        /// </summary>
        [DefaultValue(false)]
        [XmlAttribute]
        public bool AppendResultsOnIterator
        {
            get
            {
                bool result;
                result = this._appendResultsOnIterator;
                return result;
            }
            set
            {
                this._appendResultsOnIterator = value;
            }
        }

        private string _onDownloadSucceeded;

        /// <summary>
        /// Gets or sets the action to move after a successful operation.
        /// </summary>
        [XmlAttribute]
        public string OnDownloadSucceeded
        {
            get
            {
                string result;
                result = this._onDownloadSucceeded;
                return result;
            }
            set
            {
                this._onDownloadSucceeded = value;
            }
        }

        private string _onNoResult;

        /// <summary>
        /// Gets or sets the action to move if there is no result at all.
        /// </summary>
        [XmlAttribute]
        public string OnNoResult
        {
            get
            {
                string result;
                result = this._onNoResult;
                return result;
            }
            set
            {
                this._onNoResult = value;
            }
        }

        private IWorkflowResponse DownloadNoteReportAsync
            (IEnumerable<Mission> missions,
             WorkflowContext context)
        {
            /// Request dispatcher instance
            RequestDispatcher requestDispatcher = new ActionRealiserRegistry3().GetDispatcher(context);

            /// Loop transports
            Int32 internalMissionId;
            // Without an OutputFilename each mission gets its own file, e.g. report type X and
            // mission 42 give "missions_X_42.rtf". A configured name has its tags read on the
            // mission (e.g. {InternalMissionID}), so each mission can name its own file.
            String outputFilename;

            /// List of report view models
            var transportReportViewModels = new List<TransportReportViewModel>();
            foreach (Mission mission in missions)
            {
                /// Get transport internal id
                internalMissionId = mission.InternalMissionID;

                /// Evaluate output filename
                outputFilename = String.IsNullOrEmpty(this.OutputFilename) ?
                    String.Format(CultureInfo.InvariantCulture, "missions_{0}_{1}.rtf", this.ReportType, internalMissionId)
                    :
                    WorkflowEngine.ReplaceTagsInternal(context, this.OutputFilename, mission);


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
                        // A failed existence check is only logged; the loop then relies on the
                        // returned Data flag.
                        fileExistsResponse.LogAsError(context);
                    }
                    /// Check if file exists
                    if (fileExistsResponse.Data)
                    {
                        /// Do not override existing file
                        /// Add report data to document view
                        transportReportViewModels
                            .Add(this.CreateReportViewModel(mission, outputFilename, context));
                        // An existing file still gets a view model, so the result list covers
                        // every mission whether or not it was downloaded again.
                        continue;
                    }
                }
                /// Request report
                IWorkflowResponse response = requestDispatcher
                    .DownloadReportAsync(
                         /*API response*/MobileDispatchHelpers.GetTransportsReport
                             (internalMissionId, this.ReportType),
                         /*Output filename*/outputFilename,
                         /*Context*/context);
                /// Check operation failure
                if (!response.Succeeded)
                {
                    // The first failed download stops the loop; view models built so far are
                    // dropped and never passed on.
                    return response;
                }
                /// Add report data to document view
                transportReportViewModels
                    .Add(this.CreateReportViewModel(mission, outputFilename, context));
            }
            // Flags are set on the whole list before it is handed to the factory that loads it
            // into the workflow.
            ViewModelBase.SetViewModelsFlags(context, transportReportViewModels, this.DataSource);
            /// Return response
            return ViewModelFactories.OnViewModelsDownloaded<TransportReportViewModel>(this, transportReportViewModels, context);
        }

        /// <summary>
        /// Holds the busy section for the report download.
        /// </summary>
        internal sealed class NoteBusyScope : ViewStateBase
        {
            private IBusySection _busySection;
        }

        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            // One report a selected transport (TransportIds, else the current frame's transports).
            WorkflowResponse<List<Mission>> missions = MissionLoader.GetMissions(this, this.TransportIds, context);
            if (!missions.Succeeded)
            {
                return missions;
            }

            return this.DownloadNoteReportAsync(missions.Data, context);
        }
    }
}
