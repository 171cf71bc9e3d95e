using System.Collections.Generic;
using System.Linq;
using TorreRix.Engine.Core.ExtensionMethods;

namespace TorreRix.Engine
{
    /// <summary>
    /// Whether a package state or transport substate code is the pickup or delivery one: the code
    /// the current frame enters for a pickup (CodeEtatHistoriqueColisEnlevement,
    /// CodeSousEtatEnlevement) or a delivery (...Livraison), as Package.IsAlreadyPickedUp reads it.
    /// </summary>
    internal static class StateCodeExtensions
    {
        internal static bool IsMobilePackageStatePickup(this string code, WorkflowContext workflowContext)
            => IsFrameCode(code, ElementMetierEnum.CodeEtatHistoriqueColisEnlevement, workflowContext);

        internal static bool IsMobilePackageStateDelivery(this string code, WorkflowContext workflowContext)
            => IsFrameCode(code, ElementMetierEnum.CodeEtatHistoriqueColisLivraison, workflowContext);

        internal static bool IsTransportSubstatePickup(this string code, WorkflowContext workflowContext)
            => IsFrameCode(code, ElementMetierEnum.CodeSousEtatEnlevement, workflowContext);

        internal static bool IsTransportSubstateDelivery(this string code, WorkflowContext workflowContext)
            => IsFrameCode(code, ElementMetierEnum.CodeSousEtatLivraison, workflowContext);

        private static bool IsFrameCode(string code, ElementMetierEnum tag, WorkflowContext workflowContext)
        {
            if (code.IsNullOrWhiteSpace())
                return false;
            var value = workflowContext.GetCurrentFrame()?.GetValue(workflowContext, tag);
            return value != null && value.Succeeded && value.Data is string frameCode && frameCode == code;
        }
    }

    internal static partial class OrderHelpers
    {
        internal static bool IsStateForPickup(string packageState, WorkflowContext workflowContext) => packageState.IsMobilePackageStatePickup(workflowContext);

        internal static bool IsStateForDelivery(string packageState, WorkflowContext workflowContext) => packageState.IsMobilePackageStateDelivery(workflowContext);

        /// <summary>
        /// A package type of the driver's reference lists (package natures): id, label, family.
        /// </summary>
        internal sealed class MobilePackageType
        {
            internal int Id;
            internal string Libelle;
            internal string FamilleColis;
        }

        /// <summary>
        /// Every package nature of the driver's reference lists as a package type.
        /// </summary>
        internal static WorkflowResponse<List<MobilePackageType>> GetMobilePackageTypes(WorkflowContext workflowContext)
        {
            var natures = MobileDispatchHelpers.GetDriverContext(workflowContext)?.Cache?.NaturesColis;
            if (natures == null)
                return new WorkflowResponse<List<MobilePackageType>> { Succeeded = false, UserFriendlyErrorMessage = EmbeddedLocalization.GetTranslation("DriverNotAuthenticated", workflowContext) };
            return new WorkflowResponse<List<MobilePackageType>>
            {
                Succeeded = true,
                Data = natures.Where(item => item.Value != null).Select(item => new MobilePackageType { Id = item.Key, Libelle = item.Value.Label, FamilleColis = item.Value.PackageFamily }).ToList()
            };
        }

        /// <summary>
        /// The package types the customers of the transports the current frame works on hold
        /// (the driver's cached customers), each type once.
        /// </summary>
        internal static WorkflowResponse<List<TorreRix.Engine.API.DispatchMobile.CustomerPackageType>> GetMobileHoldPackageType(WorkflowContext workflowContext)
        {
            var cache = MobileDispatchHelpers.GetDriverContext(workflowContext)?.Cache;
            if (cache == null)
                return new WorkflowResponse<List<TorreRix.Engine.API.DispatchMobile.CustomerPackageType>> { Succeeded = false, UserFriendlyErrorMessage = EmbeddedLocalization.GetTranslation("DriverNotAuthenticated", workflowContext) };
            var missions = (workflowContext.GetCurrentFrame()?.GetEntities() as TorreRix.Engine.RequestAndOperation.DispatchMobile.DispatchMobileEntities)?.Missions;
            var types = new List<TorreRix.Engine.API.DispatchMobile.CustomerPackageType>();
            foreach (var customerCode in (missions ?? new List<TorreRix.Engine.API.DispatchMobile.Mission>()).Where(item => item != null && item.CustomerCode != null).Select(item => item.CustomerCode).Distinct())
            {
                var customer = cache.Clients != null && cache.Clients.ContainsKey(customerCode) ? cache.Clients[customerCode] : null;
                if (customer?.PackageTypes != null)
                    types.AddRange(customer.PackageTypes.Where(type => type != null && !types.Any(known => known.Id == type.Id)));
            }
            return new WorkflowResponse<List<TorreRix.Engine.API.DispatchMobile.CustomerPackageType>> { Succeeded = true, Data = types };
        }
    }
}
