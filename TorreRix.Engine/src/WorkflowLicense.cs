namespace TorreRix.Engine
{
    /// <summary>
    /// The licence code an engine works under for now (the code entered in the workflow as the
    /// AttributCodeLicence element), before the Options' code. It holds a code only: the licence
    /// is checked by the store, not here.
    /// </summary>
    internal sealed class WorkflowLicense
    {
        private string temporaryLicenseCode;

        internal void SetTemporaryLicenseCode(string licenseCode)
        {
            temporaryLicenseCode = licenseCode;
        }

        /// <summary>
        /// The temporary code, or null when none is set (the Options' code applies then).
        /// </summary>
        internal string GetLicenseCodeToUse()
        {
            return string.IsNullOrEmpty(temporaryLicenseCode) ? null : temporaryLicenseCode;
        }
    }

    public sealed partial class WorkflowEngine
    {
        private readonly WorkflowLicense _workflowLicense = new WorkflowLicense();

        internal WorkflowLicense GetWorkflowLicense() => _workflowLicense;
    }
}
