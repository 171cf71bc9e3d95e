using System.Collections.Generic;
using System.Linq;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.ViewModels;

namespace TorreRix.Engine.Controls.MutualizedControlSpecificApiImplementations
{
    /// <summary>
    /// The code filters of a business list (Except / Only and the like): tags replaced on the
    /// control's data source, codes separated by '¤' as in the other business lists.
    /// </summary>
    internal static class StateListFilters
    {
        internal static List<string> Codes(string filter, FlowControl control, WorkflowContext workflowContext)
            => WorkflowEngine.ReplaceTagsInternal(workflowContext, filter, control.DataSource).SplitStrings('¤', true, true);
    }
}

namespace TorreRix.Engine.Controls.MutualizedControlSpecificApiImplementations.DispatchMobile
{
    internal static partial class PackageStateListBox
    {
        /// <summary>
        /// The package states of the driver's reference lists that pass the control's filters;
        /// text = label, value = code.
        /// </summary>
        internal static List<ListItemViewModel> GetPackageTypes(WorkflowContext workflowContext, PackageStateListBoxAbstract common)
        {
            var toExclude = StateListFilters.Codes(common.Except, common, workflowContext);
            var toInclude = StateListFilters.Codes(common.Only, common, workflowContext);
            var states = MobileDispatchHelpers.GetDriverContext(workflowContext)?.Cache?.PackageStateList;
            return (states ?? new List<TorreRix.Engine.API.DispatchMobile.PackageState>())
                .Where(state => state != null && IsValidMobilePackageState(common, state, toExclude, toInclude, workflowContext))
                .Select(state => new ListItemViewModel(state.Label, state.Code, workflowContext))
                .ToList();
        }
    }

    internal static partial class TransportSubstateListBox
    {
        /// <summary>
        /// The substates of the driver's reference lists that pass the control's filters; text =
        /// label, value = code.
        /// </summary>
        internal static List<ListItemViewModel> GetSubstatesTypes(WorkflowContext workflowContext, TransportSubstateListBoxAbstract common)
        {
            var toExclude = StateListFilters.Codes(common.Except, common, workflowContext);
            var toInclude = StateListFilters.Codes(common.Only, common, workflowContext);
            var familiesToInclude = StateListFilters.Codes(common.CodesFamillePourInclusion, common, workflowContext);
            var familiesToExclude = StateListFilters.Codes(common.CodesFamillePourExclusion, common, workflowContext);
            string codePattern = WorkflowEngine.ReplaceTagsInternal(workflowContext, common.Match, common.DataSource);
            string familyPattern = WorkflowEngine.ReplaceTagsInternal(workflowContext, common.FamilyCodeMatch, common.DataSource);
            var substates = MobileDispatchHelpers.GetDriverContext(workflowContext)?.Cache?.SubstateList;
            return (substates ?? new List<TorreRix.Engine.API.DispatchMobile.Substate>())
                .Where(substate => substate != null && IsMobileSubstateValid(common, substate, toExclude, toInclude, familiesToInclude, familiesToExclude, codePattern, familyPattern, workflowContext))
                .Select(substate => new ListItemViewModel(substate.SubstateLabel, substate.SubstateCode, workflowContext))
                .ToList();
        }
    }
}

namespace TorreRix.Engine.Controls.MutualizedControlSpecificApiImplementations.DispatchQuai
{
    internal static partial class PackageStateListBox
    {
        /// <summary>
        /// The package states of the DispatchQuai user's session that pass Except / Only.
        /// </summary>
        internal static List<ListItemViewModel> GetPackageTypes(WorkflowContext workflowContext, PackageStateListBoxAbstract common)
        {
            var toExclude = StateListFilters.Codes(common.Except, common, workflowContext);
            var toInclude = StateListFilters.Codes(common.Only, common, workflowContext);
            var user = workflowContext.Engine.GetLocalizationService().GetCurrentApiServer(RequestApiDestinationEnum.DispatchQuai) as UserContext;
            return (user?.GetPackageStates() ?? new List<TorreRix.Engine.API.DispatchQuai.DispatchPackageState>())
                .Where(state => state != null && IsValidDispatchPackageState(state, toExclude, toInclude))
                .Select(state => new ListItemViewModel(state.Label, state.Code, workflowContext))
                .ToList();
        }
    }

    internal static partial class TransportSubstateListBox
    {
        /// <summary>
        /// The substates of the DispatchQuai user's session that pass Except / Only and Match.
        /// </summary>
        internal static List<ListItemViewModel> GetSubstatesTypes(WorkflowContext workflowContext, TransportSubstateListBoxAbstract common)
        {
            var toExclude = StateListFilters.Codes(common.Except, common, workflowContext);
            var toInclude = StateListFilters.Codes(common.Only, common, workflowContext);
            string pattern = WorkflowEngine.ReplaceTagsInternal(workflowContext, common.Match, common.DataSource);
            var user = workflowContext.Engine.GetLocalizationService().GetCurrentApiServer(RequestApiDestinationEnum.DispatchQuai) as UserContext;
            return (user?.GetSubstates() ?? new List<TorreRix.Engine.API.DispatchQuai.DispatchSubstate>())
                .Where(substate => substate != null && IsDispatchSubstateValid(substate, toExclude, toInclude, pattern))
                .Select(substate => new ListItemViewModel(substate.Label, substate.Code, workflowContext))
                .ToList();
        }
    }
}
