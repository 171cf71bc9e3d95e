using System.Collections.Generic;
using System.Linq;
using TorreRix.Engine;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Interfaces.DispatchMobile;

internal static partial class OrderQueries
{
    /// <summary>
    /// The packages of the signed-in driver's transports (cache); with IncludeArchives, also the
    /// packages the current frame holds that no cached transport has (scanned or added ones).
    /// </summary>
    internal static WorkflowResponse<List<Package>> GetPackages(WorkflowContext context, OrderFormBase form)
    {
        var missions = MissionQueries.GetMissionList(context, form);
        if (!missions.Succeeded)
            return new WorkflowResponse<List<Package>>(missions) { Succeeded = false };

        var packages = missions.Data.Where(mission => mission.Packages != null).SelectMany(mission => mission.Packages).Where(package => package != null).ToList();
        if (form.IncludeArchives == true && context.GetCurrentFrame()?.GetEntities() is IDispatchMobileEntities entities && entities.Packages != null)
            packages.AddRange(entities.Packages.Where(package => package != null && !packages.Contains(package)));
        return new WorkflowResponse<List<Package>> { Succeeded = true, Data = packages };
    }

    internal partial class OrderFormBase
    {
        /// <summary>
        /// Also the packages of the current frame.
        /// </summary>
        internal bool? IncludeArchives { get; set; }

        /// <summary>
        /// The packages' custom columns are read (the cached packages carry them).
        /// </summary>
        internal bool? LoadColumns { get; set; }

        internal bool? LoadAddress { get; set; }

        internal bool? LoadConsolidatedRoute { get; set; }

        /// <summary>
        /// The reference names read with the packages.
        /// </summary>
        internal List<string> References { get; set; }
    }
}
