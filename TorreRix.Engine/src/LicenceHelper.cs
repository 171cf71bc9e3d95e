using System;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using TorreRix.Engine.API.DispatchStore.Request;
using TorreRix.Engine.API.DispatchStore.Response;
using TorreRix.Engine.Core.ExtensionMethods;

namespace TorreRix.Engine
{
    /// <summary>
    /// The licence codes of an engine's options and the options the store gives for a licence.
    /// Nothing here checks a licence: the store does, when it is asked for the workflow or its
    /// options (StoreCaches, CredentialChecker).
    /// </summary>
    internal static class LicenceHelper
    {
        /// <summary>
        /// Raised (when asked) after an engine's licence code changed: the context and the code.
        /// </summary>
        internal static event Action<WorkflowContext, string> LicenceChanged;

        /// <summary>
        /// Sets the licence code of options.
        /// </summary>
        internal static void SetLicense(Options options, string licenseCode, bool fireEvent, WorkflowContext workflowContext)
        {
            if (options == null)
                throw new ArgumentNullException(nameof(options));
            options.CodeLicence = licenseCode.SafeTrim();
            if (fireEvent)
                LicenceChanged?.Invoke(workflowContext, options.CodeLicence);
        }

        /// <summary>
        /// The engine takes the licence codes of a saved workflow's options (licenceCode, and the
        /// store's workflow licence of options).
        /// </summary>
        internal static void SetStoreLicense(Options options, string licenseCode, bool fireEvent, WorkflowContext workflowContext)
        {
            if (options == null)
                throw new ArgumentNullException(nameof(options));
            if (workflowContext == null)
                throw new ArgumentNullException(nameof(workflowContext));
            var engineOptions = workflowContext.Engine.Options;
            engineOptions.ApplicationStore.CodeLicenceWorkflow = options.ApplicationStore.CodeLicenceWorkflow;
            SetLicense(engineOptions, licenseCode, fireEvent, workflowContext);
        }

        /// <summary>
        /// Sets the licence code, then asks the store for the options of this licence
        /// (GetRemoteConfiguration) and applies them to options: each parameter code is the path
        /// of an option ("DispatchMobile.ServeurUrl"); a code that names no option is logged and
        /// skipped. A store refusal or a network failure is returned as it is, and options keep
        /// their values.
        /// </summary>
        internal static IWorkflowResponse UpdateOptions(Options options, string licenseCode, bool fireEvent, WorkflowContext workflowContext)
        {
            SetLicense(options, licenseCode, fireEvent, workflowContext);
            var storeUrl = (options.ApplicationStore.URLWebServiceDrarenoStore ?? string.Empty).TrimEnd('/') + "/";
            var request = new GetRemoteConfigurationRequest { License = options.CodeLicence, Device = WorkflowEngine.PlatformSpecific.GetTerminalName() };
            var answer = StoreCaches.Post<GetRemoteConfigurationResponse>(storeUrl, request, workflowContext);
            if (!answer.Succeeded)
                return answer;
            if (answer.Data == null || !answer.Data.Success)
                return new WorkflowResponse(false) { IsUserError = true, UserFriendlyErrorMessage = answer.Data?.UserFriendlyErrorMessage, ApiResponse = answer.ApiResponse };
            if (answer.Data.ConfigurationParameters != null)
            {
                foreach (var parameter in answer.Data.ConfigurationParameters)
                {
                    if (parameter == null || !TrySetOption(options, parameter.ParameterCode, parameter.ParameterValue))
                        LoggingTools.LogWarn(string.Format(CultureInfo.InvariantCulture, "Remote option \"{0}\" is not an option of this version.", parameter?.ParameterCode), workflowContext);
                }
            }

            return new WorkflowResponse(true);
        }

        private static bool TrySetOption(object target, string path, string value)
        {
            if (target == null || path.IsNullOrWhiteSpace())
                return false;
            var names = path.Split('.');
            for (int i = 0; i < names.Length; i++)
            {
                var property = target.GetType().GetProperty(names[i].Trim(), BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                if (property == null)
                    return false;
                if (i < names.Length - 1)
                {
                    target = property.GetValue(target);
                    if (target == null)
                        return false;
                    continue;
                }

                if (!property.CanWrite)
                    return false;
                try
                {
                    var converter = TypeDescriptor.GetConverter(property.PropertyType);
                    property.SetValue(target, property.PropertyType == typeof(string) ? value : converter.ConvertFromInvariantString(value));
                    return true;
                }
                catch (Exception e) when (e is NotSupportedException || e is FormatException || e is ArgumentException)
                {
                    return false;
                }
            }

            return false;
        }
    }
}
