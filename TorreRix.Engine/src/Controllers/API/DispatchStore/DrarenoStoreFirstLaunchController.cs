/*
 * Runs the first-launch connection to the dispatch store: a license code and credentials are
 * validated, checked against the server for the chosen credential type, and on success written
 * into the workflow options. FirstLaunch is the entry point; it pauses GPS, stores the license,
 * syncs relay keys for the Utilisateur type only, then calls CheckLicenseAndCredential.
 * CheckLicenseAndCredential runs CheckLicenseAndCredentialParameters.Validate, the authentication
 * for the credential type, and the two CredentialChecker checks, stopping at the first failure.
 * Failures from FirstLaunch go through FirstLaunchResponse, which can swap in a message key for
 * some HTTP errors and shows an error dialog. IsFirstLaunch and IsLicenseCodeMissing treat a blank
 * stored license code as a first launch.
 */
namespace TorreRix.Engine.Controllers.API.DispatchStore
{
    using System;
    using System.Net;
    using System.Text.RegularExpressions;

    using Newtonsoft.Json;

    using TorreRix.Engine.Actions;
    using TorreRix.Engine.Core;
    using TorreRix.Engine.Core.ExtensionMethods;
    using TorreRix.Engine.Core.Interfaces;
    using static TorreRix.Engine.Localization;
    using TorreRix.Engine.ViewModels;

    /// <summary>
    /// Controller for initial Drareno store connection
    /// </summary>
    public static partial class DrarenoStoreFirstLaunchController
    {
        /// <summary>
        /// Checks whether the application has been launched yet
        /// </summary>
        /// <returns>true when this is the first launch</returns>
        public static bool IsFirstLaunch(WorkflowEngine engine)
        {
            // A fresh context for the current screen is built only to reach the engine options;
            // the result is true whenever no license code is stored, and also when the engine or
            // its options are null.
            return IsLicenseCodeMissing(engine.CreateWorkflowContext(false, engine.ScreenController.CurrentScreenId));
        }

        /// <summary>
        /// Connects to the dispatch store
        /// </summary>
        /// <param name="path">Current page path</param>
        /// <param name="parameters">Request parameters</param>
        /// <param name="saveDefaultCredentials">Whether credential has to be saved as command line arguments</param>
        /// <param name="workflowContext">Workflow context</param>
        public static IWorkflowResponse FirstLaunch(string path, CheckLicenseAndCredentialParameters parameters, bool saveDefaultCredentials, WorkflowContext workflowContext)
        {
            // Assigned at the credential check below; the options callback closes over it to read
            // WorkflowName, which is only reached after that check succeeded.
            var response = default(WorkflowResponse<CheckLicenseAndCredentialResponse>);
            // The pause is set before any check, and no return path in this method clears it,
            // including the early error returns.
            workflowContext.Engine.GpsPaused = true;

            // Check license
            if (parameters.LicenseCode.IsNullOrWhiteSpace())
            {
                // A blank license code is rejected here, before SetLicense, so a blank code is
                // never stored; the error goes through FirstLaunchResponse so the user sees a
                // dialog rather than a bare response.
                return FirstLaunchResponse(
                    new WorkflowResponse()
                    {
                        IsUserError = FlowBoolean.True,
                        UserFriendlyErrorMessage = EmbeddedLocalization.GetTranslation("Authenticate_LicenseCode_Required", parameters.Language, workflowContext),
                    },
                    parameters.CredentialType,
                    workflowContext);
            }

            // The license is applied and its event fired before the credentials are checked, so it
            // stays set even if the check below fails.
            LicenceHelper.SetLicense(workflowContext.Engine.Options, parameters.LicenseCode, fireEvent: true, workflowContext: workflowContext);

            if (parameters.CredentialType == CredentialTypeEnum.Utilisateur)
            {
                // Relay keys are synced before authentication only for the Utilisateur type;
                // drivers and order providers skip this step.
                Authenticate.SyncAzureRelayKeys(workflowContext);
            }

            // Validation, authentication and the workflow checks all run inside this call; the
            // first failure comes back as the response.
            response = CheckLicenseAndCredential(parameters, workflowContext);
            if (!response.Succeeded)
            {
                // Failed checks also go through FirstLaunchResponse, so HTTP errors for
                // Utilisateur can be mapped to a message key before the dialog is shown.
                return FirstLaunchResponse(response, parameters.CredentialType, workflowContext);
            }

            // On success the options are updated through a callback, and the method returns
            // whatever UpdateWorkflowOptions returns for this path and language.
            return Workflow.UpdateWorkflowOptions(path, option =>
            {
                option.DrarenoStoreLicense.LicenseCode = parameters.LicenseCode;
                option.DrarenoStoreLicense.Login = parameters.Login;
                option.DrarenoStoreLicense.Password = parameters.Password;

                option.DrarenoStoreLicense.CredentialType = parameters.CredentialType;
                // The workflow name comes from the server's authentication result, not from the
                // parameters.
                option.DrarenoStoreLicense.WorkflowName = response.Data.WorkflowName;

                if (parameters.CredentialType == CredentialTypeEnum.Utilisateur)
                {
                    // Only Utilisateur stores the dispatch address, and it is the address typed by
                    // the user; the DispatchServiceUrl in the check result comes from the
                    // DispatchScan options instead.
                    option.DrarenoStoreLicense.DispatchServiceUrl = parameters.DispatchServerAddress;
                    if (saveDefaultCredentials)
                    {
                        // With saveDefaultCredentials, login, password and server address are also
                        // copied into the DispatchMobile options; without it those options are
                        // left unchanged.
                        option.DispatchMobile.Login = parameters.Login;
                        option.DispatchMobile.Password = parameters.Password;
                        option.DispatchMobile.ServeurUrl = parameters.DispatchServerAddress;
                    }
                }
            }, parameters.Language, workflowContext);
        }

        /// <summary>
        /// Checks license and user credential
        /// </summary>
        /// <param name="parameters">Initial parameters</param>
        /// <param name="workflowContext">Workflow context</param>
        /// <returns>The workflow response</returns>
        public static WorkflowResponse<CheckLicenseAndCredentialResponse> CheckLicenseAndCredential(CheckLicenseAndCredentialParameters parameters, WorkflowContext workflowContext)
        {
            // Null arguments throw rather than producing a failed response, unlike every input
            // problem found by Validate.
            if (workflowContext == null)
            {
                throw new ArgumentNullException("workflowContext");
            }
            if (parameters == null)
            {
                throw new ArgumentNullException("parameters");
            }

            // Validate returns its first failing rule, and that failure is wrapped unchanged into
            // the typed response, so callers see the same message.
            var validation = parameters.Validate(workflowContext);
            if (!validation.Succeeded)
            {
                return new WorkflowResponse<CheckLicenseAndCredentialResponse>(validation);
            }

            WorkflowResponse<AuthenticationViewModel> response;
            // Each credential type has its own authentication routine, and all of them yield an
            // AuthenticationViewModel whose WorkflowName is used below.
            switch (parameters.CredentialType)
            {
                case CredentialTypeEnum.Utilisateur:
                    response = CheckUserAuthentication(parameters, workflowContext);
                    break;
                case CredentialTypeEnum.Chauffeur:
                    response = CheckDriverAuthentication(parameters, workflowContext);
                    break;
                case CredentialTypeEnum.DonneurOrdre:
                    response = CheckOrderProviderAuthentication(parameters, workflowContext);
                    break;
                default:
                    // A CredentialType value outside the three handled cases throws, with the enum
                    // value as the message.
                    throw new NotSupportedException(parameters.CredentialType.ToString());
            }

            if (!response.Succeeded)
            {
                return new WorkflowResponse<CheckLicenseAndCredentialResponse>(response);
            }

            // The workflow definition check is skipped when the DispatchMobile option
            // IgnorerFluxForceDansDispatch is set; the credential type check after it always runs.
            if (!workflowContext.Engine.Options.DispatchMobile.IgnorerFluxForceDansDispatch)
            {
                var checkWorkflow = CredentialChecker.CheckWorkflowDefinition(response.Data.WorkflowName, workflowContext);
                if (!checkWorkflow.Succeeded)
                {
                    return new WorkflowResponse<CheckLicenseAndCredentialResponse>(checkWorkflow);
                }
            }

            // Confirms that the workflow accepts this credential type, which makes it the last
            // gate before success.
            var checkAccess = CredentialChecker.CheckWorkflowCredentialType(parameters.CredentialType, workflowContext);
            if (!checkAccess.Succeeded)
            {
                return new WorkflowResponse<CheckLicenseAndCredentialResponse>(checkAccess);
            }

            // The success result echoes the license code, login, password and credential type from
            // the parameters, adds the workflow name from authentication, and takes the service
            // URL from the DispatchScan options.
            return new WorkflowResponse<CheckLicenseAndCredentialResponse>()
            {
                Succeeded = FlowBoolean.True,
                Data = new CheckLicenseAndCredentialResponse()
                {
                    WorkflowName = response.Data.WorkflowName,
                    LicenseCode = parameters.LicenseCode,
                    Login = parameters.Login,
                    Password = parameters.Password,
                    CredentialType = parameters.CredentialType,
                    DispatchServiceUrl = workflowContext.Engine.Options.DispatchScan.UrlWebServiceDispatchScanAQuai,
                }
            };
        }

        /// <summary>
        /// Turns a failed response into an error dialog; successful responses are returned as they
        /// are. For Utilisateur the failure is first logged as a warning, then the message is
        /// replaced by a key when the error is an HTTP 503, a 408 or 504, or a 404, checked in that
        /// order. For example, a gateway timeout gives "FlowStoreLicense_ServerTimeOut", which is
        /// logged as an error and shown. If the resulting message is blank, no dialog is shown and
        /// the original response is returned.
        /// </summary>
        private static IWorkflowResponse FirstLaunchResponse(IWorkflowResponse response, CredentialTypeEnum credentialType, WorkflowContext workflowContext)
        {
            if (response.Succeeded)
            {
                return response;
            }

            var errorMessage = response.GetErrorMessage(workflowContext);

            if (credentialType == CredentialTypeEnum.Utilisateur)
            {
                LoggingTools.LogWarn(errorMessage, response.Error, workflowContext);

                if (response.Error != null)
                {
                    if (response.Error.IsHttpException(HttpStatusCode.ServiceUnavailable))
                    {
                        errorMessage = "FlowStoreLicense_ServerOffline";
                    }
                    else if (response.Error.IsHttpException(HttpStatusCode.RequestTimeout, HttpStatusCode.GatewayTimeout))
                    {
                        errorMessage = "FlowStoreLicense_ServerTimeOut";
                    }
                    else if (response.Error.IsHttpException(HttpStatusCode.NotFound))
                    {
                        errorMessage = "FlowStoreLicense_ServerNotFound";
                    }
                }
            }

            if (!errorMessage.IsNullOrWhiteSpace())
            {
                LoggingTools.LogError(errorMessage, response.Error, false, workflowContext);
                return ShowDialog.ShowErrorDialog(workflowContext, errorMessage);
            }

            return response;
        }

        /// <summary>
        /// Returns true when the engine or its options are missing, or when the stored CodeLicence
        /// is null, empty or whitespace.
        /// </summary>
        internal static bool IsLicenseCodeMissing(WorkflowContext workflowContext)
        {
            if (workflowContext.Engine != null && workflowContext.Engine.Options != null)
            {
                return workflowContext.Engine.Options.CodeLicence.IsNullOrWhiteSpace();
            }

            return true;
        }

        /// <summary>
        /// Initial connection parameters
        /// </summary>
        public class CheckLicenseAndCredentialParameters
        {

            private string licensecode;

            /// <summary>
            /// Gets or sets the license code
            /// </summary>
            public string LicenseCode
            {
                get { return this.licensecode; }
                set { this.licensecode = value; }
            }

            private string login;

            /// <summary>
            /// Gets or sets the login
            /// </summary>
            public string Login
            {
                get { return this.login; }
                set { this.login = value; }
            }

            private string password;

            /// <summary>
            /// Gets or sets the password
            /// </summary>
            public string Password
            {
                get { return this.password; }
                set { this.password = value; }
            }

            private string language;

            /// <summary>
            /// Gets or sets the language
            /// </summary>
            public string Language
            {
                get { return this.language; }
                set { this.language = value; }
            }

            private string dispatchServerAddress;

            /// <summary>
            /// Required and checked only when CredentialType is Utilisateur; other credential types
            /// ignore it.
            /// </summary>
            public string DispatchServerAddress
            {
                get { return this.dispatchServerAddress; }
                set { this.dispatchServerAddress = value; }
            }

            private CredentialTypeEnum credentialType;

            /// <summary>
            /// Gets or sets the credential type
            /// </summary>
            public CredentialTypeEnum CredentialType
            {
                get { return this.credentialType; }
                set { this.credentialType = value; }
            }

            /// <summary>
            /// Checks the input in a fixed order (license code present, license code without
            /// whitespace, login, password, then the dispatch address for Utilisateur) and returns
            /// the first failure as a user error. A null context throws.
            /// </summary>
            internal IWorkflowResponse Validate(WorkflowContext workflowContext)
            {
                if (workflowContext == null)
                {
                    throw new ArgumentNullException(nameof(workflowContext));
                }

                if (LicenseCode.IsNullOrWhiteSpace())
                {
                    return new WorkflowResponse<CheckLicenseAndCredentialResponse>
                    {
                        Succeeded = FlowBoolean.False,
                        IsUserError = FlowBoolean.True,
                        UserFriendlyErrorMessage = EmbeddedLocalization.GetTranslation("Authenticate_LicenseCode_Required", Language, workflowContext),
                    };
                }

                // Runs only after the blank check, so it catches codes such as "AB CD" with
                // whitespace inside or around them; unlike the other rules, its message is a fixed
                // English text and not a translation.
                if (LicenseCode.ContainsWhiteSpace())
                {
                    return new WorkflowResponse<CheckLicenseAndCredentialResponse>
                    {
                        Succeeded = FlowBoolean.False,
                        IsUserError = FlowBoolean.True,
                        UserFriendlyErrorMessage = "LicenseCode has white spaces characters, please remove.",
                    };
                }

                if (Login.IsNullOrWhiteSpace())
                {
                    return new WorkflowResponse<CheckLicenseAndCredentialResponse>
                    {
                        Succeeded = FlowBoolean.False,
                        IsUserError = FlowBoolean.True,
                        UserFriendlyErrorMessage = EmbeddedLocalization.GetTranslation("Authenticate_Login_Required", Language, workflowContext),
                    };
                }

                if (Password.IsNullOrWhiteSpace())
                {
                    return new WorkflowResponse<CheckLicenseAndCredentialResponse>
                    {
                        Succeeded = FlowBoolean.False,
                        IsUserError = FlowBoolean.True,
                        UserFriendlyErrorMessage = EmbeddedLocalization.GetTranslation("Authenticate_Password_Required", Language, workflowContext),
                    };
                }

                // The address is required only for Utilisateur, so a driver with no address passes
                // this rule.
                if (CredentialType == CredentialTypeEnum.Utilisateur && DispatchServerAddress.IsNullOrWhiteSpace())
                {
                    return new WorkflowResponse<CheckLicenseAndCredentialResponse>
                    {
                        Succeeded = FlowBoolean.False,
                        IsUserError = FlowBoolean.True,
                        UserFriendlyErrorMessage = EmbeddedLocalization.GetTranslation("FlowStoreLicense_DispatchServerAddress_Required", Language, workflowContext),
                    };
                }

                // The address must be one or more characters with no colon, asterisk, question
                // mark, slash or backslash, so "srv01" passes while "srv01:8080" or a value with a
                // scheme and slashes is rejected.
                if (CredentialType == CredentialTypeEnum.Utilisateur && !DispatchServerAddress.IsNullOrWhiteSpace() && !Regex.IsMatch(DispatchServerAddress, @"^[^:*?/\\]+$"))
                {
                    return new WorkflowResponse<CheckLicenseAndCredentialResponse>
                    {
                        Succeeded = FlowBoolean.False,
                        IsUserError = FlowBoolean.True,
                        UserFriendlyErrorMessage = EmbeddedLocalization.GetTranslation("FlowStoreLicense_DispatchServerAddress_Invalid", Language, workflowContext),
                    };
                }

                // Success returns a plain, untyped response; CheckLicenseAndCredential only reads
                // its Succeeded flag.
                return new WorkflowResponse() { Succeeded = FlowBoolean.True };
            }
        }

        /// <summary>
        /// Initial connection response
        /// </summary>
        public class CheckLicenseAndCredentialResponse
        {

            /// <summary>
            /// Filled by the success path of CheckLicenseAndCredential and read by FirstLaunch for
            /// WorkflowName.
            /// </summary>
            private string workflowname;

            /// <summary>
            /// Gets or sets the workflow name
            /// </summary>
            public string WorkflowName
            {
                get { return this.workflowname; }
                set { this.workflowname = value; }
            }

            private string licensecode;

            /// <summary>
            /// Gets or sets the license code
            /// </summary>
            public string LicenseCode
            {
                get { return this.licensecode; }
                set { this.licensecode = value; }
            }

            private string login;

            /// <summary>
            /// Gets or sets the login
            /// </summary>
            public string Login
            {
                get { return this.login; }
                set { this.login = value; }
            }

            private string password;

            /// <summary>
            /// Gets or sets the password
            /// </summary>
            public string Password
            {
                get { return this.password; }
                set { this.password = value; }
            }

            private string dispatchServiceUrl;

            /// <summary>
            /// Gets or sets the Dispatch service URL
            /// </summary>
            public string DispatchServiceUrl
            {
                get { return this.dispatchServiceUrl; }
                set { this.dispatchServiceUrl = value; }
            }

            private CredentialTypeEnum credentialType;

            /// <summary>
            /// Gets or sets the credential type
            /// </summary>
            public CredentialTypeEnum CredentialType
            {
                get { return this.credentialType; }
                set { this.credentialType = value; }
            }
        }
    }
}
