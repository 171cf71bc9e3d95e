/*
 * Shows a modal yes/no confirmation and then, depending on the answer, runs nested actions or
 * resolves a label target. RunCore resolves the message and button labels, then looks for a
 * ConfirmDialogState in the variable bag's replay context. If it finds none, it starts fresh, so a
 * resumed run that has already marked the step completed skips asking again. The answer is kept in
 * lastResult and routed to Perform_OnYesClick or Perform_OnNoClick. Each of those reuses or
 * creates a nested state under the dialog state before resolving. Validate rejects background jobs
 * and configurations that set both sub-actions and OnYesClick, then checks each sub-action before
 * the base checks.
 */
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
        /// <summary>
        /// Starts Actions as an empty list, so the foreach in Validate has a list to iterate when
        /// no sub-actions are set.
        /// </summary>
        public ShowConfirmDialog()
        {
            this.Actions = new List<ProcessAction>();
        }

        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            var currentContext = context;

            // When environment swapping is allowed and the context belongs to another engine, the
            // dialog is driven through a new context for the current engine and its current
            // screen. On ASP.NET Core that case throws NotSupportedException instead.
            if (WorkflowWalletManager.AllowEnvironmentSwapping)
            {
                if (context.Engine != WorkflowManager.CurrentEngine)
                {
                    if (PlatformSpecificTools.IsAspNetCore)
                    {
                        throw new NotSupportedException();
                    }
                    else
                    {
                        currentContext = WorkflowManager.CurrentEngine.CreateWorkflowContext(context.GetUseEngineCache(), WorkflowManager.CurrentEngine.ScreenController.CurrentScreenId);
                    }
                }
            }

            // Text and button labels are resolved against the original context, while blocking
            // and replay state use currentContext, which may be the swapped context.
            var text = WorkflowEngine.ReplaceTagsInternal(context, this.Text, this.DataSource);
            // Null YesText and NoText fall back to embedded translations; their tags are only
            // replaced at the message-box call.
            var yesText = this.YesText ?? EmbeddedLocalization.GetTranslation("YesCommand", context);
            var noText = this.NoText  ?? EmbeddedLocalization.GetTranslation("NoCommand", context);

            // Finding a ConfirmDialogState here means the step is being resumed. The cast yields
            // null for any other state type, and that is treated as a fresh start.
            var dialogState = currentContext.GetVariableBag().GetReplayContext() as ConfirmDialogState;

            if (dialogState == null)
            {
                // On a fresh start the previous answer is cleared and a new state is built on the
                // variable bag, with completedStep false and the current DataSource.
                this.lastResult = null;
                dialogState = new ConfirmDialogState(currentContext.GetVariableBag());
                dialogState.SetCompletedStep(false);
                dialogState.SetDataSource(this.DataSource);
            }

            // The dialog is shown only while the step is not completed; otherwise the stored
            // lastResult alone decides the branch.
            if (!dialogState.GetCompletedStep())
            {
                // The screen stays blocked for the duration of the modal. The finally block
                // unblocks it even on the early return or an exception.
                currentContext.Screen.Block();
                try
                {
                    var title = string.Empty;

                    if (!this.Title.IsNullOrWhiteSpace())
                    {
                        title = WorkflowEngine.ReplaceTagsInternal(context, this.Title, this.DataSource);
                    }

                    // Falls back to the engine display name when Title is unset or its tags
                    // resolve to whitespace.
                    if (title.IsNullOrWhiteSpace())
                    {
                        title = context.Engine.DisplayName;
                    }

                    var answer = WorkflowEngine.PlatformSpecific.ModalYesNoMessageBox(text, title, WorkflowEngine.ReplaceTagsInternal(context, yesText, this.DataSource), WorkflowEngine.ReplaceTagsInternal(context, noText, this.DataSource), currentContext);

                    // This response is returned before completedStep is set, so a later pass
                    // through this method asks the question again.
                    if (answer.ReturnThisResponseToCaller)
                    {
                        return answer;
                    }

                    dialogState.SetCompletedStep(true);
                    
                    // The answer is cast from answer.Data and stored on the action instance, not
                    // in the dialog state.
                    this.lastResult = (FlowBoolean)answer.Data;
                }
                finally
                {
                    currentContext.Screen.Unblock();
                }
            }

            // FlowBoolean is tested directly as the condition that picks the yes or no branch.
            if (this.lastResult)
            {
                return Perform_OnYesClick(context, text, yesText, dialogState);
            }

            return Perform_OnNoClick(context, text, noText, dialogState);
        }

        /// <summary>
        /// Logs the answer when debug diagnostics are on. If OnNoClick is set, it resolves that
        /// target through a LabelState nested under the dialog state: a failed resolution is
        /// returned as is, and a successful one becomes a handled user error. With no OnNoClick the
        /// step simply succeeds.
        /// </summary>
        private IWorkflowResponse Perform_OnNoClick(WorkflowContext context, string text, string answerText, ConfirmDialogState dialogState)
        {
            if (context.Engine.Options.Diagnostic.Debug)
            {
                LoggingTools.LogDebug(string.Format(CultureInfo.InvariantCulture, "Message ShowConfirmDialog ({0}) avec réponse [{1}]", text, answerText), context);
            }

            if (!this.OnNoClick.IsNullOrWhiteSpace())
            {
                // Reuses a LabelState already in the dialog state's replay context so a resumed
                // run continues it; otherwise creates one carrying the DataSource.
                var labelState = dialogState.GetReplayContext() as WorkflowStates.LabelState;

                if (labelState == null)
                {
                    labelState = new WorkflowStates.LabelState(dialogState);
                    labelState.SetDataSource(this.DataSource);
                }

                var response = WorkflowStates.ResolveResponse(this.OnNoClick, context, labelState);

                if (!response.Succeeded)
                {
                    return response;
                }

                // Even after a successful resolution, this path reports Succeeded false with
                // Handled true and a user-facing message.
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
        /// Sub-actions take precedence over OnYesClick; Validate rejects having both. The
        /// OnYesClick path mirrors Perform_OnNoClick.
        /// </summary>
        private IWorkflowResponse Perform_OnYesClick(WorkflowContext context, string text, string answerText, ConfirmDialogState dialogState)
        {
            if (context.Engine.Options.Diagnostic.Debug)
            {
                LoggingTools.LogDebug(string.Format(CultureInfo.InvariantCulture, "Message ShowConfirmDialog ({0}) avec réponse [{1}]", text, answerText), context);
            }

            if (!this.Actions.IsCollectionNullOrEmpty())
            {
                var flagState = dialogState.GetReplayContext() as WorkflowStates.FlagState;

                if (flagState == null)
                {
                    flagState = new WorkflowStates.FlagState(dialogState);
                    flagState.SetDataSource(this.DataSource);
                }

                // Passes the action itself, as the holder of Actions, together with a FlagState
                // that is reused from the replay context or created.
                return WorkflowStates.ResolveResponse(this, context, flagState);
            }

            if (!this.OnYesClick.IsNullOrWhiteSpace())
            {
                var labelState = dialogState.GetReplayContext() as WorkflowStates.LabelState;

                if (labelState == null)
                {
                    labelState = new WorkflowStates.LabelState(dialogState);
                    labelState.SetDataSource(this.DataSource);
                }

                var response = WorkflowStates.ResolveResponse(this.OnYesClick, context, labelState);

                if (!response.Succeeded)
                {
                    return response;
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
        /// Returns the first failure found, checking background-job use, then the OnYesClick and
        /// sub-action conflict, then each sub-action in order.
        /// </summary>
        internal override IWorkflowResponse Validate(WorkflowContext context)
        {
            IWorkflowResponse failure = null;

            if (this.BackgroundJob)
            {
                return new WorkflowResponse { Succeeded = false, UserFriendlyErrorMessage = "Attribut inconsistant avec l'action " };
            }

            if (!this.Actions.IsCollectionNullOrEmpty() && !this.OnYesClick.IsNullOrWhiteSpace())
            {
                return new WorkflowResponse { Succeeded = false, UserFriendlyErrorMessage = "Attribut conflictuel entre OnYesClick et SubActions" };
            }

            // Stops at the first sub-action that fails validation and returns it; base.Validate
            // runs only when all of them pass.
            foreach (var action in this.Actions)
            {
                var validation = action.Validate(context);

                if (!validation.Succeeded)
                {
                    failure = validation;

                    break;
                }
            }

            if (failure != null)
            {
                return failure;
            }

            return base.Validate(context);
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

        /// <summary>
        /// Read-only view of lastResult, kept out of both JSON and XML serialization.
        /// </summary>
        [JsonIgnore]
        [XmlIgnore]
        public FlowBoolean LastResult
        {
            get
            {
                return this.lastResult;
            }
        }

        /// <summary>
        /// Always reports ConditionEnum.Si to IConditionEvaluator callers.
        /// </summary>
        [JsonIgnore]
        [XmlIgnore]
        public ConditionEnum Condition
        {
            get
            {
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
