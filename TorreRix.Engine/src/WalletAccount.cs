/*
 * Holds one account's settings (two license codes, login, password, a subdirectory name and a
 * default flag) as plain get/set properties, and validates them through Check. Check runs its
 * rules in a fixed order and returns a WorkflowResponse. The response reports success or a
 * user-facing error message.
 */
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;

namespace TorreRix.Engine
{
    public class WalletAccount
    {
        private string _workflowLicenseCode;
        private string _licenseCode;
        private string _login;
        private string _password;
        private string _workFlowFilesSubDirectoryName;
        private bool _isDefault;

        public string WorkflowLicenseCode
        {
            get { return _workflowLicenseCode; }
            set { _workflowLicenseCode = value; }
        }

        public string LicenseCode
        {
            get { return _licenseCode; }
            set { _licenseCode = value; }
        }

        public string Login
        {
            get { return _login; }
            set { _login = value; }
        }

        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }

        public string WorkFlowFilesSubDirectoryName
        {
            get { return _workFlowFilesSubDirectoryName; }
            set { _workFlowFilesSubDirectoryName = value; }
        }

        public bool IsDefault
        {
            get { return _isDefault; }
            set { _isDefault = value; }
        }

        /// <summary>
        /// Stops at the first failed rule, returning Succeeded false with that rule's message; a
        /// success response carries no message. Only the two license codes are examined, so Login,
        /// Password, the subdirectory name and IsDefault never affect the result.
        /// </summary>
        public IWorkflowResponse Check()
        {
            if (LicenseCode.IsNullOrWhiteSpace())
            {
                return new WorkflowResponse
                {
                    Succeeded = false,
                    UserFriendlyErrorMessage = "LicenseCode is required."
                };
            }

            // Reached only after LicenseCode passed the required check, so a value such as "AB 12"
            // gets the spaces message here, while an all-whitespace value already failed as
            // required.
            if (LicenseCode.ContainsWhiteSpace())
            {
                return new WorkflowResponse
                {
                    Succeeded = false,
                    UserFriendlyErrorMessage = "LicenseCode cannot have spaces."
                };
            }

            // WorkflowLicenseCode has no required check of its own, only this whitespace test.
            if (WorkflowLicenseCode.ContainsWhiteSpace())
            {
                return new WorkflowResponse
                {
                    Succeeded = false,
                    UserFriendlyErrorMessage = "WorkflowLicenseCode cannot have spaces."
                };
            }

            return new WorkflowResponse
            {
                Succeeded = true
            };
        }
    }
}
