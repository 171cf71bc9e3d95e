/*
 * Validates the entities from the latest scan against a configurable chain of checks. It returns
 * the first response whose ReturnThisResponseToCaller is set. Each yes/no check goes through
 * CheckDirectEntitiesAndPostCheck: a failed call cancels the entities, and a false result sets
 * ScanForce and then either runs the configured handler workflow or cancels with a user error. The
 * order is fixed: mission association, the optional OnSpecificCheck workflow, unknown package and
 * other transports, then the address checks in CheckDirectEntitiesAndCancel. Any exception also
 * cancels the entities. Cancelling always signals the device and calls the shared cancel action.
 */
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Interfaces.DispatchMobile;
using TorreRix.Engine.RequestAndOperation;
using TorreRix.Engine.ViewModels;
using TorreRix.Engine.ViewModels.DispatchMobile;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace TorreRix.Engine.Actions.DispatchMobile
{
    /// <summary>
    /// This action allows checking whether the last entities scanned allow for a valid tracking point.
    /// </summary>
    [XmlRoot(Namespace = "", IsNullable = false)]
    public sealed partial class CheckLastPackageEntities : ProcessAction
    {
        /// <summary>
        /// The signature every check shares. Succeeded false means the check itself could not run.
        /// Data false means the scanned entities were rejected. The bool argument receives
        /// SearchAssociateEntitiesUsingContext.
        /// </summary>
        private delegate WorkflowResponse<bool> CheckDelegate(WorkflowContext context, TorreRix.Engine.Interfaces.DispatchMobile.IDispatchMobileEntities dispatchMobileEntities, bool searchAssociateEntitiesUsingContext);

        /// <summary>
        /// The entities must implement IDispatchMobileEntities, or the action fails at once with an
        /// exception response and cancels nothing.
        /// </summary>
        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            var dispatchMobileEntities = context.GetCurrentFrame().GetEntities() as TorreRix.Engine.Interfaces.DispatchMobile.IDispatchMobileEntities;

            if (dispatchMobileEntities == null)
            {
                return new WorkflowResponse(new InvalidOperationException(message: "Les entitées n'ont pas pu être récupérées dans CheckLastPackageEntities."), null);
            }

            try
            {
                IWorkflowResponse workflowResponse;

                // This check runs unconditionally and has no handler workflow. It returns Data =
                // true only when the router succeeds, so a rejection here arrives as the router's
                // failure wrapped in the response, and the wrapper then cancels the entities.
                workflowResponse = CheckDirectEntitiesAndPostCheck(invoker: (c, de, sac) => CheckIfPackageAssociatedToMission(context: c, dispatchMobileEntities: de, searchAssociateEntitiesUsingContext: sac), dispatchMobileEntities: dispatchMobileEntities, context: context, onErrorAction: null);

                if (workflowResponse.ReturnThisResponseToCaller)
                {
                    return workflowResponse;
                }

                // The per-package workflow check runs only when a workflow name is configured, and
                // it comes before every flag-driven check.
                if (!OnSpecificCheck.IsNullOrWhiteSpace())
                {
                    workflowResponse = CheckSpecificState(dispatchMobileEntities: dispatchMobileEntities, context: context);

                    if (workflowResponse.ReturnThisResponseToCaller)
                    {
                        return workflowResponse;
                    }
                }

                if (CheckUnknownPackage)
                {
                    workflowResponse = CheckDirectEntitiesAndPostCheck(invoker: (c, de, sac) => CheckIfPackageUnknown(context: c, dispatchMobileEntities: de, searchAssociateEntitiesUsingContext: sac), dispatchMobileEntities: dispatchMobileEntities, context: context, onErrorAction: OnUnknownPackage);

                    if (workflowResponse.ReturnThisResponseToCaller)
                    {
                        return workflowResponse;
                    }
                }

                if (CheckPackageNotFromContextTransports)
                {
                    workflowResponse = CheckDirectEntitiesAndPostCheck(invoker: (c, de, sac) => CheckIfPackageFromAnotherTransportOrVehicle(context: c, dispatchMobileEntities: de, searchAssociateEntitiesUsingContext: sac), dispatchMobileEntities: dispatchMobileEntities, context: context, onErrorAction: OnPackageNotFromContextTransports);

                    if (workflowResponse.ReturnThisResponseToCaller)
                    {
                        return workflowResponse;
                    }
                }

                // The remaining address checks run last. Their combined result is returned
                // directly, even when all of them pass.
                return CheckDirectEntitiesAndCancel(dispatchMobileEntities: dispatchMobileEntities, context: context);
            }
            catch (Exception e)
            {
                // An exception thrown by any check, handler workflow or query still undoes the
                // scan before the exception is returned wrapped in a response.
                CancelLastEntities(dispatchMobileEntities: dispatchMobileEntities, context: context);

                return new WorkflowResponse(e, null);
            }
        }

        internal override IWorkflowResponse Validate(WorkflowContext context)
        {
            // A background job is refused before base validation runs. The message text comes from
            // the shared string table.
            if (base.BackgroundJob)
            {
                return new WorkflowResponse()
                {
                    Succeeded = false,
                    UserFriendlyErrorMessage = StreamStateHolder.GetString(-2037955526)
                };
            }

            return base.Validate(context);
        }

        #region Processing methods
        /// <summary>
        /// Runs the four address-related checks in a fixed order and stops at the first response
        /// marked for the caller. It succeeds only when every enabled check passes or none is
        /// enabled.
        /// </summary>
        private IWorkflowResponse CheckDirectEntitiesAndCancel(TorreRix.Engine.Interfaces.DispatchMobile.IDispatchMobileEntities dispatchMobileEntities, WorkflowContext context)
        {
            IWorkflowResponse workflowResponse;

            if (CheckPackageAddressInvalidInContext)
            {
                workflowResponse = CheckDirectEntitiesAndPostCheck(invoker: (c, de, sac) => CheckIfPackageAddressValidInContext(context: c, dispatchMobileEntities: de, searchAssociateEntitiesUsingContext: sac), dispatchMobileEntities: dispatchMobileEntities, context: context, onErrorAction: OnPackageAddressInvalidInContext);

                if (workflowResponse.ReturnThisResponseToCaller)
                {
                    return workflowResponse;
                }
            }

            if (CheckPackageAddressInvalidFromBarcodeContents)
            {
                workflowResponse = CheckDirectEntitiesAndPostCheck(invoker: (c, de, sac) => CheckIfPackageContainTrackablePointAnomalousAddress(context: c, dispatchMobileEntities: de, searchAssociateEntitiesUsingContext: sac), dispatchMobileEntities: dispatchMobileEntities, context: context, onErrorAction: OnPackageAddressInvalidFromBarcodeContents);

                if (workflowResponse.ReturnThisResponseToCaller)
                {
                    return workflowResponse;
                }
            }

            if (CheckPackageNotDeliverableInRoundTrackedPoints)
            {
                // The delegate passes its arguments positionally, in the same order as the named
                // calls above.
                workflowResponse = CheckDirectEntitiesAndPostCheck(invoker: (c, de, sac) => CheckIfPackageDeliverableInRoundTrackedPoints(c, de, sac), dispatchMobileEntities: dispatchMobileEntities, context: context, onErrorAction: OnPackageNotDeliverableInRoundTrackedPoints);

                if (workflowResponse.ReturnThisResponseToCaller)
                {
                    return workflowResponse;
                }
            }

            if (CheckAddressNotIdenticalToPreviousEntity)
            {
                workflowResponse = CheckDirectEntitiesAndPostCheck(invoker: (c, de, sac) => CheckIfPackageLastOkToDeliver(context: c, dispatchMobileEntities: de, searchAssociateEntitiesUsingContext: sac), dispatchMobileEntities: dispatchMobileEntities, context: context, onErrorAction: OnAddressNotIdenticalToPreviousEntity);

                if (workflowResponse.ReturnThisResponseToCaller)
                {
                    return workflowResponse;
                }
            }

            return new WorkflowResponse() { Succeeded = FlowBoolean.TrueValue };
        }

        private IWorkflowResponse CheckSpecificState(TorreRix.Engine.Interfaces.DispatchMobile.IDispatchMobileEntities dispatchMobileEntities, WorkflowContext context)
        {
            // Packages take precedence: waypoint packages are examined only when Packages is null
            // or empty. When both are empty, the check passes.
            if (!dispatchMobileEntities.Packages.IsCollectionNullOrEmpty())
            {
                return CheckSpecificStateForPackages(dispatchMobileEntities: dispatchMobileEntities, context: context);
            }

            if (!dispatchMobileEntities.WayPointPackages.IsCollectionNullOrEmpty())
            {
                return CheckSpecificStateForWayPointPackages(dispatchMobileEntities: dispatchMobileEntities, context: context);
            }

            return new WorkflowResponse() { Succeeded = FlowBoolean.TrueValue };
        }

        private IWorkflowResponse CheckSpecificStateForPackages(TorreRix.Engine.Interfaces.DispatchMobile.IDispatchMobileEntities dispatchMobileEntities, WorkflowContext context)
        {
            foreach (var package in dispatchMobileEntities.Packages)
            {
                PackageViewModel packageViewModel;

                // A view model is bound to the mission only when there is exactly one. With zero
                // or several missions it gets null mission parameters.
                if (dispatchMobileEntities.Missions.SafeListCountEquals(1))
                {
                    packageViewModel = new PackageViewModel(false, SourceColisageEnum.Ordre, dispatchMobileEntities.Missions.SafeFirstItem(), package, context);
                }
                else
                {
                    packageViewModel = new PackageViewModel(false, SourceColisageEnum.Ordre, package, (MissionViewModel.MissionViewModelParameters)null, context);
                }

                ViewModelBase.SetViewModelFlags(context, packageViewModel, base.DataSource);

                // ResolveResponse returning true accepts the package and moves on. The first
                // rejected package ends the loop, so any later packages are never evaluated.
                if (WorkflowStates.ResolveResponse(OnSpecificCheck, packageViewModel, context))
                {
                    continue;
                }

                if (!DisableForcedScanIndicator)
                {
                    dispatchMobileEntities.ScanForce = true;
                }

                CancelLastEntities(dispatchMobileEntities: dispatchMobileEntities, context: context);

                // This user error carries no message text, unlike the waypoint variant below.
                return new WorkflowResponse()
                {
                    Succeeded = false,
                    IsUserError = FlowBoolean.TrueValue
                };
            }

            return new WorkflowResponse() { Succeeded = FlowBoolean.TrueValue };
        }

        private IWorkflowResponse CheckSpecificStateForWayPointPackages(TorreRix.Engine.Interfaces.DispatchMobile.IDispatchMobileEntities dispatchMobileEntities, WorkflowContext context)
        {
            foreach (var wayPointPackage in dispatchMobileEntities.WayPointPackages)
            {
                // Every waypoint package is bound to the first waypoint, or to null when there are
                // no waypoints.
                var packageViewModel = new PackageViewModel(false, SourceColisageEnum.PointDePassage, dispatchMobileEntities.WayPoints.FirstOrDefault(), wayPointPackage, 1, context);

                ViewModelBase.SetViewModelFlags(context, packageViewModel, base.DataSource);

                // Here the outcome is the Succeeded flag of executing the OnSpecificCheck
                // workflow, not ResolveResponse as in the package path.
                if (WorkflowEngine.Exec(OnSpecificCheck, context, packageViewModel).Succeeded)
                {
                    continue;
                }

                if (!DisableForcedScanIndicator)
                {
                    dispatchMobileEntities.ScanForce = true;
                }

                CancelLastEntities(dispatchMobileEntities: dispatchMobileEntities, context: context);

                return new WorkflowResponse()
                {
                    Succeeded = false,
                    IsUserError = FlowBoolean.TrueValue,
                    UserFriendlyErrorMessage = StreamStateHolder.GetString(-2037955403)
                };
            }

            return new WorkflowResponse() { Succeeded = FlowBoolean.TrueValue };
        }

        /// <summary>
        /// This wrapper turns a check's yes/no result into an action response. onErrorAction is the
        /// name of the workflow to run on rejection, and null or blank means there is none.
        /// </summary>
        private IWorkflowResponse CheckDirectEntitiesAndPostCheck(CheckDelegate invoker, TorreRix.Engine.Interfaces.DispatchMobile.IDispatchMobileEntities dispatchMobileEntities, WorkflowContext context, string onErrorAction)
        {
            var workflowResponse = invoker(context, dispatchMobileEntities, SearchAssociateEntitiesUsingContext);

            // A check that could not run always cancels the entities, even when a handler workflow
            // is configured. Its own response is returned unchanged.
            if (!workflowResponse.Succeeded)
            {
                CancelLastEntities(dispatchMobileEntities: dispatchMobileEntities, context: context);

                return workflowResponse;
            }

            if (!workflowResponse.Data)
            {
                // The forced-scan flag is set before the handler runs, so the handler workflow
                // already sees ScanForce = true.
                if (!DisableForcedScanIndicator)
                {
                    dispatchMobileEntities.ScanForce = true;
                }

                // With a handler configured, its response is returned as is and the entities are
                // not cancelled here. Undoing the scan is then up to the handler.
                if (!onErrorAction.IsNullOrWhiteSpace())
                {
                    return WorkflowEngine.Exec(onErrorAction, context, base.DataSource);
                }

                CancelLastEntities(dispatchMobileEntities: dispatchMobileEntities, context: context);

                // Every check without a handler reports this same message on rejection.
                return new WorkflowResponse()
                {
                    Succeeded = false,
                    IsUserError = FlowBoolean.TrueValue,
                    UserFriendlyErrorMessage = "Le colis est inconnu."
                };
            }

            return new WorkflowResponse() { Succeeded = FlowBoolean.TrueValue };
        }

        private static WorkflowResponse<bool> CheckIfPackageAssociatedToMission(WorkflowContext context, TorreRix.Engine.Interfaces.DispatchMobile.IDispatchMobileEntities dispatchMobileEntities, bool searchAssociateEntitiesUsingContext)
        {
            var workflowResponse = DestinationRouter.CheckIfEntitiesAssociatedToMission(dispatchMobileEntities, context, searchAssociateEntitiesUsingContext);

            return workflowResponse.Succeeded
                ? new WorkflowResponse<bool>()
                {
                    Succeeded = true,
                    Data = true
                }
                : new WorkflowResponse<bool>(workflowResponse);
        }

        private static WorkflowResponse<bool> CheckIfPackageLastOkToDeliver(WorkflowContext context, TorreRix.Engine.Interfaces.DispatchMobile.IDispatchMobileEntities dispatchMobileEntities, bool searchAssociateEntitiesUsingContext)
        {
            // Comparison needs addresses on the current entities and at least two operations in
            // the frame. The first entities of the second-to-last operation must also carry
            // addresses. If any of these is missing, the check passes. For example, with 3
            // operations the previous scan is read from index 1.
            if (dispatchMobileEntities.Addresses.IsCollectionNullOrEmpty() || context.GetCurrentFrame().Operations.SafeListCount() < 2 || context.GetCurrentFrame().Operations[context.GetCurrentFrame().Operations.Count - 2].Entities.IsCollectionNullOrEmpty() || ((TorreRix.Engine.Interfaces.DispatchMobile.IDispatchMobileEntities)context.GetCurrentFrame().Operations[context.GetCurrentFrame().Operations.Count - 2].Entities.SafeFirstItem()).Addresses.IsCollectionNullOrEmpty())
            {
                return new WorkflowResponse<bool>() { Succeeded = true, Data = true };
            }

            // The check compares only when the last operation actually holds these entities,
            // meaning they are the latest scan. Otherwise it passes.
            if (context.GetCurrentFrame().Operations.Last().Entities.IsCollectionNullOrEmpty() || !context.GetCurrentFrame().Operations.Last().Entities.Contains(dispatchMobileEntities))
            {
                return new WorkflowResponse<bool>() { Succeeded = true, Data = true };
            }

            var dispatchMobileEntitiesBefore = (TorreRix.Engine.Interfaces.DispatchMobile.IDispatchMobileEntities)context.GetCurrentFrame().Operations[context.GetCurrentFrame().Operations.Count - 2].Entities.SafeFirstItem();

            return new WorkflowResponse<bool>() { Succeeded = true, Data = CheckLastPackageEntities.IsPackageLastOkToDeliver(dispatchMobileEntities: dispatchMobileEntities, dispatchMobileEntitiesBefore: dispatchMobileEntitiesBefore) };
        }

        /// <summary>
        /// Returns true as soon as any previous address and any new address are equal per
        /// AddressComparer or share a client code. If either address list is empty, it returns
        /// false.
        /// </summary>
        private static bool IsPackageLastOkToDeliver(TorreRix.Engine.Interfaces.DispatchMobile.IDispatchMobileEntities dispatchMobileEntities, TorreRix.Engine.Interfaces.DispatchMobile.IDispatchMobileEntities dispatchMobileEntitiesBefore)
        {
            foreach (var currentAddress in dispatchMobileEntitiesBefore.Addresses)
            {
                var prevCodeclient = AddressComparer.GetClientCode(currentAddress);

                foreach (var newAddress in dispatchMobileEntities.Addresses)
                {
                    if (AddressComparer.AreEqual(currentAddress, newAddress) || prevCodeclient == AddressComparer.GetClientCode(newAddress))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Matching is tried in this order: the package is already in Packages, its barcode equals
        /// the decoded or raw barcode, or its Id equals the decoded IdColis.
        /// </summary>
        private static bool CheckIfPackageMatchingDecodedBarcode(TorreRix.Engine.Interfaces.DispatchMobile.IDispatchMobileEntities dispatchMobileEntities, Package package)
        {
            if (package == null)
            {
                throw new ArgumentNullException("package");
            }

            if (!dispatchMobileEntities.Packages.IsCollectionNullOrEmpty() && dispatchMobileEntities.Packages.Contains(package))
            {
                return true;
            }

            // Without a decoded barcode, only direct membership in Packages can match.
            if (dispatchMobileEntities.DecodedBarcode == null)
            {
                return false;
            }

            // The raw barcode is compared only when it is not blank.
            if (package.BarCode == dispatchMobileEntities.DecodedBarcode.Barcode || (!dispatchMobileEntities.BarcodeRaw.IsNullOrWhiteSpace() && dispatchMobileEntities.BarcodeRaw == package.BarCode))
            {
                return true;
            }

            int? decodedIdColis = dispatchMobileEntities.DecodedBarcode.IdColis;

            if (decodedIdColis.HasValue)
            {
                int id = package.Id;
                int? idColis = dispatchMobileEntities.DecodedBarcode.IdColis;

                // For example, IdColis 42 and package Id 42 match. A missing IdColis has already
                // been skipped above.
                if (id == idColis.GetValueOrDefault() & idColis.HasValue)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Queries packages using the order-form settings below and passes if any of them matches
        /// the scan. The search parameter is unused here.
        /// </summary>
        private static WorkflowResponse<bool> CheckIfPackageFromAnotherTransportOrVehicle(WorkflowContext context, TorreRix.Engine.Interfaces.DispatchMobile.IDispatchMobileEntities dispatchMobileEntities, bool searchAssociateEntitiesUsingContext)
        {
            var orderForm = new OrderQueries.OrderFormBase();
            orderForm.SetActiveTransportsForState(true);
            orderForm.SetIsColisageArete(false);
            orderForm.SetWithOnlyNotFinishedTransports(false);

            var response = OrderQueries.GetPackages(context, orderForm);

            if (!response.Succeeded)
            {
                return new WorkflowResponse<bool>((IWorkflowResponseData)response);
            }

            foreach (var package in response.Data)
            {
                if (CheckLastPackageEntities.CheckIfPackageMatchingDecodedBarcode(dispatchMobileEntities: dispatchMobileEntities, package: package))
                {
                   return new WorkflowResponse<bool>() { Succeeded = true, Data = true };
                }
            }

            // No match, or an empty query result, rejects the scan.
            return new WorkflowResponse<bool>() { Succeeded = true, Data = false };
        }

        private static WorkflowResponse<bool> CheckIfPackageUnknown(WorkflowContext context, TorreRix.Engine.Interfaces.DispatchMobile.IDispatchMobileEntities dispatchMobileEntities, bool searchAssociateEntitiesUsingContext)
        {
            // For waypoint actions, a package counts as known if there are announced or actual
            // waypoint packages. Otherwise it counts as known only if Packages is non-empty.
            if (Extension.IsWaypointAction(context.GetCurrentFrame().ActionARealiser))
            {
                return new WorkflowResponse<bool>() { Succeeded = true, Data = !dispatchMobileEntities.WayPointAnnouncedPackages.IsCollectionNullOrEmpty() || !dispatchMobileEntities.WayPointPackages.IsCollectionNullOrEmpty() };
            }

            return new WorkflowResponse<bool>() { Succeeded = true, Data = !dispatchMobileEntities.Packages.IsCollectionNullOrEmpty() };
        }

        private static WorkflowResponse<bool> CheckIfPackageAddressValidInContext(WorkflowContext context, TorreRix.Engine.Interfaces.DispatchMobile.IDispatchMobileEntities dispatchMobileEntities, bool searchAssociateEntitiesUsingContext)
        {
            // The Matches predicates passed to Any below read Entities and AddressIds from this
            // object. Both must therefore be set before they are used.
            var filterState = new AddressFilterState();
            filterState.Entities = dispatchMobileEntities;

            // The pickup and delivery flags derived from the current action select which of the
            // context's external codes are returned.
            var externalCodesResponse = WayPointSelectors.GetExternalAddressCodes(context, Extension.IsPickupParcel(context.GetCurrentFrame().ActionARealiser), Extension.IsDeliveryParcel(context.GetCurrentFrame().ActionARealiser));

            if (!externalCodesResponse.Succeeded)
            {
                return new WorkflowResponse<bool>((IWorkflowResponseData)externalCodesResponse);
            }

            // AddressIds must be assigned before any Matches call, because Matches(WayPoint) reads
            // AddressIds.Data.
            filterState.AddressIds = WayPointSelectors.GetAddressIds(context, Extension.IsPickupParcel(context.GetCurrentFrame().ActionARealiser), Extension.IsDeliveryParcel(context.GetCurrentFrame().ActionARealiser));

            if (!filterState.AddressIds.Succeeded)
            {
                return new WorkflowResponse<bool>((IWorkflowResponseData)filterState.AddressIds);
            }

            // When the barcode names addresses, the check passes if any context address id or
            // external code is among them. Missions and waypoints are not consulted in that case.
            if (filterState.Entities.DecodedBarcode != null && filterState.Entities.DecodedBarcode.HasAddresses())
            {
                return new WorkflowResponse<bool>() { Succeeded = true, Data = filterState.AddressIds.Data.Any(filterState.Matches) || externalCodesResponse.Data.Any(filterState.Matches) };
            }

            if (Extension.IsWaypointAction(context.GetCurrentFrame().ActionARealiser))
            {
                // The waypoint path passes when there are no waypoints, or when any waypoint lies
                // at a context address id.
                if (filterState.Entities.WayPoints.IsCollectionNullOrEmpty() || filterState.Entities.WayPoints.Any(filterState.Matches))
                {
                    return new WorkflowResponse<bool>() { Succeeded = true, Data = true };
                }

                return new WorkflowResponse<bool>() { Succeeded = true, Data = false };
            }

            // With no missions there is nothing to compare against, so the check passes.
            if (filterState.Entities.Missions.IsCollectionNullOrEmpty())
            {
                return new WorkflowResponse<bool>() { Succeeded = true, Data = true };
            }

            // Ids of zero or less are removed in place from the response's list. For example, [0,
            // 12, -1] becomes [12] before the missions are compared.
            filterState.AddressIds.Data.RemoveAll(PredicateCache.Instance.ShouldRemove);

            return CheckIfMissionsMatchAddressIds(context: context, dispatchMobileEntities: filterState.Entities, addressIds: filterState.AddressIds.Data);
        }

        /// <summary>
        /// Passes on the first mission whose relevant point address is in addressIds. A pickup
        /// action tests the pickup point, a delivery action the delivery point, and any other
        /// action tests both. With no match, the check rejects.
        /// </summary>
        private static WorkflowResponse<bool> CheckIfMissionsMatchAddressIds(WorkflowContext context, TorreRix.Engine.Interfaces.DispatchMobile.IDispatchMobileEntities dispatchMobileEntities, ICollection<int> addressIds)
        {
            foreach (var mission in dispatchMobileEntities.Missions)
            {
                bool isPickupParcel = Extension.IsPickupParcel(context.GetCurrentFrame().ActionARealiser);
                bool isDeliveryParcel = Extension.IsDeliveryParcel(context.GetCurrentFrame().ActionARealiser);

                if (isPickupParcel && addressIds.Contains(mission.PickedUpPoint.AddressId))
                {
                    return new WorkflowResponse<bool>() { Succeeded = true, Data = true };
                }

                if (isDeliveryParcel && addressIds.Contains(mission.DeliveryPoint.AddressId))
                {
                    return new WorkflowResponse<bool>() { Succeeded = true, Data = true };
                }

                if (!isPickupParcel && !isDeliveryParcel && (addressIds.Contains(mission.PickedUpPoint.AddressId) || addressIds.Contains(mission.DeliveryPoint.AddressId)))
                {
                    return new WorkflowResponse<bool>() { Succeeded = true, Data = true };
                }
            }

            return new WorkflowResponse<bool>() { Succeeded = true, Data = false };
        }

        /// <summary>
        /// Picks the address list to check from the current action kind. A scan without a decoded
        /// barcode, or an action that is neither pickup, delivery nor waypoint anomaly, passes.
        /// </summary>
        private static WorkflowResponse<bool> CheckIfPackageContainTrackablePointAnomalousAddress(WorkflowContext context, TorreRix.Engine.Interfaces.DispatchMobile.IDispatchMobileEntities dispatchMobileEntities, bool searchAssociateEntitiesUsingContext)
        {
            if (dispatchMobileEntities.DecodedBarcode == null)
            {
                return new WorkflowResponse<bool>() { Succeeded = true, Data = true };
            }

            if (Extension.IsPickupParcel(context.GetCurrentFrame().ActionARealiser))
            {
                return CheckIfPackageDeliveryPointFollowsCurrentTransportPointsPickupPoints(context: context, dispatchMobileEntities: dispatchMobileEntities);
            }

            if (Extension.IsDeliveryParcel(context.GetCurrentFrame().ActionARealiser))
            {
                return CheckIfPackageDeliveryPointFollowsCurrentTransportPointsDeliveryPoints(context: context, dispatchMobileEntities: dispatchMobileEntities);
            }

            if (Extension.IsWaypointParcelAnomaly(context.GetCurrentFrame().ActionARealiser))
            {
                return CheckIfPackageOrMissionFromAddressIds(context: context, dispatchMobileEntities: dispatchMobileEntities);
            }

            return new WorkflowResponse<bool>() { Succeeded = true, Data = true };
        }

        /// <summary>
        /// Internal anomaly ids take precedence over external anomaly codes. The result stays true
        /// when the barcode lists neither, or when the context returns nothing. For example,
        /// context ids [3, 7] with anomaly ids [7] pass, while anomaly ids [5] reject.
        /// </summary>
        private static WorkflowResponse<bool> CheckIfPackageOrMissionFromAddressIds(WorkflowContext context, TorreRix.Engine.Interfaces.DispatchMobile.IDispatchMobileEntities dispatchMobileEntities)
        {
            bool flag = true;

            if (!dispatchMobileEntities.DecodedBarcode.AnomalyAddressIds.IsCollectionNullOrEmpty())
            {
                // Both flags false asks for the context ids without a pickup or delivery
                // restriction.
                WorkflowResponse<System.Collections.Generic.List<int>> workflowResponse = WayPointSelectors.GetAddressIds(context, false, false);

                if (!workflowResponse.Succeeded)
                {
                    return new WorkflowResponse<bool>((IWorkflowResponseData)workflowResponse);
                }

                if (!workflowResponse.Data.IsCollectionNullOrEmpty())
                {
                    flag = workflowResponse.Data.Intersect(second: dispatchMobileEntities.DecodedBarcode.AnomalyAddressIds).Any();
                }
            }
            else if (!dispatchMobileEntities.DecodedBarcode.ExternalAnomalyAddressCodes.IsCollectionNullOrEmpty())
            {
                var workflowResponse = WayPointSelectors.GetExternalAddressCodes(context, false, false);

                if (!workflowResponse.Succeeded)
                {
                    return new WorkflowResponse<bool>((IWorkflowResponseData)workflowResponse);
                }

                if (!workflowResponse.Data.IsCollectionNullOrEmpty())
                {
                    flag = workflowResponse.Data.Intersect(second: dispatchMobileEntities.DecodedBarcode.ExternalAnomalyAddressCodes).Any();
                }
            }

            return new WorkflowResponse<bool>() { Succeeded = true, Data = flag };
        }

        /// <summary>
        /// Same precedence and defaults as the anomaly variant. It uses the barcode's delivery ids
        /// or codes against the context's delivery-side list (pickup false, delivery true).
        /// </summary>
        private static WorkflowResponse<bool> CheckIfPackageDeliveryPointFollowsCurrentTransportPointsDeliveryPoints(WorkflowContext context, TorreRix.Engine.Interfaces.DispatchMobile.IDispatchMobileEntities dispatchMobileEntities)
        {
            bool flag = true;

            if (!dispatchMobileEntities.DecodedBarcode.DeliveryAddressIds.IsCollectionNullOrEmpty())
            {
                WorkflowResponse<System.Collections.Generic.List<int>> workflowResponse = WayPointSelectors.GetAddressIds(context, false, true);

                if (!workflowResponse.Succeeded)
                {
                    return new WorkflowResponse<bool>((IWorkflowResponseData)workflowResponse);
                }

                if (!workflowResponse.Data.IsCollectionNullOrEmpty())
                {
                    flag = workflowResponse.Data.Intersect(second: dispatchMobileEntities.DecodedBarcode.DeliveryAddressIds).Any();
                }
            }
            else if (!dispatchMobileEntities.DecodedBarcode.ExternalDeliveryAddressCodes.IsCollectionNullOrEmpty())
            {
                var workflowResponse = WayPointSelectors.GetExternalAddressCodes(context, false, true);

                if (!workflowResponse.Succeeded)
                {
                    return new WorkflowResponse<bool>((IWorkflowResponseData)workflowResponse);
                }

                if (!workflowResponse.Data.IsCollectionNullOrEmpty())
                {
                    flag = workflowResponse.Data.Intersect(second: dispatchMobileEntities.DecodedBarcode.ExternalDeliveryAddressCodes).Any();
                }
            }

            return new WorkflowResponse<bool>() { Succeeded = true, Data = flag };
        }

        /// <summary>
        /// Same logic applied to the barcode's pickup ids or codes against the context's
        /// pickup-side list (pickup true, delivery false).
        /// </summary>
        private static WorkflowResponse<bool> CheckIfPackageDeliveryPointFollowsCurrentTransportPointsPickupPoints(WorkflowContext context, TorreRix.Engine.Interfaces.DispatchMobile.IDispatchMobileEntities dispatchMobileEntities)
        {
            bool flag = true;

            if (!dispatchMobileEntities.DecodedBarcode.PickupAddressIds.IsCollectionNullOrEmpty())
            {
                WorkflowResponse<System.Collections.Generic.List<int>> workflowResponse = WayPointSelectors.GetAddressIds(context, true, false);

                if (!workflowResponse.Succeeded)
                {
                    return new WorkflowResponse<bool>((IWorkflowResponseData)workflowResponse);
                }

                if (!workflowResponse.Data.IsCollectionNullOrEmpty())
                {
                    flag = workflowResponse.Data.Intersect(second: dispatchMobileEntities.DecodedBarcode.PickupAddressIds).Any();
                }
            }
            else if (!dispatchMobileEntities.DecodedBarcode.ExternalPickupAddressCodes.IsCollectionNullOrEmpty())
            {
                var workflowResponse = WayPointSelectors.GetExternalAddressCodes(context, true, false);

                if (!workflowResponse.Succeeded)
                {
                    return new WorkflowResponse<bool>((IWorkflowResponseData)workflowResponse);
                }

                if (!workflowResponse.Data.IsCollectionNullOrEmpty())
                {
                    flag = workflowResponse.Data.Intersect(second: dispatchMobileEntities.DecodedBarcode.ExternalPickupAddressCodes).Any();
                }
            }

            return new WorkflowResponse<bool>() { Succeeded = true, Data = flag };
        }
        /// <summary>
        /// Undoes the scan after giving the user an invalid sound and a vibration. The form refresh
        /// follows DisableAutoFormRefresh. A failed cancel is only logged, so callers still return
        /// their own response.
        /// </summary>
        private void CancelLastEntities(IEntities dispatchMobileEntities, WorkflowContext context)
        {
            WorkflowEngine.PlatformSpecific.PlayInvalidSound(context);
            WorkflowEngine.PlatformSpecific.Vibrate(500, context);

            var response = TorreRix.Engine.Actions.CancelLastEntities.CancelEntitiesAction(context, DataSource, !DisableAutoFormRefresh, dispatchMobileEntities);

            if (!response.Succeeded)
            {
                response.LogAsError(context);
            }
        }

        #endregion Processing methods

        #region Nested types
        [Serializable]
        private sealed partial class PredicateCache
        {
            /// <summary>
            /// A single shared instance whose ShouldRemove is passed to List.RemoveAll as a method
            /// group.
            /// </summary>
            public static readonly PredicateCache Instance = new PredicateCache();

            /// <summary>
            /// An address id of zero or less designates no address.
            /// </summary>
            internal bool ShouldRemove(int addressId) => addressId <= 0;
        }

        private sealed partial class AddressFilterState
        {
            /// <summary>
            /// The scan being checked. The Matches overloads for ids and codes read its
            /// DecodedBarcode, which must not be null when they run.
            /// </summary>
            public TorreRix.Engine.Interfaces.DispatchMobile.IDispatchMobileEntities Entities;
            /// <summary>
            /// The context's address ids, including the success flag of the lookup.
            /// Matches(WayPoint) tests membership in its Data list.
            /// </summary>
            public WorkflowResponse<List<int>> AddressIds;

            /// <summary>
            /// The address id of the context is one the scanned barcode names.
            /// </summary>
            internal bool Matches(int addressId)
            {
                var barcode = Entities.DecodedBarcode;
                // Null id lists count as no match. For example, a barcode with AddressId 5 and
                // PickupAddressIds [8] matches 5 and 8 but not 9.
                return barcode.AddressId == addressId || (barcode.PickupAddressIds?.Contains(addressId) ?? false) || (barcode.DeliveryAddressIds?.Contains(addressId) ?? false) || (barcode.MainAddressIds?.Contains(addressId) ?? false);
            }

            /// <summary>
            /// The external address code of the context is one the scanned barcode names.
            /// </summary>
            internal bool Matches(string externalCode)
            {
                var barcode = Entities.DecodedBarcode;
                // The external code is compared with the barcode's main code, then its pickup
                // codes, then its delivery codes.
                return barcode.ExternalAddressCode == externalCode || barcode.ExternalPickupAddressCodes.SafeContains(externalCode, false) || barcode.ExternalDeliveryAddressCodes.SafeContains(externalCode, false);
            }

            /// <summary>
            /// The scanned waypoint is at one of the context's addresses.
            /// </summary>
            internal bool Matches(WayPoint wayPoint)
            {
                // A waypoint without an address never matches.
                return wayPoint.WayPointAddress != null && AddressIds.Data.Contains(wayPoint.WayPointAddress.AddressId);
            }
        }
        #endregion Nested types
    }
}
