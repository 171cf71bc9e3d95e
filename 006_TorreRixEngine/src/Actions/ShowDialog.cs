namespace TorreRix.Engine.Actions
{
    using System.Globalization;
    using System.Xml.Serialization;

    using TorreRix.Engine.Core.ExtensionMethods;
    using TorreRix.Engine.Core.Interfaces;

    [XmlRoot(Namespace = "", IsNullable = false)]
    public sealed class ShowDialog : ProcessAction, IScreenAction, IAuthenticationAction, IWaitScreenAction
    {
        public ShowDialog()
        {
            this.ShowErrorIcon = true;
        }

        /// <summary>
        /// Shows an error or info box with a tag-resolved text and title, blocking the screen until
        /// it closes.
        /// </summary>
        internal override IWorkflowResponse RunCore(WorkflowContext a)
        {
            string t;
            var b = a;

            if (WorkflowWalletManager.AllowEnvironmentSwapping)
            {
                if (b.Engine != WorkflowManager.CurrentEngine)
                {
                    b = WorkflowManager.CurrentEngine.CreateWorkflowContext(a.GetUseEngineCache(), WorkflowManager.CurrentEngine.ScreenController.CurrentScreenId);
                }
            }

            b.Screen.Block();

            try
            {
                var s = WorkflowEngine.ReplaceTagsInternal(b, this.Text, this.DataSource);
                t = s;
                var d = string.Empty;

                if (!this.Title.IsNullOrWhiteSpace())
                {
                    d = WorkflowEngine.ReplaceTagsInternal(b, this.Title, this.DataSource);
                }

                if (d.IsNullOrWhiteSpace())
                {
                    d = b.Engine.DisplayName;
                }

                // With environment swapping, the licence code of the calling engine is appended to
                // the title, for example "App (ABC)", so the user can tell which environment
                // raised it.
                if (WorkflowWalletManager.AllowEnvironmentSwapping)
                {
                    d = string.Format(CultureInfo.InvariantCulture, "{0} ({1})", d, a.Engine.Options.CodeLicence);
                }

                // DoNotChangeLocalData returns success without showing anything, though the text
                // and title have already been resolved.
                if (this.DoNotChangeLocalData)
                {
                    return new WorkflowResponse { Succeeded = true };
                }

                return this.ShowErrorIcon ? WorkflowEngine.PlatformSpecific.ModalErrorMessageBox(t, d, b) : WorkflowEngine.PlatformSpecific.ModalInfoMessageBox(t, d, b);
            }
            finally
            {
                b.Screen.Unblock();
            }
        }

        /// <summary>
        /// Failures from showing the box are logged only when they are not already handled, so
        /// nothing is logged twice.
        /// </summary>
        internal static IWorkflowResponse ShowInfoMessage(WorkflowContext a, string s, object d)
        {
            var s1 = new ShowDialog { ShowErrorIcon = false, Text = s, Title = a.Engine.DisplayName, DataSource = d };
            var s2 = s1.Do(a);
            var q = s2;

            if (!q.Succeeded)
            {
                if (!q.Handled)
                {
                    q.LogAsError(a);
                }
            }

            return q;
        }

        internal static WorkflowResponse ShowInfoMessage(WorkflowContext a, string b)
        {
            return ShowInfoFailure(a, b, null);
        }

        /// <summary>
        /// Shows the message and then always reports a user-error failure carrying the same text,
        /// so callers can return it directly.
        /// </summary>
        internal static WorkflowResponse ShowInfoFailure(WorkflowContext a, string b, object d)
        {
            ShowInfoMessage(a, b, d);

            return new WorkflowResponse { Succeeded = false, IsUserError = true, UserFriendlyErrorMessage = b };
        }

        internal static IWorkflowResponse ShowErrorMessage(WorkflowContext a, string b)
        {
            return ShowErrorDialog(a, b, null);
        }

        internal static IWorkflowResponse ShowErrorDialog(WorkflowContext a, string b, object d)
        {
            // When the platform has its own error display, the message goes there and no dialog
            // step runs.
            if (WorkflowEngine.PlatformSpecific.UsePlateformSpecificErrorDisplay())
            {
                a.GetRunOptions().DisplayError(b);

                return new WorkflowResponse { Succeeded = true };
            }

            var s = new ShowDialog { ShowErrorIcon = true, Text = b, Title = a.Engine.DisplayName, DataSource = d };
            var s1 = s.Do(a);
            var q = s1;

            if (!q.Succeeded)
            {
                if (!q.Handled)
                {
                    q.LogAsError(a);
                }
            }

            return q;
        }

        internal static WorkflowResponse ShowErrorDialog(WorkflowContext a, string b)
        {
            return ShowErrorFailure(a, b, null);
        }

        /// <summary>
        /// Handled is true only when the dialog was shown; a message sent to the platform display
        /// stays unhandled so that the caller can still process it.
        /// </summary>
        internal static WorkflowResponse ShowErrorFailure(WorkflowContext a, string b, object d)
        {
            var u = WorkflowEngine.PlatformSpecific.UsePlateformSpecificErrorDisplay();

            if (u)
            {
                a.GetRunOptions().DisplayError(b);
            }
            else
            {
                ShowErrorDialog(a, b, d);
            }

            return new WorkflowResponse { Succeeded = false, IsUserError = true, UserFriendlyErrorMessage = b, Handled = !u };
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
