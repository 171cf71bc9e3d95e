/*
 * Downloads the driver's working-time declarations for a period and keeps them in the driver
 * cache. The latest dated declaration becomes the driver's current one, and its type then drives
 * the geolocation settings. RunCore sends the request, stores the result, picks that latest
 * declaration and calls AnalyzeTimeManagementType. The list, empty when the answer carried none,
 * is then handed with this action to ViewModelFactories.OnDownloadSucceeded. FromUtc and ToUtc may
 * hold tags, and each ShouldSerialize method keeps a blank bound out of the XML.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using TorreRix.Engine.Interfaces.Actions;
using System;
using System.Collections.Generic;
using System.Linq;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.API.DispatchMobile.Request;
using TorreRix.Engine.API.DispatchMobile.Response;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.ViewModels.DispatchMobile;

namespace TorreRix.Engine.Actions.DispatchMobile
{
    [XmlRoot("DownloadWorkingTimePastDeclarations", Namespace = "", IsNullable = false)]
    public sealed class DownloadWorkingTimePastDeclarations : ProcessAction, IDownloadDataAction
    {
        private bool appendResultsOnIterator;

        private string onDownloadSucceeded;

        private string onNoResult;

        private string fromUtc;

        private string toUtc;

        private bool autoWaitScreen;

        /// <summary>
        /// Requires driver.DerniereDeclarationTempsDeService to be set; RunCore assigns it just
        /// before calling. If the blocking check on the type code fails, the geolocation handler is
        /// enabled and privacy mode is left as it was. Otherwise privacy mode takes the blocked
        /// value, and the handler is switched to its opposite only when the TracerUtilisationDuGps
        /// option is on. Example: a blocked type with the option on disables the handler and sets
        /// privacy mode to true; with the option off, only privacy mode changes.
        /// </summary>
        private static void AnalyzeTimeManagementType(DriverContext driver, WorkflowContext ctx)
        {
            WorkflowResponse<bool> downloadResult = DeclarationFilters.Type_isGeolocationBlocked(driver.DerniereDeclarationTempsDeService.CodeTdsType, ctx);
            if (!downloadResult.Succeeded)
            {
                WorkflowEngine.CurrentDeviceContext.GeolocationRequestHandler.SetEnabled(true);
                return;
            }

            if (ctx.Engine.Options.DispatchGeoloc.TracerUtilisationDuGps)
            {
                WorkflowEngine.CurrentDeviceContext.GeolocationRequestHandler.SetEnabled(!downloadResult.Data);
            }
            driver.GeolocationPrivacyMode = downloadResult.Data;
        }

        [XmlAttribute]
        [System.ComponentModel.DefaultValue(false)]
        public bool AppendResultsOnIterator
        {
            get
            {
                bool result = appendResultsOnIterator;
                while (true)
                {
                    return result;
                }
            }
            set
            {
                appendResultsOnIterator = value;
            }
        }

        [XmlAttribute]
        public string OnDownloadSucceeded
        {
            get
            {
                string result = onDownloadSucceeded;
                while (true)
                {
                    return result;
                }
            }
            set
            {
                onDownloadSucceeded = value;
            }
        }

        [XmlAttribute]
        public string OnNoResult
        {
            get
            {
                string result = onNoResult;
                while (true)
                {
                    return result;
                }
            }
            set
            {
                onNoResult = value;
            }
        }

        /// <summary>
        /// XmlSerializer calls ShouldSerializeFromUtc before writing FromUtc, so a null or empty
        /// bound is left out of the XML. EditorBrowsable(Never) hides the method from the editor's
        /// member lists.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeFromUtc()
        {
            while (true)
            {
                return !string.IsNullOrEmpty(FromUtc);
            }
        }

        [XmlAttribute]
        public string FromUtc
        {
            get
            {
                string result = fromUtc;
                while (true)
                {
                    return result;
                }
            }
            set
            {
                fromUtc = value;
            }
        }

        /// <summary>
        /// Same rule for ToUtc: a null or empty value is not written to XML.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeToUtc()
        {
            while (true)
            {
                return !string.IsNullOrEmpty(ToUtc);
            }
        }

        [XmlAttribute]
        public string ToUtc
        {
            get
            {
                string result = toUtc;
                while (true)
                {
                    return result;
                }
            }
            set
            {
                toUtc = value;
            }
        }

        [XmlAttribute]
        [System.ComponentModel.DefaultValue(false)]
        public bool AutoWaitScreen
        {
            get
            {
                bool result = autoWaitScreen;
                while (true)
                {
                    return result;
                }
            }
            set
            {
                autoWaitScreen = value;
            }
        }

        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            // Either bound may be blank (tags replaced), which leaves that end of the period open.
            RequestGetDriverDeclaration request = new RequestGetDriverDeclaration
            {
                DateUTCFrom = WorkflowEngine.ReplaceTagsInternal(context, this.FromUtc, this.DataSource).ToDateTime(context) ?? DateTime.MinValue,
                DateUTCTo = WorkflowEngine.ReplaceTagsInternal(context, this.ToUtc, this.DataSource).ToDateTime(context) ?? DateTime.MaxValue
            };
            // A failed request is returned at once, leaving the cache and the driver's current
            // declaration untouched.
            WorkflowResponse<DriverGetDeclarationResponseType> response = MobileDispatchHelpers.SendRequest<DriverGetDeclarationResponseType>(request, this.AutoWaitScreen, context);
            if (!response.Succeeded)
            {
                return response;
            }

            // The past declarations are kept in the driver's cache; the latest one sets the driver's
            // current declaration, whose type decides whether the position may be tracked.
            List<Declaration> declarations = response.Data?.Declarations ?? new List<Declaration>();
            // Without a driver context nothing is cached or analysed, but the downloaded list is
            // still passed on below.
            DriverContext driver = MobileDispatchHelpers.GetDriverContext(context);
            if (driver != null)
            {
                driver.Cache.DeclarationsTempsDeService = declarations;
                // Only dated declarations count. OrderBy is stable and ascending, so LastOrDefault
                // gives the latest date, and among equal dates the one listed last in the answer.
                // Example: dates 08:00, none, 12:00, 12:00 pick the second 12:00 entry. With no
                // dated declaration, the current declaration and geolocation stay as they were.
                Declaration last = declarations.Where(d => d.EventUtcDate.HasValue).OrderBy(d => d.EventUtcDate).LastOrDefault();
                if (last != null)
                {
                    driver.DerniereDeclarationTempsDeService = last;
                    AnalyzeTimeManagementType(driver, context);
                }
            }

            // The list passed here is never null, because a missing answer became an empty list
            // above.
            return ViewModelFactories.OnDownloadSucceeded<Declaration, DeclarationViewModel>(this, declarations, context);
        }
    }
}
