/*
 * Displays a modal error or information message box, and offers static helpers that build a
 * one-off ShowDialog and run it. RunCore may switch to the current engine's context, then blocks
 * the screen and resolves the Text and Title tags, falling back to the engine display name. When
 * swapping is allowed, it appends the original engine's licence code to the title. The helpers run
 * the action through Do and log failures that are not marked handled. The Failure variants then
 * return a failed user-error response carrying the message, and error display may be delegated to
 * the run options instead of a dialog.
 */
namespace TorreRix.Engine.Actions
{
    using System.Globalization;
    using System.Xml.Serialization;

    using TorreRix.Engine.Core.ExtensionMethods;
    using TorreRix.Engine.Core.Interfaces;

    [XmlRoot(Namespace = "", IsNullable = false)]
    public sealed class ShowDialog : ProcessAction, IScreenAction, IAuthenticationAction, IWaitScreenAction
    {
        /// <summary>
        /// Matches DefaultValue(true), so a missing XML attribute leaves the error icon on.
        /// </summary>
        public ShowDialog()
        {
            this.ShowErrorIcon = true;
        }

        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            string text;
            var currentContext = context;

            // Unlike ShowConfirmDialog, this switches contexts with no platform check; all tags
            // below are resolved against currentContext.
            if (WorkflowWalletManager.AllowEnvironmentSwapping)
            {
                if (currentContext.Engine != WorkflowManager.CurrentEngine)
                {
                    currentContext = WorkflowManager.CurrentEngine.CreateWorkflowContext(context.GetUseEngineCache(), WorkflowManager.CurrentEngine.ScreenController.CurrentScreenId);
                }
            }

            currentContext.Screen.Block();

            try
            {
                text = WorkflowEngine.ReplaceTagsInternal(currentContext, this.Text, this.DataSource);
                var title = string.Empty;

                if (!this.Title.IsNullOrWhiteSpace())
                {
                    title = WorkflowEngine.ReplaceTagsInternal(currentContext, this.Title, this.DataSource);
                }

                if (title.IsNullOrWhiteSpace())
                {
                    title = currentContext.Engine.DisplayName;
                }

                if (WorkflowWalletManager.AllowEnvironmentSwapping)
                {
                    // The licence code comes from the original context. For example, title
                    // "Orders" with code "ABC" becomes "Orders (ABC)".
                    title = string.Format(CultureInfo.InvariantCulture, "{0} ({1})", title, context.Engine.Options.CodeLicence);
                }

                // With DoNotChangeLocalData the text is still resolved, but no box is shown and
                // the step succeeds; the finally block still unblocks the screen.
                if (this.DoNotChangeLocalData)
                {
                    return new WorkflowResponse { Succeeded = true };
                }

                // ShowErrorIcon chooses between the error box and the info box; the platform's
                // response is returned unchanged.
                return this.ShowErrorIcon ? WorkflowEngine.PlatformSpecific.ModalErrorMessageBox(text, title, currentContext) : WorkflowEngine.PlatformSpecific.ModalInfoMessageBox(text, title, currentContext);
            }
            finally
            {
                currentContext.Screen.Unblock();
            }
        }

        /// <summary>
        /// Runs a throwaway info dialog titled with the engine display name, logging a failure only
        /// if it is not already handled.
        /// </summary>
        internal static IWorkflowResponse ShowInfoMessage(WorkflowContext context, string message, object dataSource)
        {
            var response = new ShowDialog { ShowErrorIcon = false, Text = message, Title = context.Engine.DisplayName, DataSource = dataSource }.Do(context);

            if (!response.Succeeded)
            {
                if (!response.Handled)
                {
                    response.LogAsError(context);
                }
            }

            return response;
        }

        /// <summary>
        /// Despite its name, this goes through ShowInfoFailure, so it always returns a failed
        /// user-error response after showing the message.
        /// </summary>
        internal static WorkflowResponse ShowInfoMessage(WorkflowContext context, string message)
        {
            return ShowInfoFailure(context, message, null);
        }

        internal static WorkflowResponse ShowInfoFailure(WorkflowContext context, string message, object dataSource)
        {
            ShowInfoMessage(context, message, dataSource);

            return new WorkflowResponse { Succeeded = false, IsUserError = true, UserFriendlyErrorMessage = message };
        }

        internal static IWorkflowResponse ShowErrorMessage(WorkflowContext context, string message)
        {
            return ShowErrorDialog(context, message, null);
        }

        /// <summary>
        /// When the platform handles error display, the message goes to the run options and success
        /// is returned without running a dialog.
        /// </summary>
        internal static IWorkflowResponse ShowErrorDialog(WorkflowContext context, string message, object dataSource)
        {
            if (WorkflowEngine.PlatformSpecific.UsePlateformSpecificErrorDisplay())
            {
                context.GetRunOptions().DisplayError(message);

                return new WorkflowResponse { Succeeded = true };
            }

            var response = new ShowDialog { ShowErrorIcon = true, Text = message, Title = context.Engine.DisplayName, DataSource = dataSource }.Do(context);

            if (!response.Succeeded)
            {
                if (!response.Handled)
                {
                    response.LogAsError(context);
                }
            }

            return response;
        }

        /// <summary>
        /// Goes through ShowErrorFailure, so it returns a failed response rather than the dialog's
        /// own response.
        /// </summary>
        internal static WorkflowResponse ShowErrorDialog(WorkflowContext context, string message)
        {
            return ShowErrorFailure(context, message, null);
        }

        internal static WorkflowResponse ShowErrorFailure(WorkflowContext context, string message, object dataSource)
        {
            var platformDisplay = WorkflowEngine.PlatformSpecific.UsePlateformSpecificErrorDisplay();

            if (platformDisplay)
            {
                context.GetRunOptions().DisplayError(message);
            }
            else
            {
                ShowErrorDialog(context, message, dataSource);
            }

            // Handled is true only when a dialog was shown. With platform display the response is
            // left unhandled, so callers may still report it.
            return new WorkflowResponse { Succeeded = false, IsUserError = true, UserFriendlyErrorMessage = message, Handled = !platformDisplay };
        }

        [XmlAttribute]
        public string Text { get; set; }

        [XmlAttribute]
        public string Title { get; set; }

        [System.ComponentModel.DefaultValue(true)]
        [XmlAttribute]
        public bool ShowErrorIcon { get; set; }
    }
}
