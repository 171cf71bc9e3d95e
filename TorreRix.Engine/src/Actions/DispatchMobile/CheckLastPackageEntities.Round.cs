using System.Linq;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Interfaces.DispatchMobile;

namespace TorreRix.Engine.Actions.DispatchMobile
{
    public sealed partial class CheckLastPackageEntities
    {
        /// <summary>
        /// The package can be delivered in the round when one of its transports delivers at the
        /// address of one of the driver's tracked points. No transport or no tracked point passes.
        /// </summary>
        private static WorkflowResponse<bool> CheckIfPackageDeliverableInRoundTrackedPoints(WorkflowContext context, IDispatchMobileEntities dispatchMobileEntities, bool searchAssociateEntitiesUsingContext)
        {
            var agent = MobileDispatchHelpers.GetDriverContext(context);
            var trackedPoints = agent?.Cache?.PointDePassages;
            if (dispatchMobileEntities.Missions.IsCollectionNullOrEmpty() || trackedPoints.IsCollectionNullOrEmpty())
            {
                return new WorkflowResponse<bool>() { Succeeded = true, Data = true };
            }

            var addressIds = trackedPoints.Where(p => p.AddressId.HasValue).Select(p => p.AddressId.Value).ToList();
            return new WorkflowResponse<bool>() { Succeeded = true, Data = dispatchMobileEntities.Missions.Any(m => m.DeliveryPoint != null && addressIds.Contains(m.DeliveryPoint.AddressId)) };
        }
    }
}
