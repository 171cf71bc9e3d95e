/*
 * Serializable abstract base for workflow forms. It stores action names as XML attributes and runs
 * them through WorkflowEngine and WorkflowStates at the matching moment: loading, key presses,
 * scans and modal closing. Show holds an interlocked lock while the subclass Build runs.
 * ExecuteSafely runs ExecuteLoad under a caller's mutex: it detaches the previous form, runs the
 * workflow-wide OnFormChanging action, then OnFirstLoad once, then OnLoad. Modal closing has two
 * phases driven by three flags: a closing action first, then ProcessModalClose or
 * OnModalFormClosed, which clear the screen's modal slots and run the closed action. Per-form
 * state such as the data source lives in a FormContextClass kept on the screen under the form's
 * Name.
 */
using TorreRix.Engine.Controls;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Enums.Forms;

using Newtonsoft.Json;

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Xml.Serialization;

namespace TorreRix.Engine.Forms
{
    [XmlType(Namespace = "")]
    public abstract partial class FormBaseAbstract : FlowControl, INamed
    {
        #region Private fields

        private string fTitle;
        private string fName;
        /// <summary>
        /// Each On* field holds an action name that is handed to WorkflowEngine.Exec or
        /// WorkflowStates; a null, empty or whitespace value means no action for that event.
        /// </summary>
        private string fOnScan;
        private string fOnValidateKeyPressed;
        private string fOnLoad;
        private string fOnFirstLoad;
        private string fOnDisplay;
        private string fOnFirstDisplay;
        private string fOnPreviousKeyPressed;
        private string fOnModalClosing;
        private string fOnModalClosedByUser;
        private string fOnModalClosed;
        private string fOnRefresh;
        /// <summary>
        /// Selects the modal lifecycle. ExecuteLoad then uses the screen's modal slot, Check adds
        /// the modal rules, and the close methods throw InvalidOperationException when this is
        /// false.
        /// </summary>
        private bool fModal;
        /// <summary>
        /// Zero or a negative value means unset; ComputedMinHeight and ComputedMinWidth substitute
        /// a default.
        /// </summary>
        private int fMinHeight;
        private int fMinWidth;
        private FormTransitionAnimationEnum fTransitionAnimation;
        private string fAllowTransitionAnimation;
        /// <summary>
        /// Set by RequestModalClose and exposed as CloseRequested. When true, the close completion
        /// runs OnModalClosedByUser instead of OnModalClosed. The finally blocks of both
        /// completions clear it, and CloseModalForm clears it when the close does not go through.
        /// </summary>
        private bool fModalFormTriggerClose;
        /// <summary>
        /// Set as soon as a closing begins. CallControlEvent reads it to ignore further close
        /// events while a close is under way.
        /// </summary>
        private bool fModalCloseStarted;
        /// <summary>
        /// Set here only when no OnModalClosing action is configured; cleared when the close
        /// completes. It tells CloseModalForm whether to finish the close.
        /// </summary>
        private bool fClosePerformed;
        /// <summary>
        /// 0 means free and 1 means held; it is changed only through Interlocked in TryLock and
        /// Unlock, and is never serialized.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        private int fLock;

        #endregion

        #region Abstract methods

        /// <summary>
        /// Subclasses supply data filling from a context; the list-based overload below is not
        /// supported on forms.
        /// </summary>
        internal abstract override IWorkflowResponse FillData(FillDataContext context);

        protected abstract override IWorkflowResponse UpdateAndRefresh(UpdateAndRefreshParameters workflowContext);

        public abstract override IWorkflowResponse OnLoading();

        /// <summary>
        /// Builds the form's visual content. Show calls it inside the lock and through
        /// MiscTools.RetryHelper, so an implementation may run more than once per Show.
        /// </summary>
        protected abstract IWorkflowResponse Build(BuildParameters workflowContext);

        #endregion

        /// <summary>
        /// KeyDownHandling compares incoming key names with this value using ordinal,
        /// case-sensitive equality to decide whether OnValidateKeyPressed applies.
        /// </summary>
        public static readonly string EnterKey = "Enter";

        /// <summary>
        /// Forms only fill through the context overload, so this list form always throws.
        /// </summary>
        internal override IWorkflowResponse FillData(FillDataContext context, IList items)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Drives one close attempt. If the close is not yet performed, the closing action runs; a
        /// suspended response that still leaves it unperformed returns a suspended success, so the
        /// close waits. Once ClosePerformed is true, ProcessModalClose finishes the close.
        /// Otherwise the modal stays open. Example: with no OnModalClosing, RunModalClosing sets
        /// ClosePerformed, the second test passes and ProcessModalClose runs.
        /// </summary>
        protected virtual IWorkflowResponse CloseModalForm(WorkflowContext workflowContext)
        {
            if(!ClosePerformed && (bool)RunModalClosing(workflowContext).SuspendProcess && !ClosePerformed)
                return new WorkflowResponse() { Succeeded = true, SuspendProcess = true };

            if(ClosePerformed)
                return ProcessModalClose(workflowContext);

            // Reached when the closing action ran without suspending and without marking the close
            // performed. The user-request flag is dropped so a later close, if not requested
            // again, takes the OnModalClosed path.
            fModalFormTriggerClose = false;
            return new WorkflowResponse() { Succeeded = true };
        }

        /// <summary>
        /// Returns an empty string when the screen has no form. Otherwise it returns the current
        /// form's ResolvedPreviousForm, which is null when neither previous-form field is set.
        /// </summary>
        internal static string ResolvePreviousFormName(WorkflowContext workflowContext)
        {
            if(workflowContext.Screen.Form == null)
                return string.Empty;

            return workflowContext.Screen.Form.FormContext.ResolvedPreviousForm;
        }

        /// <summary>
        /// Platform entry point for starting a modal close on a freshly created context. The
        /// closing action runs through a BusyState bound to the form's data source. Without such an
        /// action the close is marked performed at once, so the next close call completes it.
        /// </summary>
        public WorkflowStateChangeResult OnModalFormClosing()
        {
            if(!Modal)
                throw new InvalidOperationException("Cannot be called on a non modal form");

            // Set before the action runs, so a CloseModalForm event that arrives meanwhile is
            // ignored by CallControlEvent.
            this.ModalCloseStarted = true;

            WorkflowContext workflowContext = CreateWorkflowContext();

            if(!OnModalClosing.IsNullOrWhiteSpace())
            {
                var state = new WorkflowStates.BusyState(null);
                state.SetDataSource(this.DataSource);
                WorkflowStates.ResolveResponse(OnModalClosing, false, this, workflowContext, state);
            }
            else
            {
                ClosePerformed = true;
            }

            return new WorkflowStateChangeResult(workflowContext);
        }

        /// <summary>
        /// Runs OnModalClosing inside the workflow's ongoing LabelState when the variable bag has
        /// one, or in a new one bound to DataSource. A failed, non-suspended response is passed to
        /// ResolveResponse for error handling; a suspended one is returned untouched so the caller
        /// can wait.
        /// </summary>
        internal IWorkflowResponse RunModalClosing(WorkflowContext workflowContext)
        {
            if(!Modal)
                throw new InvalidOperationException("Cannot be called on a non modal form");

            this.ModalCloseStarted = true;

            if(!OnModalClosing.IsNullOrWhiteSpace())
            {
                var state = workflowContext.GetVariableBag().GetCurrentState() as WorkflowStates.LabelState;

                if(state == null)
                {
                    state = new WorkflowStates.LabelState(workflowContext.GetVariableBag());
                    state.SetDataSource(DataSource);
                }

                IWorkflowResponse response = WorkflowStates.ResolveResponse(OnModalClosing, workflowContext, state);

                if(!response.SuspendProcess)
                {
                    if(!response.Succeeded)
                        WorkflowStates.ResolveResponse(response, workflowContext);
                }

                return response;
            }

            // With no closing action there is nothing to wait for, so CloseModalForm proceeds
            // directly to ProcessModalClose.
            ClosePerformed = true;

            return new WorkflowResponse() { Succeeded = true };
        }

        /// <summary>
        /// Platform counterpart of ProcessModalClose on a fresh context, with actions run through a
        /// BusyState. A user-triggered close with OnModalClosedByUser runs only that action;
        /// otherwise OnModalClosed runs if set. The result is a plain success whatever the action
        /// does.
        /// </summary>
        public IWorkflowResponse OnModalFormClosed()
        {
            if(!Modal)
                throw new InvalidOperationException("Cannot be called on a non modal form");

            try
            {
                WorkflowContext workflowContext = CreateWorkflowContext();

                // Flags and the screen's modal slots are reset before any action runs, so the
                // action sees no open modal and a new close cycle can start.
                this.ClosePerformed = false;
                this.ModalCloseStarted = false;
                workflowContext.Screen.ModalFormName = null;
                workflowContext.Screen.ModalForm = null;

                // A user-triggered close with no OnModalClosedByUser falls through to
                // OnModalClosed.
                if(fModalFormTriggerClose)
                {
                    if(!OnModalClosedByUser.IsNullOrWhiteSpace())
                    {
                        var state = new WorkflowStates.BusyState(null);
                        state.SetDataSource(this.DataSource);
                        WorkflowStates.ResolveResponse(OnModalClosedByUser, false, this, workflowContext, state);

                        return new WorkflowResponse() { Succeeded = true };
                    }
                }

                if(!OnModalClosed.IsNullOrWhiteSpace())
                {
                    var state = new WorkflowStates.BusyState(null);
                    state.SetDataSource(this.DataSource);
                    WorkflowStates.ResolveResponse(OnModalClosed, false, this, workflowContext, state);

                    return new WorkflowResponse() { Succeeded = true };
                }

                return new WorkflowResponse() { Succeeded = true };
            }
            finally
            {
                // Cleared even when an action throws, so the next close starts as not
                // user-requested.
                fModalFormTriggerClose = false;
            }
        }

        /// <summary>
        /// Completes a close inside an existing workflow context. It makes the same choice of
        /// action as OnModalFormClosed, but reuses the current LabelState and returns the action's
        /// own response instead of a constant success.
        /// </summary>
        internal IWorkflowResponse ProcessModalClose(WorkflowContext workflowContext)
        {
            if(!Modal)
                throw new InvalidOperationException("Cannot be called on a non modal form");

            try
            {
                this.ClosePerformed = false;
                this.ModalCloseStarted = false;
                workflowContext.Screen.ModalFormName = null;
                workflowContext.Screen.ModalForm = null;

                if(fModalFormTriggerClose)
                {
                    if(!OnModalClosedByUser.IsNullOrWhiteSpace())
                    {
                        var state = workflowContext.GetVariableBag().GetCurrentState() as WorkflowStates.LabelState;

                        if(state == null)
                        {
                            state = new WorkflowStates.LabelState(workflowContext.GetVariableBag());
                            state.SetDataSource(this.DataSource);
                        }

                        return WorkflowStates.ResolveResponse(OnModalClosedByUser, workflowContext, state);
                    }
                }

                if(!OnModalClosed.IsNullOrWhiteSpace())
                {
                    var objectState = workflowContext.GetVariableBag().GetCurrentState() as WorkflowStates.LabelState;

                    if(objectState == null)
                    {
                        objectState = new WorkflowStates.LabelState(workflowContext.GetVariableBag());
                        objectState.SetDataSource(this.DataSource);
                    }

                    return WorkflowStates.ResolveResponse(OnModalClosed, workflowContext, objectState);
                }

                return new WorkflowResponse() { Succeeded = true };
            }
            finally
            {
                fModalFormTriggerClose = false;
            }
        }

        /// <summary>
        /// Marks the close as user-requested before attempting it, so that a completed close runs
        /// OnModalClosedByUser when that action is set.
        /// </summary>
        internal IWorkflowResponse RequestModalClose(WorkflowContext workflowContext)
        {
            this.fModalFormTriggerClose = true;

            return CloseModalForm(workflowContext);
        }

        /// <summary>
        /// Forms cannot be enabled or disabled as a whole; this always throws.
        /// </summary>
        protected internal override void SetActiveState(bool isEnabled, WorkflowContext workflowContext)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Validates the configuration. A modal form must not use OnFirstDisplay or OnDisplay, and
        /// the first broken rule is returned. Example: a modal with OnModalClosed and OnDisplay set
        /// passes the first rule and fails on OnDisplay. Non-modal forms and passing modals go on
        /// to the base check.
        /// </summary>
        internal override IWorkflowResponse Check(WorkflowContext workflowContext)
        {
            if(Modal)
            {
                // A modal needs at least one close action; with neither set the check fails.
                if(OnModalClosedByUser.IsNullOrWhiteSpace() && OnModalClosed.IsNullOrWhiteSpace())
                    return new WorkflowResponse() { Succeeded = false, UserFriendlyErrorMessage = "Cannot have a Modal form without onModalClosedByUser or onModalClosed action" };

                if(!OnFirstDisplay.IsNullOrWhiteSpace())
                    return new WorkflowResponse() { Succeeded = false, UserFriendlyErrorMessage = "Cannot use OnFirstDisplay and Modal at the same time" };

                if(!OnDisplay.IsNullOrWhiteSpace())
                    return new WorkflowResponse() { Succeeded = false, UserFriendlyErrorMessage = "Cannot use OnDisplay and Modal at the same time" };
            }

            return base.Check(workflowContext);
        }

        /// <summary>
        /// Handles close, back and key events here; any other event goes to the base control.
        /// </summary>
        internal override WorkflowStateChangeResult CallControlEvent(ControlEventTypeEnum controlEvent, object parameter, WorkflowContext workflowContext)
        {
            switch(controlEvent)
            {
                case ControlEventTypeEnum.CloseModalForm:
                    var modalForm = workflowContext.Screen.ModalForm;

                    // No modal on screen, or a close already started or performed, yields a result
                    // with a null context and no action.
                    if(modalForm == null || modalForm.ClosePerformed || modalForm.ModalCloseStarted)
                        return new WorkflowStateChangeResult(null);

                    var response = CloseModalForm(workflowContext);

                    // A failed close is logged. On platforms using platform-specific error
                    // display, its user-friendly message is shown only when the response is
                    // unhandled and the message is non-blank.
                    if(!response.Succeeded)
                    {
                        response.LogAsError(workflowContext);

                        if(WorkflowEngine.PlatformSpecific.UsePlateformSpecificErrorDisplay())
                            if(!response.Handled)
                                if(!response.UserFriendlyErrorMessage.IsNullOrWhiteSpace())
                                    workflowContext.GetRunOptions().ShowErrorMessage(response.UserFriendlyErrorMessage);
                    }

                    return new WorkflowStateChangeResult(workflowContext);

                case ControlEventTypeEnum.BackPressed:
                    return BackPressed();

                case ControlEventTypeEnum.KeyDown:
                    // A null parameter or one that is not a string both become null here and cause
                    // ArgumentNullException.
                    var resultToSearch = parameter as string;

                    if(resultToSearch.IsNullOrWhiteSpace())
                        throw new ArgumentNullException(nameof(resultToSearch));

                    return KeyDownHandling(resultToSearch);
            }

            return base.CallControlEvent(controlEvent, parameter, workflowContext);
        }

        /// <summary>
        /// Walks every configured shortcut and skips those with a blank KeyName. Each shortcut
        /// whose name equals the key and which has an action runs, in list order. A locked or
        /// hidden form returns at the first match, so no later shortcut runs.
        /// </summary>
        private void HandleKeyShortcut(string key, WorkflowContext workflowContext)
        {
            foreach(var shortcut in workflowContext.Engine.Options.Shortcuts)
            {
                if(shortcut.KeyName.IsNullOrWhiteSpace())
                    continue;

                if(shortcut.KeyName == key)
                {
                    if(!shortcut.OnShortcut.IsNullOrWhiteSpace())
                    {
                        if(IsLocked || !ControlVisible)
                            return;

                        var state = new WorkflowStates.BusyState(null);
                        state.SetDataSource(DataSource);
                        WorkflowStates.ExecuteAction(shortcut.OnShortcut, AutoWaitScreen, null, workflowContext, state);
                    }
                }
            }
        }

        /// <summary>
        /// Enter with OnValidateKeyPressed runs that action and returns without consulting
        /// shortcuts; any other case goes to HandleKeyShortcut. Example: Enter with no
        /// OnValidateKeyPressed still reaches shortcuts, so a shortcut named Enter can run.
        /// Exceptions are logged as warnings and swallowed.
        /// </summary>
        public WorkflowStateChangeResult KeyDownHandling(string key)
        {
            // Placeholder context, so the early return for a locked or hidden form still carries a
            // context.
            WorkflowContext workflowContext = new WorkflowContext();

            if(IsLocked || !ControlVisible)
                return new WorkflowStateChangeResult(workflowContext);

            try
            {
                workflowContext = CreateWorkflowContext();

                if(key == FormBaseAbstract.EnterKey && !OnValidateKeyPressed.IsNullOrWhiteSpace())
                {
                    if(!IsLocked && ControlVisible)
                    {
                        var state = new WorkflowStates.BusyState(null);
                        state.SetDataSource(DataSource);
                        WorkflowStates.ExecuteAction(OnValidateKeyPressed, AutoWaitScreen, null, workflowContext, state);
                    }

                    return new WorkflowStateChangeResult(workflowContext);
                }

                // On regarde si l'on est sur un ecran contenant un fonction a exec avec ce raccourci
                this.HandleKeyShortcut(key, workflowContext);
            }
            catch(Exception e)
            {
                ((IPlatformSpecificLogger)WorkflowEngine.PlatformSpecific).LogWarn(workflowContext, "KeyDownHandling error : ", e);
            }

            return new WorkflowStateChangeResult(workflowContext);
        }

        /// <summary>
        /// Runs the first shortcut whose Barcode equals the code and that has an action, and
        /// returns true even when that action fails. It returns false when Options is null or
        /// nothing matches. It is static, so the data source comes from the screen's current form
        /// rather than from any instance.
        /// </summary>
        internal static bool TryHandleBarcodeShortcut(string codeBarre, WorkflowContext workflowContext)
        {
            if(workflowContext.Engine.Options == null)
                return false;

            foreach(Shortcut scut in workflowContext.Engine.Options.Shortcuts)
            {
                if(scut.Barcode == codeBarre)
                {
                    if(!scut.OnShortcut.IsNullOrWhiteSpace())
                    {
                        {
                            Frame frame = workflowContext.GetCurrentFrame();
                            // The barcode is written to the current frame for the duration of
                            // Exec, so the shortcut action can read it, and is cleared afterwards.
                            frame.SetText(ElementMetierEnum.AttributCodeABarres, codeBarre);

                            IWorkflowResponse result = WorkflowEngine.Exec(scut.OnShortcut, workflowContext, workflowContext.Screen.Form != null ? workflowContext.Screen.Form.DataSource : null);

                            frame.SetText(ElementMetierEnum.AttributCodeABarres, null);

                            if(!result.Succeeded)
                            {
                                // Failures the action already handled are not logged again.
                                if(!result.Handled)
                                    result.LogAsError(workflowContext);
                            }
                        }

                        return true;
                    }
                }
            }

            // Si pas de onScan register sur le shortcut on ne gere pas
            return false;
        }

        /// <summary>
        /// With scanning disabled, the response asks neither to close the multi-scan popup nor to
        /// report an error.
        /// </summary>
        public ScanHandlingResponse ScanHandling(string barCode)
        {
            WorkflowContext workflowContext = CreateWorkflowContext();

            if(!IsScanEnabled(workflowContext))
                return new ScanHandlingResponse(workflowContext, false, false);

            return this.HandleScan(barCode, workflowContext);
        }

        /// <summary>
        /// Tries handlers in a fixed order: menu handlers, barcode shortcuts, OnScan. With none of
        /// them, it plays the invalid sound and reports an error. Any exception is logged and
        /// reported as close-popup plus error.
        /// </summary>
        private ScanHandlingResponse HandleScan(string barCode2, WorkflowContext workflowContext)
        {
            try
            {
                // Only leading and trailing CR and LF characters are removed. Example: "123\r\n"
                // becomes "123", while surrounding spaces are kept.
                var barCode = barCode2.Trim('\n', '\r');

                var handled = HandlerRegistry4.TryHandleMenuScan(barCode, workflowContext);

                // The menu registry claimed the scan, either by returning Data true or by asking
                // to return its response. Its suspension state is copied into IsProcessSuspended.
                if(handled.ReturnThisResponseToCaller || handled.Data)
                {
                    var response = new ScanHandlingResponse(workflowContext, true, false)
                    {
                        IsProcessSuspended = handled.SuspendProcess,
                    };

                    return response;
                }

                if(FormBaseAbstract.TryHandleBarcodeShortcut(barCode, workflowContext))
                    return new ScanHandlingResponse(workflowContext, true, false);

                if(!OnScan.IsNullOrWhiteSpace())
                {
                    return ExecuteOnScan(barCode, workflowContext);
                }

                WorkflowEngine.PlatformSpecific.PlayInvalidSound(workflowContext);

                return new ScanHandlingResponse(workflowContext, true, true);
            }
            catch(Exception e)
            {
                ((IPlatformSpecificLogger)WorkflowEngine.PlatformSpecific).LogError(workflowContext, "ScanHandlingAsync error : ", e);

                return new ScanHandlingResponse(workflowContext, true, true);
            }
        }

        /// <summary>
        /// Runs OnScan through a BusyState whose frame state carries the current frame, the barcode
        /// and this form's context. Afterwards the run options decide the result. The popup closes
        /// on a scan error, on navigation or on an explicit request, and only a scan error is
        /// reported as an error.
        /// </summary>
        private ScanHandlingResponse ExecuteOnScan(string codeBarre, WorkflowContext workflowContext)
        {
            var state = new WorkflowStates.BusyState(null);
            state.SetDataSource(DataSource);

            var frameState = new WorkflowStates.BusyState.FrameState();
            frameState.SetFrame(workflowContext.GetCurrentFrame());
            frameState.SetBarcode(codeBarre);
            frameState.SetFormContext(this.FormContext);
            state.SetFrameState(frameState);

            WorkflowStates.ResolveResponse(OnScan, false, this, workflowContext, state);

            {
                var runOptions = workflowContext.GetRunOptions();
                var multiScanPopupClosed = runOptions.HasScanError() || runOptions.HasNavigated() || runOptions.ShouldCloseMultiScanPopup();
                var wasScanError = runOptions.HasScanError();

                return new ScanHandlingResponse(workflowContext, multiScanPopupClosed, wasScanError);
            }
        }

        /// <summary>
        /// Atomically moves the lock from 0 to 1 and returns true only for the caller that did so.
        /// It never waits, and it is not reentrant: a second call from the same thread returns
        /// false.
        /// </summary>
        public bool TryLock()
        {
            return Interlocked.CompareExchange(ref this.fLock, 1, 0) == 0;
        }

        /// <summary>
        /// Releases the lock unconditionally, whoever holds it.
        /// </summary>
        public void Unlock()
        {
            Interlocked.Exchange(ref this.fLock, 0);
        }

        /// <summary>
        /// Throws on a null argument. If the lock is already held, it returns success without
        /// building, so an overlapping or reentrant Show is dropped. Engine is set before Build, a
        /// build exception becomes a failed response, and the lock is released in finally.
        /// </summary>
        public IWorkflowResponse Show(BuildParameters workflowContext)
        {
            if(workflowContext == null)
                throw new ArgumentNullException(nameof(workflowContext));

            if(!TryLock())
                return new WorkflowResponse() { Succeeded = true };

            this.Engine = workflowContext.Engine;

            try
            {
                return MiscTools.RetryHelper<IWorkflowResponse>(() =>
                {
                    IWorkflowResponse response = Build(workflowContext);

                    if(!response.Succeeded)
                        response.LogAsError(workflowContext);

                    return response;
                });
            }
            catch(Exception ex)
            {
                return new WorkflowResponse(ex);
            }
            finally
            {
                Unlock();
            }
        }

        /// <summary>
        /// Strips virtual controls from the whole tree before detaching the container itself. A
        /// null container, including one from a failed as-cast by the caller, is ignored.
        /// </summary>
        private static void DetachForm(IInnerControls container, WorkflowContext context)
        {
            if(container == null)
                return;

            RemoveVirtualControls(container, context);
            ((FlowControl)container).InternalDettach(context, true);
        }

        /// <summary>
        /// Skips detaching when the previous form is this form. The comparison is by reference
        /// normally and by Name when WorkflowEditWatcher is set. A container that is not a
        /// FlowFormAbstract becomes null and nothing is detached.
        /// </summary>
        private void DetachPreviousForm(INamed container, WorkflowContext context)
        {
            if(container == null)
                return;

            if(!(!WorkflowConfiguration.WorkflowEditWatcher && container == this || WorkflowConfiguration.WorkflowEditWatcher && container.Name == this.Name))
            {
                DetachForm(container as FlowFormAbstract, context);
            }
        }

        /// <summary>
        /// Clears the FieldMapper cache, detaches the form previously in the same screen slot and
        /// records this form's name there, then runs OnFormChanging, OnFirstLoad and OnLoad in that
        /// order. A failed action stops the load and returns its response.
        /// </summary>
        private IWorkflowResponse ExecuteLoad(WorkflowContext workflowContext)
        {
            FieldMapper.ClearCache(workflowContext);

            if(Modal)
            {
                DetachPreviousForm(workflowContext.Screen.ModalForm, workflowContext);

                // Dans le cas d'une fenetre modale on met a jours le nom de l'ecran courant
                workflowContext.Screen.ModalFormName = this.Name;
            }
            else
            {
                // Dans le cas d'une fenetre non modale on met a jours le nom de l'ecran courant
                DetachPreviousForm(workflowContext.Screen.RegularForm, workflowContext);
                workflowContext.Screen.RegularFormName = this.Name;
            }

            // The workflow-wide form changing action runs before this form's own load actions;
            // when its response asks to be passed through to the caller, it ends the load and
            // its response is returned as is.
            if(!workflowContext.Engine.Workflow.OnFormChanging.IsNullOrWhiteSpace())
            {
                IWorkflowResponse result = WorkflowEngine.Exec(workflowContext.Engine.Workflow.OnFormChanging, workflowContext, DataSource);

                if(result.ReturnThisResponseToCaller)
                {
                    return result;
                }
            }

            if(this.FormContext.FirstLoad)
            {
                // Appel de l'action OnFirstLoad
                if(!OnFirstLoad.IsNullOrWhiteSpace())
                {
                    IWorkflowResponse result = WorkflowEngine.Exec(OnFirstLoad, workflowContext, DataSource);

                    if(!result.Succeeded)
                    {
                        return result;
                    }

                    // FirstLoad is cleared only after OnFirstLoad succeeds, so a failing
                    // OnFirstLoad runs again on the next load.
                    FormContext.FirstLoad = false;

                    // If the action moved the screen to another form or stopped the user
                    // interface, OnLoad is skipped. Example: OnFirstLoad navigating to another
                    // form changes FormName, so the result returns here.
                    if(workflowContext.Screen.FormName != Name || result.StopUserInterface)
                        return result;
                }
                else
                {
                    FormContext.FirstLoad = false;
                }
            }

            // Processing onLoad workflow
            if(!OnLoad.IsNullOrWhiteSpace())
            {
                IWorkflowResponse result = WorkflowEngine.Exec(OnLoad, workflowContext, DataSource);

                if(!result.Succeeded)
                {
                    return result;
                }

                if(workflowContext.Screen.FormName != Name || result.StopUserInterface)
                    return result;
            }

            return new WorkflowResponse() { Succeeded = true };
        }

        /// <summary>
        /// Loads sharing the caller's mutex never overlap; the lock statement releases the mutex
        /// even if ExecuteLoad throws.
        /// </summary>
        internal IWorkflowResponse ExecuteSafely(WorkflowContext workflowContext, object mutex)
        {
            return MiscTools.ThrowableMethodToWorkflowResponse(() =>
            {
                lock(mutex)
                {
                    var response = ExecuteLoad(workflowContext);

                    return response;
                }
            });
        }

        /// <summary>
        /// Works in two passes so indexes stay valid. The first detaches every virtual control
        /// while iterating; the second removes them all at once. It then recurses into each
        /// remaining IGenericContainer. Example: [A virtual, B container, C virtual] detaches A and
        /// C, leaves [B], then cleans B.
        /// </summary>
        private static void RemoveVirtualControls(IInnerControls container, WorkflowContext context)
        {
            if(container == null || container.Contenu == null)
                return;

            bool virtualControlFound = false;

            for(int i = 0; i < container.Contenu.Count; i++)
            {
                FlowControl ctl = container.Contenu[i];

                if(!ctl.IsVirtualControl)
                    continue;

                ctl.InternalDettach(context, true);
                virtualControlFound = true;
            }

            if(virtualControlFound)
            {
                container.Contenu.RemoveAll(x => x.IsVirtualControl);
            }

            for(int i = 0; i < container.Contenu.Count; i++)
            {
                IGenericContainer child = container.Contenu[i] as IGenericContainer;

                if(child == null)
                    continue;

                RemoveVirtualControls((IInnerControls)child, context);
            }
        }

        /// <summary>
        /// Returns Name, which may be null when unset.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Base forms have no burger menu; subclasses that have one override this.
        /// </summary>
        public virtual bool IsBurgerMenuOpen()
        {
            return false;
        }

        /// <summary>
        /// Resolves tags in Title against the form's data source. A null Title, or one resolving to
        /// blank, falls back to the engine's DisplayName.
        /// </summary>
        public string GetFormTitle()
        {
            string result = WorkflowEngine.ReplaceTagsInternal(CreateWorkflowContext(), Title, this.DataSource);

            if(!result.IsNullOrWhiteSpace())
                return result;

            return this.Engine.DisplayName;
        }

        #region Serialized properties

        /// <summary>
        /// When true, IsScanEnabled turns off all scan handling for this form, regardless of the
        /// screen.
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        [XmlAttribute]
        public bool DisableScan { get; set; }

        /// <summary>
        /// XmlSerializer calls ShouldSerializeX methods and omits the attribute when they return
        /// false, so null or empty strings are not written; every ShouldSerialize method below
        /// follows the same rule.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeTitle()
        {
            return !string.IsNullOrEmpty(Title);
        }

        [XmlAttribute]
        public string Title
        {
            get { return fTitle; }
            set { fTitle = value; }
        }

        [XmlAttribute]
        public string Name
        {
            get { return fName; }
            set { fName = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeOnScan()
        {
            return !string.IsNullOrEmpty(OnScan);
        }

        /// <summary>
        /// CMethode xecutée à la réception d'un scan si aucune méthode n'est associée à ce scan dans les menus.
        /// Permet de gérer des scans des écrans spécifiques.
        /// </summary>
        [XmlAttribute]
        public string OnScan
        {
            get { return fOnScan; }
            set { fOnScan = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeOnValidateKeyPressed()
        {
            return !string.IsNullOrEmpty(OnValidateKeyPressed);
        }

        [XmlAttribute]
        public string OnValidateKeyPressed
        {
            get { return fOnValidateKeyPressed; }
            set { fOnValidateKeyPressed = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeOnLoad()
        {
            return !string.IsNullOrEmpty(OnLoad);
        }

        [XmlAttribute]
        public string OnLoad
        {
            get { return fOnLoad; }
            set { fOnLoad = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeOnFirstLoad()
        {
            return !string.IsNullOrEmpty(OnFirstLoad);
        }

        [XmlAttribute]
        public string OnFirstLoad
        {
            get { return fOnFirstLoad; }
            set { fOnFirstLoad = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeOnDisplay()
        {
            return !string.IsNullOrEmpty(OnDisplay);
        }

        [XmlAttribute]
        public string OnDisplay
        {
            get { return fOnDisplay; }
            set { fOnDisplay = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeOnFirstDisplay()
        {
            return !string.IsNullOrEmpty(OnFirstDisplay);
        }

        [XmlAttribute]
        public string OnFirstDisplay
        {
            get { return fOnFirstDisplay; }
            set { fOnFirstDisplay = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeOnPreviousKeyPressed()
        {
            return !string.IsNullOrEmpty(OnPreviousKeyPressed);
        }

        [XmlAttribute]
        public string OnPreviousKeyPressed
        {
            get { return fOnPreviousKeyPressed; }
            set { fOnPreviousKeyPressed = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeOnModalClosing()
        {
            return !string.IsNullOrEmpty(OnModalClosing);
        }

        [XmlAttribute]
        public string OnModalClosing
        {
            get { return fOnModalClosing; }
            set { fOnModalClosing = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeOnModalClosedByUser()
        {
            return !string.IsNullOrEmpty(OnModalClosedByUser);
        }

        [XmlAttribute]
        public string OnModalClosedByUser
        {
            get { return fOnModalClosedByUser; }
            set { fOnModalClosedByUser = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeOnModalClosed()
        {
            return !string.IsNullOrEmpty(OnModalClosed);
        }

        [XmlAttribute]
        public string OnModalClosed
        {
            get { return fOnModalClosed; }
            set { fOnModalClosed = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeOnRefresh()
        {
            return !string.IsNullOrEmpty(OnRefresh);
        }

        [XmlAttribute]
        public string OnRefresh
        {
            get { return fOnRefresh; }
            set { fOnRefresh = value; }
        }

        /// <summary>
        /// DefaultValue lets XmlSerializer omit the attribute when the value equals false, and
        /// MinHeight and MinWidth likewise when they are zero.
        /// </summary>
        [XmlAttribute, System.ComponentModel.DefaultValue(false)]
        public bool Modal
        {
            get { return fModal; }
            set { fModal = value; }
        }

        [System.ComponentModel.DefaultValue(0)]
        [XmlAttribute]
        public int MinHeight
        {
            get { return fMinHeight; }
            set { fMinHeight = value; }
        }

        [System.ComponentModel.DefaultValue(0)]
        [XmlAttribute]
        public int MinWidth
        {
            get { return fMinWidth; }
            set { fMinWidth = value; }
        }

        /// <summary>
        /// Falls back to 540 for zero or negative values. Example: MinHeight -5 gives 540, and
        /// MinHeight 600 gives 600.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        public int ComputedMinHeight
        {
            get
            {
                if(this.MinHeight <= 0)
                    return 540;

                return this.MinHeight;
            }
        }

        [XmlIgnore, JsonIgnore]
        public int ComputedMinWidth
        {
            get
            {
                // Falls back to 960 for zero or negative values, in the same way as
                // ComputedMinHeight.
                if(this.MinWidth <= 0)
                    return 960;

                return this.MinWidth;
            }
        }

        /// <summary>
        /// Not serialized and only settable inside the assembly; the serialized
        /// AllowTransitionAnimation string is kept separately.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        public FormTransitionAnimationEnum TransitionAnimation
        {
            get { return fTransitionAnimation; }
            internal set { fTransitionAnimation = value; }
        }

        [XmlAttribute]
        public string AllowTransitionAnimation
        {
            get { return fAllowTransitionAnimation; }
            set { fAllowTransitionAnimation = value; }
        }

        #endregion

        #region Private DataSource

        /// <summary>
        /// DisableScan wins first; otherwise scanning is off while the screen reports offline scan.
        /// </summary>
        private bool IsScanEnabled(WorkflowContext workflowContext)
        {
            if(DisableScan)
                return false;

            return !workflowContext.Screen.IsOfflineScan();
        }

        /// <summary>
        /// Uses FindFormContext, whose result callers here null-check. The FormContext property
        /// goes through GetFormContext instead, and its result is used directly.
        /// </summary>
        internal FormContextClass GetFormContext()
        {
            return this.Screen.FormContexts.FindFormContext(this.Name);
        }

        /// <summary>
        /// The context is stored on the screen and keyed by Name, so two forms with the same Name
        /// share first-load flags and data source.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        internal FormContextClass FormContext
        {
            get
            {
                return this.Screen.FormContexts.GetFormContext(this.Name);
            }

            set
            {
                this.Screen.FormContexts.SetFormContext(this.Name, value);
            }
        }

        /// <summary>
        /// The data source lives in the form context, not on the form; reading it gives null when
        /// no context is found. Setting null goes through FindFormContext and only clears an
        /// existing context.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        internal override object DataSource
        {
            get
            {
                FormContextClass formContext = this.GetFormContext();

                if(formContext != null)
                    return formContext.DataSourceObject;

                return null;
            }

            set
            {
                if(value == null)
                {
                    FormContextClass formContext = this.GetFormContext();

                    if(formContext != null)
                        formContext.DataSourceObject = null;
                }
                else
                {
                    this.FormContext.DataSourceObject = value;
                }
            }
        }

        /// <summary>
        /// A FlowFormAbstract uses its own BackgroundColor; any other form uses the theme's form
        /// color. Tags are resolved, then the value is converted with the theme's default ARGB as
        /// fallback. Each read builds a new workflow context.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        public int BackgroundFormColorArgb
        {
            get
            {
                string linearColorInformation;
                var flowForm = this as FlowFormAbstract;
                WorkflowContext workflowContext = CreateWorkflowContext();

                if(flowForm != null)
                    linearColorInformation = flowForm.BackgroundColor;
                else
                    linearColorInformation = workflowContext.Engine.Theme.BackgroundFormColor;

                return WorkflowEngine.ReplaceTagsInternal(workflowContext, linearColorInformation, this.DataSource).HtmlToArgb(workflowContext, workflowContext.Engine.Theme.DefaultBackgroundColorArgb);
            }
        }

        /// <summary>
        /// Internal view of the user-requested close flag that selects OnModalClosedByUser.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        internal bool CloseRequested
        {
            get { return fModalFormTriggerClose; }
            set { fModalFormTriggerClose = value; }
        }

        /// <summary>
        /// Indique qu'une fenetre modale a ete fermee par l'utilisateur et donc que le closing est lance
        /// </summary>
        [XmlIgnore, JsonIgnore]
        internal bool ModalCloseStarted
        {
            get { return this.fModalCloseStarted; }
            set { this.fModalCloseStarted = value; }
        }

        /// <summary>
        /// True once the closing phase allows the close to finish; CloseModalForm and
        /// CallControlEvent both read it.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        internal bool ClosePerformed
        {
            get { return this.fClosePerformed; }
            set { this.fClosePerformed = value; }
        }

        #endregion Private DataSource

        /// <summary>
        /// True while Show holds the lock; KeyDownHandling and HandleKeyShortcut ignore keys during
        /// that time.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        protected internal bool IsLocked { get { return fLock == 1; } }

        /// <summary>
        /// Forms are shown through Show and ExecuteSafely, not attached; this always throws.
        /// </summary>
        public override IWorkflowResponse Attach(AttachParameters workflowContext)
        {
            throw new NotSupportedException();
        }

        #region Internal Classes

        /// <summary>
        /// Context handed to Build. On top of the workflow context it carries an optional form
        /// instance and an optional menu form.
        /// </summary>
        public sealed class BuildParameters : WorkflowContext
        {
            private object fFormInstance;

            private FlowFormAbstract fMenu;

            public BuildParameters()
            {
            }

            /// <summary>
            /// Parameters that run in the same context as workflowContext (the platform builds a form
            /// with the display parameters it received).
            /// </summary>
            public BuildParameters(WorkflowContext workflowContext) : base(workflowContext)
            {
            }

            public object FormInstance
            {
                get { return fFormInstance; }
                set { fFormInstance = value; }
            }

            public FlowFormAbstract Menu
            {
                get { return fMenu; }
                set { fMenu = value; }
            }
        }

        /// <summary>
        /// The constructor turns on refresh. Menu and AccountSwapped are read-only outside the
        /// assembly and set through internal setters.
        /// </summary>
        public class DisplayFormParameters : WorkflowContext
        {
            private FormBaseAbstract fForm;
            private FlowFormAbstract fMenu;
            private bool fAccountSwapped;

            public DisplayFormParameters(WorkflowContext workflowContext) : base(workflowContext)
            {
                SetShouldRefresh(true);
            }

            public FormBaseAbstract Form
            {
                get { return fForm; }
                set { fForm = value; }
            }

            public FlowFormAbstract Menu
            {
                get { return fMenu; }
            }

            internal void SetMenu(FlowFormAbstract value)
            {
                fMenu = value;
            }

            public bool AccountSwapped
            {
                get { return fAccountSwapped; }
            }

            internal void SetAccountSwapped(bool value)
            {
                fAccountSwapped = value;
            }
        }

        /// <summary>
        /// Per-form state kept on the screen. A new context starts with FirstLoad and FirstDisplay
        /// true, and ExecuteLoad clears FirstLoad after the first successful load.
        /// </summary>
        public class FormContextClass
        {
            private bool fKeepBarCode;
            private string fExplicitPreviousForm;
            private string fPreviousForm;
            private bool fFirstLoad;
            private bool fFirstDisplay;
            private object fData;

            public FormContextClass()
            {
                FirstLoad = true;
                FirstDisplay = true;
            }

            /// <summary>
            /// Copies all fields. The copy holds the same data source reference as the original, so
            /// changes to that object show in both.
            /// </summary>
            internal FormContextClass Clone()
            {
                FormContextClass copy = new FormContextClass();

                copy.KeepBarcode = KeepBarcode;
                copy.PreviousForm = PreviousForm;
                copy.ExplicitPreviousForm = ExplicitPreviousForm;
                copy.FirstLoad = FirstLoad;
                copy.FirstDisplay = FirstDisplay;
                copy.DataSourceObject = DataSourceObject;

                return copy;
            }

            public bool KeepBarcode
            {
                get { return fKeepBarCode; }
                set { fKeepBarCode = value; }
            }

            public string ExplicitPreviousForm
            {
                get { return fExplicitPreviousForm; }
                set { fExplicitPreviousForm = value; }
            }

            public string PreviousForm
            {
                get { return fPreviousForm; }
                set { fPreviousForm = value; }
            }

            public bool FirstLoad
            {
                get { return fFirstLoad; }
                set { fFirstLoad = value; }
            }

            public bool FirstDisplay
            {
                get { return fFirstDisplay; }
                set { fFirstDisplay = value; }
            }

            /// <summary>
            /// ExplicitPreviousForm wins whenever it is non-null, even if empty. Example: explicit
            /// "" with previous "Home" gives "".
            /// </summary>
            [XmlIgnore, JsonIgnore]
            internal string ResolvedPreviousForm
            {
                get
                {
                    string result = ExplicitPreviousForm;

                    if(result != null)
                        return result;

                    return PreviousForm;
                }
            }

            /// <summary>
            /// Ignored by the XML and JSON serializers; DataSourceWrapper carries the data source
            /// instead.
            /// </summary>
            [XmlIgnore, JsonIgnore]
            internal object DataSourceObject
            {
                get { return fData; }
                set { fData = value; }
            }

            /// <summary>
            /// Wraps the object on read. A null wrapper on write is ignored, so the current data
            /// source is kept.
            /// </summary>
            public SerializationWrapper DataSourceWrapper
            {
                get { return SerializationWrapper.Create(DataSourceObject, false); }
                set { if(value != null) DataSourceObject = value.GetObject(); }
            }
        }

        /// <summary>
        /// Result of a scan. The two flags are set only by the constructor, where isInvalid becomes
        /// ErrorDuringScanProcessing.
        /// </summary>
        public sealed class ScanHandlingResponse : WorkflowStateChangeResult
        {
            private bool fShouldCloseMultiScanPopup;
            private bool fErrorDuringScanProcessing;

            internal ScanHandlingResponse(WorkflowContext workflowContext, bool shouldCloseMultiScanPopup, bool isInvalid) : base(workflowContext)
            {
                SetShouldCloseMultiScanPopup(shouldCloseMultiScanPopup);
                SetErrorDuringScanProcessing(isInvalid);
            }

            public bool ShouldCloseMultiScanPopup
            {
                get { return fShouldCloseMultiScanPopup; }
            }

            private void SetShouldCloseMultiScanPopup(bool value)
            {
                fShouldCloseMultiScanPopup = value;
            }

            public bool ErrorDuringScanProcessing
            {
                get { return fErrorDuringScanProcessing; }
            }

            private void SetErrorDuringScanProcessing(bool value)
            {
                fErrorDuringScanProcessing = value;
            }
        }

        #endregion Internal Classes
    }
}
