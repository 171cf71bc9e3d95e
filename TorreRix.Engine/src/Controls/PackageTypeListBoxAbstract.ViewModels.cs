using System.Collections.Generic;
using System.Linq;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.ViewModels;

namespace TorreRix.Engine.Controls
{
    public abstract partial class PackageTypeListBoxAbstract
    {
        /// <summary>
        /// One line per package type whose family passes the SaufFamille / UniquementFamille
        /// filters (comma-separated); the line's value is the type itself, which FillData reads back.
        /// </summary>
        private List<ListItemViewModel> GetCustomerPackageTypeViewModels(List<CustomerPackageType> packageTypes, WorkflowContext workflowContext)
        {
            List<string> familyToExclude = WorkflowEngine.ReplaceTagsInternal(workflowContext, this.SaufFamille, this.DataSource).SplitStrings(',', true, true);
            List<string> familyToInclude = WorkflowEngine.ReplaceTagsInternal(workflowContext, this.UniquementFamille, this.DataSource).SplitStrings(',', true, true);

            return (packageTypes ?? new List<CustomerPackageType>())
                .Where(item => item != null && IsPackageFamilyValid(item, familyToExclude, familyToInclude))
                .Select(item => new ListItemViewModel(item.Name, item, workflowContext))
                .ToList();
        }
    }
}
