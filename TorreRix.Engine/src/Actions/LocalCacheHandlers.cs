using System;
using TorreRix.Engine.Actions.DispatchMobile;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine;
using TorreRix.Engine.Actions;
using TorreRix.Engine.Enums;

namespace TorreRix.Engine.Actions
{
    /// <summary>
    /// ClearLocalCache on DispatchWeb: the orderer's session cache of that kind is emptied
    /// (Missions: the shipments and their documents; AdressesClients: the addresses). The orderer
    /// session holds no new-mission or working-time result cache.
    /// </summary>
    internal static class ShipmentCache
    {
        internal static IWorkflowResponse ClearLocalCache(WorkflowContext context, LocalCacheTypeEnum clearType)
        {
            var orderer = context.Engine.GetLocalizationService().GetCurrentApiServer(RequestApiDestinationEnum.DispatchWeb) as OrdererContext;
            if (orderer == null)
                return LocalCacheResults.NoSession(context);
            switch (clearType)
            {
                case LocalCacheTypeEnum.Missions:
                    orderer.Shipments?.Clear();
                    orderer.ProofOfDeliveries?.Clear();
                    orderer.GeneratedShipmentDocument?.Clear();
                    break;
                case LocalCacheTypeEnum.AdressesClients:
                    orderer.Addresses?.Clear();
                    orderer.AddressesById?.Clear();
                    orderer.AddressesByCode?.Clear();
                    break;
                default:
                    throw new NotSupportedException(clearType.ToString());
            }

            return new WorkflowResponse { Succeeded = true };
        }
    }

    /// <summary>
    /// ClearLocalCache on DispatchUser: the user session keeps no missions, addresses or results:
    /// nothing of these kinds is held, so nothing is left to clear.
    /// </summary>
    internal static class UserCacheClearer
    {
        internal static IWorkflowResponse ClearLocalCache(WorkflowContext context, LocalCacheTypeEnum clearType)
        {
            if (clearType != LocalCacheTypeEnum.Missions && clearType != LocalCacheTypeEnum.AdressesClients)
                throw new NotSupportedException(clearType.ToString());
            return new WorkflowResponse { Succeeded = true };
        }
    }

    internal static class LocalCacheResults
    {
        internal static IWorkflowResponse NoSession(WorkflowContext context)
        {
            return new WorkflowResponse { Succeeded = false, IsBadCredentialError = true, UserFriendlyErrorMessage = EmbeddedLocalization.GetTranslation("NoDriverSignedIn", context) };
        }
    }
}

/// <summary>
/// ClearLocalCache on DispatchMobile: the driver's cache of that kind is emptied (Missions: the
/// transports and their timestamps and files, downloaded again on the next DownloadTransports;
/// AdressesClients: the customers' additional and circuit addresses), then the driver's cache is saved.
/// </summary>
internal static partial class MissionCleanup
{
    internal static IWorkflowResponse ClearLocalCache(WorkflowContext context, LocalCacheTypeEnum clearType)
    {
        DriverContext driver = MobileDispatchHelpers.GetDriverContext(context);
        if (driver == null || driver.Cache == null)
            return LocalCacheResults.NoSession(context);
        switch (clearType)
        {
            case LocalCacheTypeEnum.Missions:
                driver.Cache.Ordres.Clear();
                driver.Cache.MissionFiles.Clear();
                driver.MissionTimestamps?.Clear();
                break;
            case LocalCacheTypeEnum.AdressesClients:
                driver.Cache.AddressesAdditionnelles.Clear();
                driver.Cache.CircuitAddressSet.Clear();
                break;
            default:
                throw new NotSupportedException(clearType.ToString());
        }

        return new SaveDriverDataCache().Do(context);
    }
}
