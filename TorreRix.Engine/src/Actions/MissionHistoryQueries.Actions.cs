using TorreRix.Engine.ViewModels.DispatchMobile;
using System.Collections.Generic;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Core.ExtensionMethods;

internal static partial class MissionHistoryQueries
{
    /// <summary>
    /// The transport's next step is its pickup (not picked up yet).
    /// </summary>
    internal static bool IsPickupPointNext(Mission mission)
    {
        return !mission.IsMissionDelivery();
    }

    /// <summary>
    /// The transport's next step is its delivery (picked up).
    /// </summary>
    internal static bool IsDeliveryPointNext(Mission mission)
    {
        return mission.IsMissionDelivery();
    }

    internal static void AddPackage(Mission mission, Package package)
    {
        if (mission.Packages == null)
            mission.Packages = new List<Package>();
        mission.Packages.Add(package);
    }

    internal static void AddPackages(Mission mission, IEnumerable<Package> packages)
    {
        if (packages == null)
            return;
        foreach (Package package in packages)
            AddPackage(mission, package);
    }
}
