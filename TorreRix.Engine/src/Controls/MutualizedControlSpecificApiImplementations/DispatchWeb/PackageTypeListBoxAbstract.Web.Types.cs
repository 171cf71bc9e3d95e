using System.Collections.Generic;
using TorreRix.Engine.API.DispatchWeb;
using TorreRix.Engine.API.DispatchWeb.Request;
using TorreRix.Engine.API.DispatchWeb.Response;
using TorreRix.Engine.ExtensionMethods.Collections;

namespace TorreRix.Engine.Controls.MutualizedControlSpecificApiImplementations.DispatchWeb
{
    internal static partial class PackageTypeListBox
    {
        /// <summary>
        /// The package natures the signed-in customer is allowed (GetAllowedPackageConfig), kept in the
        /// orderer's Packages/PackageFamilies caches by customer code; each nature's family is its PackageFamilly.
        /// </summary>
        internal static WorkflowResponse<List<PackageTypeListBoxAbstract.CustomerPackageType>> GetPackageTypes(WorkflowContext workflowContext, PackageTypeListBoxAbstract common)
        {
            var customerCode = RequestApiRegistry.GetCustomerCode(workflowContext);
            if (!customerCode.Succeeded) { return new WorkflowResponse<List<PackageTypeListBoxAbstract.CustomerPackageType>>(customerCode); }

            var orderer = workflowContext.Engine.GetLocalizationService().GetCurrentApiServer(RequestApiDestinationEnum.DispatchWeb) as OrdererContext;
            var packages = orderer == null || customerCode.Data == null ? null : orderer.Packages.Get(customerCode.Data);
            if (packages == null)
            {
                var response = DispatchWebModels.Execute<GetAllowedPackageConfigResponse>(new GetAllowedPackageConfigRequest { CustomerCode = customerCode.Data }, common.AutoWaitScreen, workflowContext);
                if (!response.Succeeded) { return new WorkflowResponse<List<PackageTypeListBoxAbstract.CustomerPackageType>>(response); }

                packages = response.Data.PackageNatureList ?? new List<Package>();
                if (orderer != null && customerCode.Data != null)
                {
                    orderer.Packages.Set(customerCode.Data, packages);
                    orderer.PackageFamilies.Set(customerCode.Data, response.Data.PackageFamillyList ?? new List<PackageFamily>());
                }
            }

            return new WorkflowResponse<List<PackageTypeListBoxAbstract.CustomerPackageType>> { Succeeded = true, Data = packages.SafeConvertAll(item => new PackageTypeListBoxAbstract.CustomerPackageType { Id = item.PackageNatureId ?? item.InternalPackageId, Name = item.Name, Family = item.PackageFamilly }) };
        }
    }
}
