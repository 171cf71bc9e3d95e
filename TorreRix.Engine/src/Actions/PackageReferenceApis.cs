using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;

namespace TorreRix.Engine.Actions
{
    /// <summary>
    /// Set on ReferencesColis: the value lists the package references (comma separated, the first
    /// is reference 1); they are kept on the current frame, from which the next package scan or
    /// creation of the destination takes them (as SetPackageReference does one by one).
    /// </summary>
    internal static class MobileDispatchApis
    {
        internal static IWorkflowResponse SetColisReference(WorkflowContext context, string value, object dataSource)
        {
            var references = new FlowDictionary<int, PackageReferenceCache>();
            var index = 1;
            foreach (var reference in value.SplitStrings())
            {
                references.Set(index, new PackageReferenceCache { Index = index, Value = reference });
                index++;
            }

            context.GetCurrentFrame().SetValue(ElementMetierEnum.ReferencesColis, references);
            return new WorkflowResponse { Succeeded = true };
        }
    }

    internal static class WebDispatchApis
    {
        internal static IWorkflowResponse SetColisReference(WorkflowContext context, string value, object dataSource) => MobileDispatchApis.SetColisReference(context, value, dataSource);
    }
}
