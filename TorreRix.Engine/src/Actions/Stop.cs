/*
 * Ends the current chain of actions. It stores the auto-refresh preference in the run options and,
 * when barcode scanning is enabled, clears the barcode attribute on the current frame. If the
 * tag-replaced user message is not blank, it returns a user error that stops the process.
 * Otherwise it resolves the "StopChildren" response.
 */
namespace TorreRix.Engine.Actions
{
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Core.ExtensionMethods;

    /// <summary>
    /// Stops the invokation of subsequent actions.
    /// </summary>
    [XmlRoot("Stop", Namespace = "", IsNullable = false)]
    public sealed class Stop : ProcessAction, IScreenAction
    {

        [XmlAttribute]
        public string UserErrorMessage
        {
            get;
            set;
        }

        /// <summary>
        /// Written into the run options on every run, before any check, so it applies whether or
        /// not an error message is returned.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool DisableFormAutoRefresh
        {
            get;
            set;
        }
        internal override Core.Interfaces.IWorkflowResponse RunCore(WorkflowContext context)
        {
            context.GetRunOptions().SetDisableFormAutoRefresh(DisableFormAutoRefresh);

            var errUserMessage = WorkflowEngine.ReplaceTagsInternal(context, UserErrorMessage, DataSource);
            // Either Bluetooth barcode support or wedge mode clears the barcode attribute, so a
            // stale scan is not kept after stopping.
            if (context.Engine.Options.BarcodeReader.ActiverSupportLecteurCodeABarresBluetooth
                || context.Engine.Options.BarcodeReader.AutoriserCodeABarresEnModeWedge)
            {
                ((CloneableFrame)context.GetCurrentFrame()).SetText(ElementMetierEnum.AttributCodeABarres, (string)null);
            }

            // Only a message that is still non-blank after tag replacement turns the stop into a
            // user error. A message that expands to blanks falls through to StopChildren.
            if (!errUserMessage.IsNullOrWhiteSpace())
            {
                return new WorkflowResponse()
                {
                    Succeeded = false,
                    UserFriendlyErrorMessage = errUserMessage,
                    IsUserError = true,
                    StopProcess = true
                };
            }

            return WorkflowStates.ResolveResponse("StopChildren", context);
        }
    }
}
