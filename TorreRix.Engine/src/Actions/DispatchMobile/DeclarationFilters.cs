using System;
using System.Collections.Generic;
using System.Linq;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Core.Interfaces;

namespace TorreRix.Engine.Actions.DispatchMobile
{
    /// <summary>
    /// The driver's working-time event types (start/end codes, GPS privacy) and the declarations made
    /// with them, as the driver's cache holds them.
    /// </summary>
    internal static class DeclarationFilters
    {
        /// <summary>
        /// The event type whose start or end code is code; the types are downloaded first when the
        /// cache has none. Data is null when no type has that code.
        /// </summary>
        internal static WorkflowResponse<TimeManagementType> GetTimeManagementTypebyLabel(string code, WorkflowContext context)
        {
            DriverContext driver = MobileDispatchHelpers.GetDriverContext(context);
            if (driver.Cache.TypesDeDeclarationTempsDeService.Count == 0)
            {
                IWorkflowResponse download = new DownloadWorkingTimeEventTypes { IsInternalAction = true }.Do(context);
                if (!download.Succeeded)
                {
                    return new WorkflowResponse<TimeManagementType>(download);
                }
            }

            TimeManagementType type = driver.Cache.TypesDeDeclarationTempsDeService.FirstOrDefault(t => t.CodeStart == code || t.CodeEnd == code);
            return new WorkflowResponse<TimeManagementType> { Succeeded = true, Data = type };
        }

        /// <summary>
        /// Whether the event type of code hides the driver's position (GeolocationPrivacyMode).
        /// </summary>
        internal static WorkflowResponse<bool> Type_isGeolocationBlocked(string code, WorkflowContext context)
        {
            WorkflowResponse<TimeManagementType> type = GetTimeManagementTypebyLabel(code, context);
            if (!type.Succeeded || type.Data == null)
            {
                return new WorkflowResponse<bool> { Succeeded = false, UserFriendlyErrorMessage = type.UserFriendlyErrorMessage };
            }

            return new WorkflowResponse<bool> { Succeeded = true, Data = type.Data.GeolocationPrivacyMode };
        }

        /// <summary>
        /// A declaration the server took becomes the driver's current one: it joins the cached
        /// declarations, and the position is hidden while a started event of a private type runs.
        /// </summary>
        internal static void ManageNewActivityDeclaration(TimeManagementType type, bool isEnd, Declaration declaration, WorkflowContext context)
        {
            DriverContext driver = MobileDispatchHelpers.GetDriverContext(context);
            if (declaration != null)
            {
                if (driver.Cache.DeclarationsTempsDeService == null)
                {
                    driver.Cache.DeclarationsTempsDeService = new List<Declaration>();
                }

                driver.Cache.DeclarationsTempsDeService.Add(declaration);
                driver.DerniereDeclarationTempsDeService = declaration;
            }

            driver.GeolocationPrivacyMode = !isEnd && type.GeolocationPrivacyMode;
        }
    }
}
