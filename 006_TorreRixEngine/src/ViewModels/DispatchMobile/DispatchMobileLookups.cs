using System.Collections.Generic;
using System.Linq;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.ViewModels.Mutualized;
using TorreRix.Engine.Enums;

namespace TorreRix.Engine.ViewModels.DispatchMobile
{
    /// <summary>
    /// Working-time declaration types of the signed-in driver's cache.
    /// </summary>
    internal static class TimeManagementTypeLookup
    {
        /// <summary>
        /// The type whose start or end event has this code; Data is null when no type has it, and
        /// the response fails when no driver is signed in.
        /// </summary>
        internal static WorkflowResponse<TimeManagementType> GetTimeManagementType(string code, WorkflowContext workflowContext)
        {
            var types = MobileDispatchHelpers.GetDriverContext(workflowContext)?.Cache?.TypesDeDeclarationTempsDeService;
            if (types == null)
                return new WorkflowResponse<TimeManagementType> { Succeeded = false, UserFriendlyErrorMessage = EmbeddedLocalization.GetTranslation("DriverNotAuthenticated", workflowContext) };
            return new WorkflowResponse<TimeManagementType>
            {
                Succeeded = true,
                Data = types.FirstOrDefault(type => type != null && (type.CodeStart == code || type.CodeEnd == code))
            };
        }
    }

    /// <summary>
    /// Anomaly labels of the signed-in driver's cache.
    /// </summary>
    internal static class AnomalyService
    {
        /// <summary>
        /// The label of the anomaly code, or the code itself when the anomaly is not cached.
        /// </summary>
        internal static string GetAnomalyLabel(string code, WorkflowContext workflowContext)
        {
            var anomalies = MobileDispatchHelpers.GetDriverContext(workflowContext)?.Cache?.AnomalyList;
            return anomalies?.FirstOrDefault(anomaly => anomaly != null && anomaly.Code == code)?.Label ?? code;
        }
    }

    internal static class MissionCommentExtensions
    {
        /// <summary>
        /// One comment view model per custom comment field of the mission (at most eight), editable
        /// when the driver's profile lists its number among the editable comments.
        /// </summary>
        internal static List<MutualizedCommentViewModel> GetComments(this Mission mission, WorkflowContext workflowContext)
        {
            var comments = new List<MutualizedCommentViewModel>();
            if (mission.CustomCommentFields == null)
                return comments;
            var editable = MobileDispatchHelpers.GetDriverContext(workflowContext)?.Cache?.Conducteur?.EditableComment;
            for (int i = 0; i < 8 && i < mission.CustomCommentFields.Length; i++)
                comments.Add(new MutualizedCommentViewModel(mission.CustomCommentFields[i], workflowContext, i, CommentStepVisibility.General, editable != null && editable.Contains(i + 1)));
            return comments;
        }
    }
}
