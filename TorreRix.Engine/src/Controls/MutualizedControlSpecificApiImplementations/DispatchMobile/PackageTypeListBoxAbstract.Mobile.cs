/*
 * Builds the package-type choices for a mobile list box by mapping one of two sources into
 * CustomerPackageType items of id, name and family. The control's DisableCustomerFilter flag picks
 * the source: all mobile package types, or the customer's held package types. A failed fetch is
 * passed back as a failed response rather than thrown.
 */
using System.Collections.Generic;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.ViewModels.DispatchMobileWeb;
using TorreRix.Engine.Enums.Web;
using TorreRix.Engine.ExtensionMethods.Collections;
using TorreRix.Engine.Core;
using TorreRix.Engine.ImplementationProvider;
using TorreRix.Engine.ViewModels;
using TorreRix.Engine.ExtensionMethods.Web;

namespace TorreRix.Engine.Controls.MutualizedControlSpecificApiImplementations.DispatchMobile
{
    internal static class PackageTypeListBox
    {
        #region Methods

        internal static WorkflowResponse<List<PackageTypeListBoxAbstract.CustomerPackageType>> GetPackageTypes(WorkflowContext workflowContext, PackageTypeListBoxAbstract common)
        {
            // With the filter off, each family is read straight from the item's FamilleColis, so
            // no extra lookup is made per item.
            if (common.DisableCustomerFilter)
            {
                var response = OrderHelpers.GetMobilePackageTypes(workflowContext);
                if (!response.Succeeded) { return new WorkflowResponse<List<PackageTypeListBoxAbstract.CustomerPackageType>>(response); }

                return new WorkflowResponse<List<PackageTypeListBoxAbstract.CustomerPackageType>> { Succeeded = true, Data = response.Data.SafeConvertAll(item => new PackageTypeListBoxAbstract.CustomerPackageType { Id = item.Id, Name = item.Libelle, Family = item.FamilleColis }) };
            }

            var responseCustomerTypes = OrderHelpers.GetMobileHoldPackageType(workflowContext);
            if (!responseCustomerTypes.Succeeded) { return new WorkflowResponse<List<PackageTypeListBoxAbstract.CustomerPackageType>>(responseCustomerTypes); }

            // On this path, each item costs one extra nature lookup to find its family.
            return new WorkflowResponse<List<PackageTypeListBoxAbstract.CustomerPackageType>> { Succeeded = true, Data = responseCustomerTypes.Data.SafeConvertAll(item => new PackageTypeListBoxAbstract.CustomerPackageType { Id = item.Id, Name = item.Name, Family = GetDispatchMobilePackageFamily(item, workflowContext) }) };
        }

        private static string GetDispatchMobilePackageFamily(CustomerPackageType nature, WorkflowContext workflowContext)
        {
            var response = OrderHelpers.GetPackageNatureForType(nature.Id, nature.Name, workflowContext);
            // A failed lookup is only logged and does not fail the whole list. The item is still
            // returned, with a null family when no data came back.
            if (!response.Succeeded) { response.LogAsError(workflowContext); }

            return response.Data == null ? null : response.Data.PackageFamily;
        }

        #endregion
    }
}
