/*
 * Fills the address list of the dispatch mobile entities from the first source that yields a
 * result. The order is one address shared by every way point, then one address shared by every
 * mission, then the address list from the workflow context, and last a workflow-based search.
 * RunCore passes the current frame's entities to ResolveAddresses. If that value is null or is not
 * an IDispatchMobileEntities, the `as` cast makes it null and a failed response comes back. Which
 * mission address is used depends on the current frame's action.
 */
using System;
using System.Collections.Generic;

using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Interfaces.DispatchMobile;

using XmlRootAttribute = System.Xml.Serialization.XmlRootAttribute;

namespace TorreRix.Engine.Actions.DispatchMobile
{
    /// <summary>
    /// Recherche les adresses des entités : missions et points de passage.
    /// </summary>
    [XmlRoot("SearchAddressEntities", Namespace = "", IsNullable = false)]
    public sealed partial class SearchAddressEntities : ProcessAction
    {
        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            return SearchAddressEntities.ResolveAddresses(context, context.GetCurrentFrame().GetEntities() as IDispatchMobileEntities);
        }

        /// <summary>
        /// Logique de l'action.
        /// </summary>
        internal static IWorkflowResponse ResolveAddresses(WorkflowContext context, IDispatchMobileEntities mobileEntities)
        {
            if (mobileEntities == null)
            {
                return new WorkflowResponse(new InvalidOperationException(StreamStateHolder.GetString(-2037950807)));
            }
            // The done flag is set before any search, so it stays true even when the context
            // lookup below fails or nothing is found.
            mobileEntities.RechercheAdresseFaite = true;
            // Way points are tried first, so a shared way point address wins over a shared mission
            // address.
            if (TrySearchByWayPoints(mobileEntities))
            {
                return new WorkflowResponse { Succeeded = true };
            }
            if (TrySearchByMissions(context, mobileEntities))
            {
                return new WorkflowResponse { Succeeded = true };
            }
            var addressesResponse = WayPointSelectors.GetAddressListFromContext(context, true, true);
            // A failed lookup is returned unchanged and Addresses is left as it was.
            if (!addressesResponse.Succeeded)
            {
                return addressesResponse;
            }
            // Only a non-empty list replaces Addresses; a null or empty list falls through to the
            // workflow search.
            if (!addressesResponse.Data.IsCollectionNullOrEmpty())
            {
                mobileEntities.Addresses = addressesResponse.Data;
            }
            else
            {
                // The result of this search is ignored, so the response below is a success either
                // way.
                TrySearchAddressesByWorkflow(context, mobileEntities);
            }
            return new WorkflowResponse { Succeeded = true };
        }

        /// <summary>
        /// Adresse commune à toutes les missions
        /// </summary>
        private static bool TrySearchByMissions(WorkflowContext context, IDispatchMobileEntities mobileEntities)
        {
            if (mobileEntities.Missions.IsCollectionNullOrEmpty())
            {
                return false;
            }
            // Missions is known to be non-empty here. The first mission's address is the reference
            // and is compared with itself too.
            var address = GetMissionAddressByPath(context, mobileEntities.Missions.SafeFirstItem());
            var addressFid = AddressComparer.Hash(address);
            // Addresses are compared by their AddressComparer hash, not field by field. For
            // example, hashes A, A, B for three missions make TrueForAll false, so the method
            // returns false and Addresses is untouched.
            if (mobileEntities.Missions.TrueForAll(p => addressFid == AddressComparer.Hash(GetMissionAddressByPath(context, p))))
            {
                mobileEntities.Addresses = new List<Address> { address };
                return true;
            }
            return false;
        }

        /// <summary>
        /// Adresse commune à tous les points de passage
        /// </summary>
        private static bool TrySearchByWayPoints(IDispatchMobileEntities mobileEntities)
        {
            if (mobileEntities.WayPoints.IsCollectionNullOrEmpty())
            {
                return false;
            }
            var address = mobileEntities.WayPoints.SafeFirstItem().WayPointAddress;
            var addressFid = AddressComparer.Hash(address);
            // Same hash test as for missions: a single way point always matches itself, so one way
            // point gives a one-item list.
            if (mobileEntities.WayPoints.TrueForAll(p => addressFid == AddressComparer.Hash(p.WayPointAddress)))
            {
                mobileEntities.Addresses = new List<Address> { address };
                return true;
            }
            return false;
        }

        /// <summary>
        /// Selon le workflow, l'adresse associée à la mission est l'adresse de ramassage ou l'adresse de livraison
        /// </summary>
        private static Address GetMissionAddressByPath(WorkflowContext context, Mission mission)
        {
            // The current frame is read again for each mission. A pickup action takes the pickup
            // point, a delivery action takes the delivery point, and any other action takes the
            // reference point from the mission history.
            if (Extension.IsPickupAction(context.GetCurrentFrame().ActionARealiser))
            {
                return AddressConverter.ToAddress(mission.PickedUpPoint);
            }
            if (Extension.IsDeliveryAction(context.GetCurrentFrame().ActionARealiser))
            {
                return AddressConverter.ToAddress(mission.DeliveryPoint);
            }
            return AddressConverter.ToAddress(MissionHistoryQueries.GetReferencePoint(mission));
        }
    }
}
