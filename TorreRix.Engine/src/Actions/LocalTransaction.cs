namespace TorreRix.Engine.Actions
{
    using Core;
    using Core.Interfaces;
    using ExtensionMethods;
    using Interfaces;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.Xml.Serialization;
    using Operation = RequestAndOperation.Operation;

    /// <summary>Une action locale est un ensemble action qui sont effectué sur le logiciel Workflow</summary>
    [XmlRoot(Namespace = "", IsNullable = false)]
    public sealed partial class LocalTransaction : ProcessAction, IActionsHolder
    {
        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="LocalTransaction"/>.
        /// </summary>
        public LocalTransaction()
        {
            Actions = new List<ProcessAction>();

            this.Action = ActionARealiserEnum.NonDefini;

            ApplyOn = SensActionARealiserEnum.Courant;
        }
        #region Override of Process

        internal override IWorkflowResponse Validate(WorkflowContext context)
        {
            // Only a single action, the current frame, or the current frame together with child
            // contexts are accepted; any other target is rejected before any other rule is
            // checked.
            if (! this.ApplyOn.Any(SensActionARealiserEnum.ActionUnique, SensActionARealiserEnum.Courant, SensActionARealiserEnum.CourantEtContexteEnfant))
            {
                return new WorkflowResponse
                    {
                        Succeeded = false,
                        UserFriendlyErrorMessage =
                            String.Format(CultureInfo.InvariantCulture, Resources.Language.LocalTransactionBadValueException, this.ApplyOn)
                    };
            }

            // Declaring an event or a value can only target a single action, so either of them
            // combined with any wider ApplyOn fails validation.
            if (this.Action == ActionARealiserEnum.DeclarerEvenementTDS
                && ApplyOn != SensActionARealiserEnum.ActionUnique)
            {
                return new WorkflowResponse
                {
                    Succeeded = false,
                    UserFriendlyErrorMessage = Resources.Language.LocalTransactionStatusActionOnlyUnique
                };
            }
            if (Action == ActionARealiserEnum.DeclarerValeurTDS
                && ApplyOn != SensActionARealiserEnum.ActionUnique)
            {
                return new WorkflowResponse
                {
                    Succeeded = false,
                    UserFriendlyErrorMessage = Resources.Language.LocalTransactionStatusValueOnlyUnique
                };
            }

            // A transaction that is not allowed to change local data is always refused, since this
            // action exists to record and commit local operations.
            if (DoNotChangeLocalData)
            {
                return new WorkflowResponse { Succeeded = false, UserFriendlyErrorMessage = Resources.Language.LocalTransactionDoNotChangeLocalDataBlocked };
            }

            return base.Validate(context);
        }

        /// <summary>
        /// Runs the children inside their own frame, reverts every recorded operation when a child
        /// fails or stops the process, and otherwise executes the queued operations and then
        /// flushes them. A suspended run returns without reverting, so the transaction can resume
        /// from the saved view state.
        /// </summary>
        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            var stopwatch = default(Stopwatch);
            // Timing only runs when the slowdown finder option is on; the finally block then logs
            // any run longer than 250 ms.
            if (context.Engine.Options.Diagnostic.HardcoreSlowdownFinder)
            {
                stopwatch = new Stopwatch();
                stopwatch.Start();
            }

            try
            {
                // A holder already in the view state means this transaction is resuming after a
                // suspension, so the frame built on the first pass is reused rather than created
                // again.
                var holder = context.GetVariableBag().GetViewState() as TransactionContextHolder;
                if (holder == null)
                {
                    // IdemParent takes the action from the enclosing frame, so the new frame acts
                    // on the same action as its parent.
                    var actionARealiser = this.Action == ActionARealiserEnum.IdemParent
                        ? context.GetCurrentFrame().ActionARealiser
                        : this.Action;

                    // With inheritance the frame is derived from the current one and chained to
                    // it; without it a standalone frame gets no parent and a fixed index of 1.
                    var newFrame = this.EnableInheritance
                        ? context.GetCurrentFrame().CreateFrame(
                            actionARealiser,
                            ApplyOn,
                            0,
                            context)
                        : new Frame(actionARealiser, ApplyOn);

                    newFrame.ParentFrame = this.EnableInheritance ? context.GetCurrentFrame() : null;
                    // With inheritance the index is the count of frames already described on the
                    // screen.
                    newFrame.Index = this.EnableInheritance ? context.Screen.WorkflowContexts.Frames.Count : 1;

                    holder = new TransactionContextHolder(context.GetVariableBag());
                    holder.SetDataSource(DataSource);

                    // A child context keeps the caller's frame untouched while the children run
                    // against the new frame.
                    var newContext = new WorkflowContext(context);
                    newContext.SetCurrentFrame(newFrame);

                    holder.SetWorkflowContext(newContext);

                    if (holder.GetWorkflowContext().Engine.Options.Diagnostic.Debug)
                    {
                        LoggingTools.LogDebug(string.Format(CultureInfo.InvariantCulture, "{0} to create : {1} -> {2}", this, holder.GetWorkflowContext().GetCurrentFrame().ActionARealiser, holder.GetWorkflowContext().GetCurrentFrame().SensAction), holder.GetWorkflowContext());
                    }

                    // These per-transaction settings are copied onto the frame so the operations
                    // queued by the children can read them when they are executed.
                    holder.GetWorkflowContext().GetCurrentFrame().DelegateActionToAssignedPerson = DelegateActionToAssignedUser;
                    holder.GetWorkflowContext().GetCurrentFrame().CreateEntityInDispatchIfNotFound = CreateEntityInDestinationSoftwareIfNotFound;
                    holder.GetWorkflowContext().GetCurrentFrame().UseActionClosingDate = this.UseTransactionCloseDateAsActionDate;
                    holder.GetWorkflowContext().GetCurrentFrame().UseLocalCredentials = this.UseLocalCredentials;
                    holder.GetWorkflowContext().GetCurrentFrame().SendTransactionImmediately = this.SendOperationsImmediately;

                    #region OnBeforeRequestSending - OnRequestSent

                    // The hooks are resolved with tag replacement once, at frame creation, so a
                    // resumed run keeps the values resolved on the first pass.
                    holder.GetWorkflowContext().GetCurrentFrame().ActionBeforeSendingRequest = WorkflowEngine.ReplaceTagsInternal(holder.GetWorkflowContext(), OnBeforeRequestSending, DataSource);
                    holder.GetWorkflowContext().GetCurrentFrame().ActionAfterSendingRequest = WorkflowEngine.ReplaceTagsInternal(holder.GetWorkflowContext(), OnRequestSent, DataSource);

                    #endregion OnBeforeRequestSending - OnRequestSent
                }

                // With no children, the transaction goes straight to executing whatever the frame
                // already holds.
                if (!this.Actions.IsCollectionNullOrEmpty())
                {
                    // The flag state from an earlier suspended pass is reused so the children
                    // resume where they stopped.
                    var flagState = holder.GetWorkflowContext().GetVariableBag().GetViewState() as WorkflowStates.FlagState;
                    if (flagState == null)
                    {
                        flagState = new WorkflowStates.FlagState(holder.GetWorkflowContext().GetVariableBag());
                        flagState.SetAssemblyDataSet(DataSource);
                    }

                    var result = WorkflowStates.ResolveResponse(
                        this,
                        holder.GetWorkflowContext(),
                        flagState);

                    // Suspension is checked before failure so a paused transaction keeps its
                    // pending operations.
                    if (result.SuspendProcess)
                    {
                        return result;
                    }

                    if (!result.Succeeded || result.StopProcess)
                    {
                        if (holder.GetWorkflowContext().Engine.Options != null
                            && holder.GetWorkflowContext().Engine.Options.Diagnostic.Debug)
                        {
                            LoggingTools.LogDebug(string.Format(CultureInfo.InvariantCulture, "{0} KO : Transaction terminate {1} {2}.", this, this.Action, this.ApplyOn), holder.GetWorkflowContext());
                        }

                        // The operations are copied first so that reverting cannot change the
                        // collection that is being walked.
                        var operations = new List<Operation>(holder.GetWorkflowContext().GetCurrentFrame().Operations);

                        for (var i = 0; i < operations.Count; i++)
                        {
                            operations[i].Revert(holder.GetWorkflowContext());
                        }

                        return result;
                    }
                }

                // A failed execution is returned without flushing, which leaves the operations on
                // the frame.
                var responseTransaction = holder.GetWorkflowContext().GetCurrentFrame().ExecuteOperations();
                if (!responseTransaction.Succeeded)
                {
                    return responseTransaction;
                }

                // Flushing runs only after every operation has executed successfully.
                holder.GetWorkflowContext().GetCurrentFrame().FlushOperations(holder.GetWorkflowContext());

                return new WorkflowResponse { Succeeded = true };
            }
            finally
            {
                // The stopwatch is null unless the diagnostic option was on, so this logging runs
                // only in that mode.
                if (stopwatch != null)
                {
                    stopwatch.Stop();

                    if (stopwatch.ElapsedMilliseconds > 250)
                    {
                        var name = $"{GetType().Name} - {context.ActionId}";

                        LoggingTools.LogDebug(string.Format(CultureInfo.InvariantCulture, "{0} Execution Time was {1}ms", name, stopwatch.ElapsedMilliseconds), context);
                    }
                }
            }
        }

        #endregion Override of Process
        #region Properties

        /// <summary>Gets or sets the actions.</summary>
        /// <value>The actions.</value>
        public List<ProcessAction> Actions { get; set; }

        /// <summary>Gets or sets à quelle action s'applique cette transaction.</summary>
        /// <value>The apply on.</value>
        [DefaultValue(SensActionARealiserEnum.Courant)]
        [XmlAttribute]
        public SensActionARealiserEnum ApplyOn { get; set; }

        /// <summary>
        /// Gets or sets the action.
        /// </summary>
        /// <value>The action.</value>
        [DefaultValue(ActionARealiserEnum.NonDefini)]
        [XmlAttribute]
        public ActionARealiserEnum Action { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [send operations immediately].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [send operations immediately]; otherwise, <c>false</c>.
        /// </value>
        [DefaultValue(false)]
        [XmlAttribute]
        public bool SendOperationsImmediately { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [use transaction close date as action date].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [use transaction close date as action date]; otherwise, <c>false</c>.
        /// </value>
        [DefaultValue(false)]
        [XmlAttribute]
        public bool UseTransactionCloseDateAsActionDate { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [use local credentials].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [use local credentials]; otherwise, <c>false</c>.
        /// </value>
        [DefaultValue(false)]
        [XmlAttribute]
        public bool UseLocalCredentials { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [create entity in destination software if not found].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [create entity in destination software if not found]; otherwise, <c>false</c>.
        /// </value>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool CreateEntityInDestinationSoftwareIfNotFound { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [delegate action to assigned person].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [delegate action to assigned person]; otherwise, <c>false</c>.
        /// </value>
        [DefaultValue(false)]
        [XmlAttribute]
        public bool DelegateActionToAssignedUser { get; set; }

        /// <summary>Gets or sets on before send request.</summary>
        /// <value>On before send request.</value>
        [XmlAttribute]
        public string OnBeforeRequestSending { get; set; }

        /// <summary>Gets or sets on after send request.</summary>
        /// <value>On after send request.</value>
        [XmlAttribute]
        public string OnRequestSent { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [enable inheritance].
        /// </summary>
        /// <value><c>true</c> si [enable inheritance]; sinon, <c>false</c>.</value>
        [DefaultValue(false)]
        [XmlAttribute]
        public bool EnableInheritance { get; set; }

        #endregion Properties

        internal sealed partial class TransactionContextHolder : ViewStateBase
        {
            /// <summary>
            /// Holds the child context that carries the transaction frame between suspended runs.
            /// </summary>
            private WorkflowContext workflowContext;
        }
    }
}
