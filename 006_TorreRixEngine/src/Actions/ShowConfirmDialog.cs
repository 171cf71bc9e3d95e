namespace TorreRix.Engine.Actions
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Xml.Serialization;

    using TorreRix.Engine.Core;
    using TorreRix.Engine.Core.ExtensionMethods;
    using TorreRix.Engine.Core.Interfaces;
    using TorreRix.Engine.Tools;

    using Newtonsoft.Json;

    [XmlRoot(Namespace = "", IsNullable = false)]
    public sealed partial class ShowConfirmDialog : ProcessAction, IActionsHolder, IConditionEvaluator, IAuthenticationAction, IScreenAction
    {
        public ShowConfirmDialog()
        {
            this.Actions = new List<ProcessAction>();
        }

        /// <summary>
        /// Runs in two phases: the modal answer is stored in lastResult and the replay state is
        /// marked complete, so a replayed run skips the dialog and goes straight to the Yes or No
        /// branch.
        /// </summary>
        internal override IWorkflowResponse RunCore(WorkflowContext a)
        {
            var b = a;

            // With environment swapping, the dialog is shown on the current engine's screen rather
            // than the one that started the step; on ASP.NET Core such a swap is refused with
            // NotSupportedException.
            if (WorkflowWalletManager.AllowEnvironmentSwapping)
            {
                if (a.Engine != WorkflowManager.CurrentEngine)
                {
                    if (PlatformSpecificTools.IsAspNetCore)
                    {
                        throw new NotSupportedException();
                    }
                    else
                    {
                        b = WorkflowManager.CurrentEngine.CreateWorkflowContext(a.GetUseEngineCache(), WorkflowManager.CurrentEngine.ScreenController.CurrentScreenId);
                    }
                }
            }

            // Text and button labels are resolved against the original context a, while blocking
            // and replay state use b, which may be the swapped context.
            var t = WorkflowEngine.ReplaceTagsInternal(a, this.Text, this.DataSource);
            var u = this.YesText ?? EmbeddedLocalization.GetTranslation("YesCommand", a);
            var v = this.NoText  ?? EmbeddedLocalization.GetTranslation("NoCommand", a);

            // A ConfirmDialogState left in the variable bag means this step is being replayed;
            // only when none exists is the previous answer cleared and a fresh state started as
            // not completed.
            var c = b.GetVariableBag().GetReplayContext() as ConfirmDialogState;

            if (c == null)
            {
                this.lastResult = null;
                c = new ConfirmDialogState(b.GetVariableBag());
                c.SetCompletedStep(false);
                c.SetDataSource(this.DataSource);
            }

            if (!c.GetCompletedStep())
            {
                // The screen stays blocked while the modal is up; the finally unblocks it even
                // when the response goes back to the caller early.
                b.Screen.Block();
                try
                {
                    var d = string.Empty;

                    if (!this.Title.IsNullOrWhiteSpace())
                    {
                        d = WorkflowEngine.ReplaceTagsInternal(a, this.Title, this.DataSource);
                    }

                    // A title that is empty after tag replacement falls back to the engine display
                    // name, so the box never has a blank title.
                    if (d.IsNullOrWhiteSpace())
                    {
                        d = a.Engine.DisplayName;
                    }

                    var e = WorkflowEngine.PlatformSpecific.ModalYesNoMessageBox(t, d, WorkflowEngine.ReplaceTagsInternal(a, u, this.DataSource), WorkflowEngine.ReplaceTagsInternal(a, v, this.DataSource), b);

                    // When the platform hands the response back to the caller, the step is left
                    // not completed, so a later replay shows the dialog again.
                    if (e.ReturnThisResponseToCaller)
                    {
                        return e;
                    }

                    c.SetCompletedStep(true);
                    
                    this.lastResult = (FlowBoolean)e.Data;
                }
                finally
                {
                    b.Screen.Unblock();
                }
            }

            // On replay lastResult holds the answer recorded before the step was marked complete.
            if (this.lastResult)
            {
                return Perform_OnYesClick(a, t, u, c);
            }

            return Perform_OnNoClick(a, t, v, c);
        }

        /// <summary>
        /// The No branch runs OnNoClick through a LabelState nested in the dialog state; when it
        /// resolves successfully, the step still returns a handled user error instead of success.
        /// </summary>
        private IWorkflowResponse Perform_OnNoClick(WorkflowContext a, string s, string t, ConfirmDialogState r)
        {
            if (a.Engine.Options.Diagnostic.Debug)
            {
                LoggingTools.LogDebug(string.Format(CultureInfo.InvariantCulture, "Message ShowConfirmDialog ({0}) avec réponse [{1}]", s, t), a);
            }

            if (!this.OnNoClick.IsNullOrWhiteSpace())
            {
                var x = this.OnNoClick;
                var y = a;
                var z = r.GetReplayContext() as WorkflowStates.LabelState;

                if (z == null)
                {
                    z = new WorkflowStates.LabelState(r);
                    z.SetDataSource(this.DataSource);
                }

                // Only a failed resolution is passed on unchanged.
                var w = WorkflowStates.ResolveResponse(x, y, z);

                if (!w.Succeeded)
                {
                    return w;
                }

                return new WorkflowResponse
                       {
                           Succeeded = false,
                           IsUserError = true,
                           UserFriendlyErrorMessage = "Reponse non attendue par le pas à faire",
                           Handled = true
                       };
            }

            return new WorkflowResponse { Succeeded = true };
        }

        /// <summary>
        /// Child Actions take precedence over OnYesClick; Validate rejects having both, so only one
        /// of them is ever set.
        /// </summary>
        private IWorkflowResponse Perform_OnYesClick(WorkflowContext a, string s, string t, ConfirmDialogState r)
        {
            if (a.Engine.Options.Diagnostic.Debug)
            {
                LoggingTools.LogDebug(string.Format(CultureInfo.InvariantCulture, "Message ShowConfirmDialog ({0}) avec réponse [{1}]", s, t), a);
            }

            // The step itself is handed over as the container, so its Actions run under a
            // FlagState kept for replay.
            if (!this.Actions.IsCollectionNullOrEmpty())
            {
                var x = this;
                var y = a;
                var z = r.GetReplayContext() as WorkflowStates.FlagState;

                if (z == null)
                {
                    z = new WorkflowStates.FlagState(r);
                    z.SetDataSource(this.DataSource);
                }

                return WorkflowStates.ResolveResponse(x, y, z);
            }

            if (!this.OnYesClick.IsNullOrWhiteSpace())
            {
                var p = this.OnYesClick;
                var s1 = a;
                var t1 = r.GetReplayContext() as WorkflowStates.LabelState;

                if (t1 == null)
                {
                    t1 = new WorkflowStates.LabelState(r);
                    t1.SetDataSource(this.DataSource);
                }

                var q = WorkflowStates.ResolveResponse(p, s1, t1);

                if (!q.Succeeded)
                {
                    return q;
                }

                return new WorkflowResponse
                       {
                           Succeeded = false,
                           IsUserError = true,
                           Handled = true,
                           UserFriendlyErrorMessage = "Reponse non attendue par le pas à faire"
                       };
            }

            return new WorkflowResponse { Succeeded = true };
        }

        /// <summary>
        /// Rejects BackgroundJob, since a modal cannot run in the background, and rejects Actions
        /// combined with OnYesClick; the first child whose validation fails is returned before base
        /// validation runs.
        /// </summary>
        internal override IWorkflowResponse Validate(WorkflowContext a)
        {
            IWorkflowResponse u = null;

            if (this.BackgroundJob)
            {
                return new WorkflowResponse { Succeeded = false, UserFriendlyErrorMessage = "Attribut inconsistant avec l'action " };
            }

            if (!this.Actions.IsCollectionNullOrEmpty() && !this.OnYesClick.IsNullOrWhiteSpace())
            {
                return new WorkflowResponse { Succeeded = false, UserFriendlyErrorMessage = "Attribut conflictuel entre OnYesClick et SubActions" };
            }

            foreach (var b1 in this.Actions)
            {
                var i = b1.Validate(a);

                if (!i.Succeeded)
                {
                    u = i;

                    break;
                }
            }

            if (u != null)
            {
                return u;
            }

            return base.Validate(a);
        }

        public List<ProcessAction> Actions { get; set; }

        [XmlAttribute]
        public string Text { get; set; }

        [XmlAttribute]
        public string Title { get; set; }

        [XmlAttribute]
        public string OnYesClick { get; set; }

        [XmlAttribute]
        public string OnNoClick { get; set; }

        [XmlAttribute]
        public string YesText { get; set; }

        [XmlAttribute]
        public string NoText { get; set; }

        [JsonIgnore]
        [XmlIgnore]
        public FlowBoolean LastResult
        {
            get
            {
                return this.lastResult;
            }
        }

        [JsonIgnore]
        [XmlIgnore]
        public ConditionEnum Condition
        {
            get
            {
                // Always Si, so the step is evaluated as an if condition over its Actions.
                return ConditionEnum.Si;
            }
        }

        [JsonIgnore]
        [XmlIgnore]
        internal FlowBoolean lastResult;

        internal sealed partial class ConfirmDialogState : ViewStateBase
        {
            private bool completedStep;
        }
    }
}
