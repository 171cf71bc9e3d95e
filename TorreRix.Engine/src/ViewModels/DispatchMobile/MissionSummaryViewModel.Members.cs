using System;
using System.Linq;
using TorreRix.Engine.Core.ExtensionMethods;

namespace TorreRix.Engine.ViewModels.DispatchMobile
{
    public partial class MissionSummaryViewModel
    {
        /// <summary>
        /// Service colours are used when the list asks for them.
        /// </summary>
        private static bool HasServiceColor(ViewsModelParams viewsModelParams, WorkflowContext localWorkflowContext)
        {
            return viewsModelParams.UseServiceColor;
        }

        /// <summary>
        /// Heading of a stop card: the custom name pattern, else the name of the stop.
        /// </summary>
        private void SetPointHeading(ViewsModelParams viewsModelParams, PointDisplayViewModel pointDisplay, WorkflowContext localWorkflowContext)
        {
            MissionHeading = !viewsModelParams.CustomNamePattern.IsNullOrWhiteSpace()
                ? ReplaceTagsForMissions(viewsModelParams.CustomNamePattern, localWorkflowContext).SafeTrim()
                : pointDisplay.Point?.Name;
        }

        /// <summary>
        /// Heading of a mission card: the custom name pattern, else the name of the current stop.
        /// </summary>
        private void SetMissionHeading(ViewsModelParams viewsModelParams, WorkflowContext localWorkflowContext)
        {
            MissionHeading = !viewsModelParams.CustomNamePattern.IsNullOrWhiteSpace()
                ? ReplaceTagsForMissions(viewsModelParams.CustomNamePattern, localWorkflowContext).SafeTrim()
                : Mission.GetPoint()?.Name;
        }

        /// <summary>
        /// What both kinds of card show the same way: numbers, flags, lateness and colours.
        /// </summary>
        private void CommonCtor(ViewsModelParams viewsModelParams, WorkflowContext localWorkflowContext)
        {
            MissionNumber = !viewsModelParams.CustomNumberPattern.IsNullOrWhiteSpace()
                ? ReplaceTagsForMissions(viewsModelParams.CustomNumberPattern, localWorkflowContext).SafeTrim()
                : string.Join(", ", LinkedMissions.Select(item => item.MissionNumber));
            HasComment = LinkedMissions.Any(item => item.CustomCommentFields != null && item.CustomCommentFields.Any(field => field != null && !field.value.IsNullOrWhiteSpace()));
            PackageAddingAllowed = Mission.PackageAddingAllowed;
            ScanRequired = Mission.ScanRequired;
            AllowMultiSelect = viewsModelParams.MultiSelect;
            HideIcons = viewsModelParams.HideIcons;
            IsTracked = Mission.IsTracked();
            ReadingDateUtc = Mission.TransportLastSeenByDriverUtcDate;
            // Late: the stop is not done and its date (RefDate, UTC) has passed.
            var point = Mission.GetPoint();
            IsDriverLate = point != null && !point.CompletionDate.HasValue && RefDate < DateTime.UtcNow;
            SetColors(viewsModelParams, localWorkflowContext);
        }
    }
}
