using System.Collections.Generic;
using System.Globalization;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Core.ExtensionMethods;

namespace TorreRix.Engine.ViewModels.DispatchMobile
{
    /// <summary>
    /// Local names of downloaded vehicle documents: vehicle, type and index make a name no other
    /// document of the vehicle shares.
    /// </summary>
    internal static class DocumentFileNaming
    {
        internal static string GetLocalFileName(VehicleDocument document, string vehicleCode)
        {
            var extension = document.FileExtension.IsNullOrWhiteSpace() ? string.Empty
                : document.FileExtension.StartsWith(".", System.StringComparison.Ordinal) ? document.FileExtension : "." + document.FileExtension;
            return string.Format(CultureInfo.InvariantCulture, "{0}_{1}_{2}{3}", vehicleCode, document.TypeCode, document.Index, extension);
        }
    }

    /// <summary>
    /// Vehicle documents of the signed-in driver's cache.
    /// </summary>
    internal static class VehicleDocumentClosures
    {
        /// <summary>
        /// The cached documents of the given vehicles, in vehicle order; fails when no driver is
        /// signed in.
        /// </summary>
        internal static WorkflowResponse<List<VehicleDocumentViewModel>> VehicleDocumentGetAll(List<string> vehicleCodes, WorkflowContext workflowContext)
        {
            var documents = MobileDispatchHelpers.GetDriverContext(workflowContext)?.Cache?.VehiclesDocuments;
            if (documents == null)
                return new WorkflowResponse<List<VehicleDocumentViewModel>> { Succeeded = false, UserFriendlyErrorMessage = EmbeddedLocalization.GetTranslation("DriverNotAuthenticated", workflowContext) };
            var result = new List<VehicleDocumentViewModel>();
            foreach (var code in vehicleCodes)
                if (code != null && documents.ContainsKey(code) && documents[code] != null)
                    foreach (var document in documents[code])
                        result.Add(new VehicleDocumentViewModel(document, workflowContext));
            return new WorkflowResponse<List<VehicleDocumentViewModel>> { Succeeded = true, Data = result };
        }
    }
}
