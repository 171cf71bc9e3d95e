using TorreRix.Engine.Core.ExtensionMethods;

namespace TorreRix.Engine
{
    public sealed partial class Workflow
    {
        /// <summary>
        /// The store licence settings the first launch saves (DrarenoStoreFirstLaunchController),
        /// as this version keeps them in the workflow's options.
        /// </summary>
        internal StoreLicenseSettings DrarenoStoreLicense => new StoreLicenseSettings(this);

        /// <summary>
        /// The default dispatch credentials the first launch saves with saveDefaultCredentials.
        /// </summary>
        internal DefaultDispatchSettings DispatchMobile => new DefaultDispatchSettings(this);

        internal sealed class StoreLicenseSettings
        {
            private readonly Workflow workflow;

            internal StoreLicenseSettings(Workflow workflow) { this.workflow = workflow; }

            /// <summary>Options.CodeLicence.</summary>
            internal string LicenseCode { set => workflow.Options.CodeLicence = value.SafeTrim(); }

            /// <summary>The default login and password (IdentifiantParDefaut, MotDePasseParDefaut).</summary>
            internal string Login { set => workflow.Options.IdentifiantParDefaut = value; }

            internal string Password { set => workflow.Options.MotDePasseParDefaut = value; }

            /// <summary>Options.TypeIdentifiantConnexion (a change reconnects to the store when saved).</summary>
            internal CredentialTypeEnum CredentialType { set => workflow.Options.TypeIdentifiantConnexion = value; }

            /// <summary>The workflow's name, when the server gives one.</summary>
            internal string WorkflowName { set { if (!value.IsNullOrWhiteSpace()) workflow.Nom = value; } }

            /// <summary>The user's dispatch server (a host name) in the DispatchScan URL's [hostname].</summary>
            internal string DispatchServiceUrl { set => DefaultDispatchSettings.SetHostName(workflow, value); }
        }

        internal sealed class DefaultDispatchSettings
        {
            private readonly Workflow workflow;

            internal DefaultDispatchSettings(Workflow workflow) { this.workflow = workflow; }

            internal string Login { set => workflow.Options.IdentifiantParDefaut = value; }

            internal string Password { set => workflow.Options.MotDePasseParDefaut = value; }

            internal string ServeurUrl { set => SetHostName(workflow, value); }

            internal static void SetHostName(Workflow workflow, string hostName)
            {
                var scan = workflow.Options.DispatchScan;
                if (scan != null && !hostName.IsNullOrWhiteSpace() && scan.UrlWebServiceDispatchScanAQuai != null)
                    scan.UrlWebServiceDispatchScanAQuai = scan.UrlWebServiceDispatchScanAQuai.Replace("[hostname]", hostName.Trim());
            }
        }
    }
}
