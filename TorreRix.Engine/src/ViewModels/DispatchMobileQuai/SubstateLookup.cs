using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Core.ExtensionMethods;

namespace TorreRix.Engine.ViewModels.DispatchMobileQuai
{
    /// <summary>
    /// Substate a package state puts on its transport, by moment of the scan.
    /// </summary>
    internal static class SubstateLookup
    {
        /// <summary>
        /// At the first package scanned: its own code, else the state's substate when that applies
        /// on the first package state change.
        /// </summary>
        internal static string GetCodeSubstateToFirstChangeOfStatus(PackageState packageState)
        {
            if (!packageState.SubstateCodeOnFirstScannedPackage.IsNullOrWhiteSpace())
                return packageState.SubstateCodeOnFirstScannedPackage;
            return packageState.ApplySubstateOnFirstPackageStateModification ? packageState.SubstateCode : null;
        }

        internal static string GetCodeSubstateToEveryChangeOfStatus(PackageState packageState)
        {
            return packageState.SubstateCodeOnEachScannedPackage;
        }

        /// <summary>
        /// At the last package scanned: its own code, else the state's substate when that does not
        /// apply on the first change.
        /// </summary>
        internal static string GetCodeSubstateToLastStatusChange(PackageState packageState)
        {
            if (!packageState.SubstateCodeOnLastScannedPackage.IsNullOrWhiteSpace())
                return packageState.SubstateCodeOnLastScannedPackage;
            return packageState.ApplySubstateOnFirstPackageStateModification ? null : packageState.SubstateCode;
        }
    }
}
