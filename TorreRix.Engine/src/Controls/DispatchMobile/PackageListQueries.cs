using System.Collections.Generic;
using System.Linq;
using TorreRix.Engine;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Core.ExtensionMethods;

internal static partial class OrderQueries
{
    /// <summary>
    /// The packages of the driver's transports as a package list shows them: with
    /// FiltrerSurContexteCourant those of the transports the current frame works on (all the
    /// driver's when it has none, unless OnlyCurrentContexte); packages whose state is in
    /// ExcludeStateList left out. DontExecuteQuery gives an empty list.
    /// </summary>
    internal static WorkflowResponse<List<Package>> GetMissionPackages(WorkflowContext context, OrderFormBase form)
    {
        if (form.DontExecuteQuery)
            return new WorkflowResponse<List<Package>> { Succeeded = true, Data = new List<Package>() };

        WorkflowResponse<List<Package>> response;
        if (form.OnlyCurrentContexte)
        {
            var missions = (context.GetCurrentFrame()?.GetEntities() as TorreRix.Engine.RequestAndOperation.DispatchMobile.DispatchMobileEntities)?.Missions ?? new List<Mission>();
            response = new WorkflowResponse<List<Package>> { Succeeded = true, Data = missions.Where(mission => mission != null && mission.Packages != null).SelectMany(mission => mission.Packages).Where(package => package != null).ToList() };
        }
        else
        {
            form.SetUseContext(form.FiltrerSurContexteCourant);
            response = GetPackages(context, form);
        }

        if (response.Succeeded && !form.ExcludeStateList.IsCollectionNullOrEmpty())
            response.Data = response.Data.Where(package => !form.ExcludeStateList.Contains(package.State)).ToList();
        return response;
    }

    internal partial class OrderFormBase
    {
        internal bool FiltrerSurContexteCourant { get; set; }

        internal bool OnlyCurrentContexte { get; set; }

        internal bool DontExecuteQuery { get; set; }

        internal List<string> ExcludeStateList { get; set; }
    }
}

internal static partial class OrderStateLabels
{
    /// <summary>
    /// A package's line text: its barcode, or else its type and first reference value.
    /// withLabels puts each reference's label before its value.
    /// </summary>
    internal static string GetBarcodeOrTypeAndReference(Package package, bool withLabels, WorkflowContext workflowContext)
    {
        if (package == null)
            return null;
        if (!package.BarCode.IsNullOrWhiteSpace())
            return package.BarCode;
        var reference = package.PackageReferences?.Where(item => item != null && !item.Value.IsNullOrWhiteSpace()).OrderBy(item => item.Index).FirstOrDefault();
        if (reference == null)
            return package.Type;
        var referenceText = withLabels && !reference.Label.IsNullOrWhiteSpace() ? reference.Label + " " + reference.Value : reference.Value;
        return package.Type.IsNullOrWhiteSpace() ? referenceText : package.Type + " " + referenceText;
    }
}

namespace TorreRix.Engine.API.DispatchMobile
{
    public partial class PackageState
    {
        /// <summary>
        /// Package state codes a package list leaves out for ExclureEnlevement (prepared, not yet
        /// picked up) and ExclureLivraison (on board, incident): codes that stand for their own
        /// names, as the server stand-in uses them.
        /// </summary>
        public const string PreparedStateBegin = "PreparedStateBegin";

        public const string OnBoardBegin = "OnBoardBegin";

        public const string IncidentSur = "IncidentSur";
    }
}
