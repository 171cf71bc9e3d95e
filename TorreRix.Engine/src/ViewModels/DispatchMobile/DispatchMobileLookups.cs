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

    /// <summary>
    /// Counts over the signed-in driver's transports.
    /// </summary>
    internal static class MobileFilters
    {
        /// <summary>
        /// Packages of the transports picked up or delivered at the address (a line of quantity q
        /// counting q, 0 counting 1); with onlyHandled, only those that already carry a state.
        /// </summary>
        internal static int CountHandledPackages(WorkflowContext workflowContext, Address address, bool onlyHandled)
        {
            var orders = MobileDispatchHelpers.GetDriverContext(workflowContext)?.Cache?.Ordres;
            if (orders == null || address == null)
                return 0;
            var packages = orders.Values
                .Where(mission => mission != null && mission.Packages != null
                    && ((mission.PickedUpPoint != null && mission.PickedUpPoint.AddressId == address.AddressId)
                        || (mission.DeliveryPoint != null && mission.DeliveryPoint.AddressId == address.AddressId)))
                .SelectMany(mission => mission.Packages)
                .Where(package => package != null)
                .ToList();
            return onlyHandled ? packages.CountHandledPackages(workflowContext) : (int)packages.Sum(p => p.Quantity == 0d ? 1 : p.Quantity);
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
