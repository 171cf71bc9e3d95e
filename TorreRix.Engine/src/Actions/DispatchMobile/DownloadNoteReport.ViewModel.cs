using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.ViewModels.DispatchMobile;

namespace TorreRix.Engine.Actions.DispatchMobile
{
    public sealed partial class DownloadNoteReport
    {
        /// <summary>
        /// The downloaded report of a transport: its id, the local file and this action's report type.
        /// </summary>
        private TransportReportViewModel CreateReportViewModel(Mission mission, string outputFilename, WorkflowContext context)
        {
            return new TransportReportViewModel(mission.InternalMissionID, outputFilename, this.ReportType, context);
        }
    }
}
