using TorreRix.Engine.ViewModels;
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Actions;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Interfaces.Controls;
using TorreRix.Engine.Tools;
using Newtonsoft.Json;
using System.Collections;

namespace TorreRix.Engine.Controls {
    public abstract class BottomToolBarAbstract : FlowControl, IToolBarHost, IToolBarButtons, IMessageNotifier, IResetableControl, IInlineControl {
        #region Properties
        private string _actionOk;

        [XmlAttribute]
        public string ActionOK {
            get { return _actionOk; }
            set {
                {
                    _actionOk = value;
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether the XmlSerializer should
        /// include the <see cref="ActionOK" /> property when
        /// serializing the object to XML.
        /// </summary>
        /// <returns>
        /// <c>true</c> if the XmlSerializer should include the
        /// <see cref="ActionOK" /> property when serializing the
        /// object to XML; otherwise, <c>false</c>.
        /// </returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeActionOK() {
            // Empty action names are left out of the XML, so an unset action and an empty one read
            // back the same.
            return !string.IsNullOrEmpty(ActionOK);
        }

        /// <summary>
        /// Define the Action to be called in the workflow for "Cancel"
        /// </summary>
        private string _actionCancel;

        /// <summary>
        /// Gets or sets the action to be called in the workflow  for "Cancel".
        /// </summary>
        [XmlAttribute]
        public string ActionAnnuler {
            get { return _actionCancel; }
            set {
                {
                    _actionCancel = value;
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether the XmlSerializer should
        /// include the <see cref="ActionAnnuler" /> property when
        /// serializing the object to XML.
        /// </summary>
        /// <returns>
        /// <c>true</c> if the XmlSerializer should include the
        /// <see cref="ActionAnnuler" /> property when serializing
        /// the object to XML; otherwise, <c>false</c>.
        /// </returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeActionAnnuler() {
            return !string.IsNullOrEmpty(ActionAnnuler);
        }

        /// <summary>
        /// Define the Action to be called in the workflow for "Refresh"
        /// </summary>
        private string _actionRefresh;

        /// <summary>
        /// Gets or sets the action to be called in the workflow for "Refresh".
        /// </summary>
        [XmlAttribute]
        public string ActionRafraichir {
            get { return _actionRefresh; }
            set {
                {
                    _actionRefresh = value;
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether the XmlSerializer should
        /// include the <see cref="ActionRafraichir" /> property when
        /// serializing the object to XML.
        /// </summary>
        /// <returns>
        /// <c>true</c> if the XmlSerializer should include the
        /// <see cref="ActionRafraichir" /> property when serializing
        /// the object to XML; otherwise, <c>false</c>.
        /// </returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeActionRafraichir() {
            return !string.IsNullOrEmpty(ActionRafraichir);
        }

        /// <summary>
        /// Define the Action to be called in the workflow for "Home"
        /// </summary>
        private string _actionHome;

        /// <summary>
        /// Gets or sets the action to be called in the workflow for "Home".
        /// </summary>
        [XmlAttribute]
        public string ActionMenuPrincipal {
            get { return _actionHome; }
            set {
                {
                    _actionHome = value;
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether the XmlSerializer should
        /// include the <see cref="ActionMenuPrincipal" /> property when
        /// serializing the object to XML.
        /// </summary>
        /// <returns>
        /// <c>true</c> if the XmlSerializer should include the
        /// <see cref="ActionMenuPrincipal" /> property when serializing
        /// the object to XML; otherwise, <c>false</c>.
        /// </returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeActionMenuPrincipal() {
            return !string.IsNullOrEmpty(ActionMenuPrincipal);
        }

        /// <summary>
        /// Defaults to false, which is also the DefaultValue, so the flag is omitted from
        /// serialized output unless it is set.
        /// </summary>
        private bool _activerRafraichirSiNouvelleMission = false;

        /// <summary>
        /// Set when a new mission arrives in ActiverRafraichirSiNouvelleMission mode, cleared on refresh click.
        /// </summary>
        private bool _newMissionPending;

        /// <summary>
        /// Active le Refresh si une nouvelle mission est disponible
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool ActiverRafraichirSiNouvelleMission {
            get { return _activerRafraichirSiNouvelleMission; }
            set {
                {
                    _activerRafraichirSiNouvelleMission = value;
                }
            }
        }

        #endregion //properties

        #region events

        /// <summary>
        /// Handles a control event
        /// </summary>
        /// <param name="controlEventType">Event's type</param>
        /// <param name="parameter">Event's related parameter</param>
        /// <param name="workflowContext">Workflow's context</param>
        internal override WorkflowStateChangeResult CallControlEvent(ControlEventTypeEnum controlEventType, Object parameter, WorkflowContext workflowContext) {
            // Each button event runs its handler against the caller's context and wraps that same
            // context in the result. Unknown event types go to the base control.
            switch (controlEventType) {
                case ControlEventTypeEnum.Cancel:
                    DoCancelClick(workflowContext);
                    return new WorkflowStateChangeResult(workflowContext);

                case ControlEventTypeEnum.Home:
                    DoHomeClick(workflowContext);
                    return new WorkflowStateChangeResult(workflowContext);

                case ControlEventTypeEnum.Ok:
                    DoOkClick(workflowContext);
                    return new WorkflowStateChangeResult(workflowContext);

                case ControlEventTypeEnum.Refresh:
                    DoRefreshClick(workflowContext);
                    return new WorkflowStateChangeResult(workflowContext);

                case ControlEventTypeEnum.DisplayGpsStatus:
                    DoGpsClick(workflowContext);
                    return new WorkflowStateChangeResult(workflowContext);

                default:
                    return base.CallControlEvent(controlEventType, parameter, workflowContext);
            }
        }

        /// <summary>
        /// The toolbar has no data of its own to load, so filling always succeeds.
        /// </summary>
        internal override IWorkflowResponse FillData(FillDataContext workflowContext) {
            return new WorkflowResponse { Succeeded = true };
        }

        /// <summary>
        /// The list form of filling is not supported for this control and always throws.
        /// </summary>
        internal override IWorkflowResponse FillData(FillDataContext workflowContext, IList viewModels) {
            throw new NotSupportedException();
        }

        public void GpsStatusChangedEvent(GpsStatusEnum state) {
            // GPS, mission and message events are dropped while the control is hidden.
            // UpdateButtonsState re-reads message count and GPS status on reset or refresh, so
            // nothing is lost.
            if (!this.ControlVisible) {
                return;
            }

            this.SetGpsState(state);
        }

        public void NewMissionsAvailableEvent(WorkflowContext workflowContext) {
            if (this.ActiverRafraichirSiNouvelleMission && !this.ActionRafraichir.IsNullOrWhiteSpace()) {
                _newMissionPending = true;
            }

            if (!this.ControlVisible) {
                return;
            }

            // A new mission lights refresh only in ActiverRafraichirSiNouvelleMission mode and
            // only when a refresh action is configured. Otherwise the event is ignored.
            if (this.ActiverRafraichirSiNouvelleMission && !this.ActionRafraichir.IsNullOrWhiteSpace()) {
                SetRefreshButtonState(true);
            }
        }

        public void NewMessagesAvailableEvent(WorkflowContext workflowContext) {
            if (!this.ControlVisible) {
                return;
            }

            SetNewMessagesState(CommunicationRegistry.GetNewMessages(workflowContext));
        }
        #endregion events

        #region code blocks

        /// <summary>
        /// Called when the GPS button is clicked.
        /// </summary>
        public WorkflowStateChangeResult DoGpsClick() {
            WorkflowContext workflowContext = CreateWorkflowContext();
            DoGpsClick(workflowContext);
            return new WorkflowStateChangeResult(workflowContext);
        }

        internal void DoGpsClick(WorkflowContext workflowContext) {
            // The GPS report dialog is shown only when the engine's geolocation dispatch option
            // TracerUtilisationDuGps is on. The beep is skipped too when it is off.
            if (!workflowContext.Engine.Options.DispatchGeoloc.TracerUtilisationDuGps) {
                return;
            }

            if (!workflowContext.Engine.Options.DesactiverBipSonoreAuClick) {
                WorkflowEngine.PlatformSpecific.PlayBeepSound(workflowContext);
            }

            // The report is requested for the workflow's local time with the flag set to true. Its
            // formatted text is shown as an info message bound to this control's DataSource.
            var mediaDialog = new GeoLocationEnvironmentReportViewModel(WorkflowEngine.CurrentDeviceContext.GeoLocationStatus.BuildEnvironmentReport(DateTimeTools.GetLocal(workflowContext), true, workflowContext));
            ShowDialog.ShowInfoMessage(workflowContext, mediaDialog.RapportFormate, DataSource);
        }

        /// <summary>
        /// Called when the refresh button is clicked.
        /// </summary>
        public WorkflowStateChangeResult DoRefreshClick() {
            WorkflowContext workflowContext = CreateWorkflowContext();
            DoRefreshClick(workflowContext);
            return new WorkflowStateChangeResult(workflowContext);
        }

        internal void DoRefreshClick(WorkflowContext workflowContext) {
             if (!ActionRafraichir.IsNullOrWhiteSpace()) {
                WorkflowStates.CallActionFromControl(ActionRafraichir, AutoWaitScreen, this, workflowContext, CreateActionParameters());
             } else {
                // With no refresh action configured, the beep and the response resolution are
                // queued on the screen's ConsoleSynchroniser rather than run inline, so the
                // current workflow response still gets resolved (with null).
                workflowContext.Screen.ConsoleSynchroniser.EnqueueRun(() => {
                     if (!workflowContext.Engine.Options.DesactiverBipSonoreAuClick) {
                        WorkflowEngine.PlatformSpecific.PlayBeepSound(workflowContext);
                     }
                    WorkflowStates.ResolveResponse(workflowContext, (object)null);
                });
             }

            // Once refresh is clicked, the new-mission highlight is cleared. This only applies in
            // the mode where new missions light the button.
            if (this.ActiverRafraichirSiNouvelleMission) {
                _newMissionPending = false;
                SetRefreshButtonState(false);
            }
        }

        /// <summary>
        /// Called when the home button is clicked.
        /// </summary>
        public WorkflowStateChangeResult DoHomeClick() {
            WorkflowContext workflowContext = CreateWorkflowContext();
            DoHomeClick(workflowContext);
            return new WorkflowStateChangeResult(workflowContext);
        }

        /// <summary>
        /// A blank action name makes the click a no-op. Unlike refresh, no response is resolved.
        /// </summary>
        internal void DoHomeClick(WorkflowContext workflowContext) {
            if (!ActionMenuPrincipal.IsNullOrWhiteSpace()) {
                WorkflowStates.CallActionFromControl(ActionMenuPrincipal, AutoWaitScreen, this, workflowContext, CreateActionParameters());
            }
        }

        /// <summary>
        /// Called when the Ok button is clicked.
        /// </summary>
        public WorkflowStateChangeResult DoOkClick() {
            WorkflowContext workflowContext = CreateWorkflowContext();
            DoOkClick(workflowContext);
            return new WorkflowStateChangeResult(workflowContext);
        }

        internal void DoOkClick(WorkflowContext workflowContext) {
            if (!ActionOK.IsNullOrWhiteSpace()) {
                WorkflowStates.CallActionFromControl(ActionOK, AutoWaitScreen, this, workflowContext, CreateActionParameters());
            }
        }

        /// <summary>
        /// Called when the Cancel button is clicked.
        /// </summary>
        public WorkflowStateChangeResult DoCancelClick() {
            WorkflowContext workflowContext = CreateWorkflowContext();
            DoCancelClick(workflowContext);
            return new WorkflowStateChangeResult(workflowContext);
        }

        internal void DoCancelClick(WorkflowContext workflowContext) {
            if (!ActionAnnuler.IsNullOrWhiteSpace()) {
                WorkflowStates.CallActionFromControl(ActionAnnuler, AutoWaitScreen, this, workflowContext, CreateActionParameters());
            }
        }

        /// <summary>
        /// Every workflow action from this toolbar gets a fresh BusyState carrying this control's
        /// DataSource.
        /// </summary>
        private WorkflowStates.BusyState CreateActionParameters() {
            var parameters = new WorkflowStates.BusyState(null);
            parameters.SetDataSource(DataSource);
            return parameters;
        }

        /// <summary>
        /// Builds a new three-element array on every read. It is used only as the match list for
        /// Any in UpdateButtonsState.
        /// </summary>
        private static string[] VariableMarkers {
            get {
                return new string[] { StreamStateHolder.GetString(-2037958056), StreamStateHolder.GetString(-2037940921), StreamStateHolder.GetString(-2037957502) };
            }
        }

        private void UpdateButtonsState(WorkflowContext workflowContext) {
            // Refresh starts disabled whenever ActiverRafraichirSiNouvelleMission is set, unless a
            // new mission from NewMissionsAvailableEvent is still pending. It also stays disabled while the
            // action name still contains one of the VariableMarkers.
            this.SetRefreshButtonState((!this.ActiverRafraichirSiNouvelleMission || _newMissionPending) && !this.ActionRafraichir.Any(VariableMarkers) );

            this.SetNewMessagesState(CommunicationRegistry.GetNewMessages(workflowContext));

            // Home, OK and cancel are enabled only when their action name is non-blank and
            // contains none of the VariableMarkers.
            this.SetHomeButtonState(!this.ActionMenuPrincipal.IsNullOrWhiteSpace() && !this.ActionMenuPrincipal.Any(VariableMarkers));
            this.SetOkButtonState(!this.ActionOK.IsNullOrWhiteSpace()
                                  && !this.ActionOK.Any(VariableMarkers));
            this.SetCancelButtonState(!this.ActionAnnuler.IsNullOrWhiteSpace()
                                      && !this.ActionAnnuler.Any(VariableMarkers));
            // GPS state is pushed only for geolocated engines. Otherwise the platform control
            // keeps whatever state it had.
            if (workflowContext.Engine.IsGeolocated) {
                SetGpsState(WorkflowManager.GetGpsController(workflowContext).GetGpsStatus());
            }
        }

        public IWorkflowResponse ResetControl(WorkflowContext workflowContext) {
            UpdateButtonsState(workflowContext);
            return new WorkflowResponse{Succeeded = true};
        }

        protected override IWorkflowResponse UpdateAndRefresh(UpdateAndRefreshParameters workflowContext) {
            UpdateButtonsState(workflowContext);
            return new WorkflowResponse { Succeeded = true };
        }

        protected void InitButtons() {
            WorkflowContext workflowContext = CreateWorkflowContext();
            // The toolbar registers itself in the screen's global variables before the first state
            // update.
            workflowContext.Screen.GlobalVariables.SetVariable(this);
            UpdateButtonsState(workflowContext);
        }

        [JsonIgnore]
        [XmlIgnore]
        protected int ComputedBackgroundColor {
            get {
                // Theme colours may contain tags, so they are resolved against DataSource first.
                // An unparsable value falls back to the theme default.
                var context = CreateWorkflowContext();
                return WorkflowEngine.ReplaceTagsInternal(context, context.Engine.Theme.BottomToolBarColor, DataSource).HtmlToArgb(context, WorkflowTheme.DefaultBackgroundColor);
            }
        }

        [XmlIgnore]
        [JsonIgnore]
        protected int ActiveIconColorArgb {
            get {
                var context = CreateWorkflowContext();
                return WorkflowEngine.ReplaceTagsInternal(context, context.Engine.Theme.BottomToolBarActiveIconColor, DataSource).HtmlToArgb(context, WorkflowTheme.DefaultNavbarIconColor);
            }
        }

        [JsonIgnore]
        [XmlIgnore]
        protected int InactiveIconColorArgb {
            get {
                var context = CreateWorkflowContext();
                return WorkflowEngine.ReplaceTagsInternal(context, context.Engine.Theme.BottomToolBarInactiveIconColor, DataSource).HtmlToArgb(context, WorkflowTheme.DefaultInactiveMediaColor);
            }
        }

        [XmlIgnore]
        [JsonIgnore]
        protected int GpsOffColorArgb {
            get {
                // GPS off shares the inactive media colour. The fixed and acquiring colours are
                // fixed ARGB integers that do not depend on the theme.
                return WorkflowTheme.DefaultInactiveMediaColor;
            }
        }

        [JsonIgnore]
        [XmlIgnore]
        protected int GpsFixedColorArgb {
            get {
                return -13315459;
            }
        }

        [JsonIgnore]
        [XmlIgnore]
        protected int GpsAcquiringColorArgb {
            get {
                return -91602;
            }
        }
        #endregion code blocks

        #region platform

        /// <summary>
        /// Platform subclasses apply these states to their native buttons. This class only decides
        /// the values.
        /// </summary>
        public abstract void SetRefreshButtonState(bool enabled);

        public abstract void SetHomeButtonState(bool enabled);

        public abstract void SetOkButtonState(bool enabled);

        public abstract void SetCancelButtonState(bool enabled);

        public abstract void SetGpsState(GpsStatusEnum state);

        public abstract void SetNewMessagesState(int newMessageCount);
        #endregion platform
    }
}
