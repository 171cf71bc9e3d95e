using System.Collections.Generic;

namespace TorreRix.Engine
{
    /// <summary>
    /// What a workflow call changed on the screen, gathered while it runs and handed to the
    /// platform in its WorkflowStateChangeResult: the controls updated or added, the control to
    /// focus, whether the form changed, the error to show, and the refresh flags.
    /// </summary>
    internal sealed class FilterState
    {
        private readonly List<string> parentsIds = new List<string>();
        private readonly List<string> controlsToDisplayWithParents = new List<string>();
        private bool reinitialize;
        private bool firstUpdateOccured;
        private bool disableFormAutoRefresh;

        internal FilterState()
        {
            UpdatedControlIds = new List<string>();
            AppendedControlIds = new List<string>();
        }

        internal List<string> UpdatedControlIds { get; private set; }

        internal List<string> AppendedControlIds { get; private set; }

        internal bool FormChanged { get; private set; }

        internal bool FormClosingCancelled { get; set; }

        internal string UserFriendlyErrorMessage { get; private set; }

        internal string FocusedControlId { get; private set; }

        internal List<string> GetUpdatedControls() => UpdatedControlIds;

        internal List<string> GetControlsToDisplay() => AppendedControlIds;

        internal List<string> GetControlsToDisplayWithParents() => controlsToDisplayWithParents;

        internal List<string> GetParentsIds() => parentsIds;

        /// <summary>
        /// The first focusable control of the run gets the focus.
        /// </summary>
        internal void AddFocusableControlId(string controlId)
        {
            if (FocusedControlId == null)
                FocusedControlId = controlId;
        }

        /// <summary>
        /// Marks the form as changed (to be drawn again), or not.
        /// </summary>
        internal void SetFormChanged(bool formChanged) => FormChanged = formChanged;

        internal void ShowErrorMessage(string message) => UserFriendlyErrorMessage = message;

        internal void DisplayError(string message) => UserFriendlyErrorMessage = message;

        internal void SetReinitialize(bool value) => reinitialize = value;

        internal void FirstUpdateOccured(bool value) => firstUpdateOccured = value;

        internal void SetDisableFormAutoRefresh(bool value) => disableFormAutoRefresh = value;

        internal void PermitFormAutoRefresh(bool disable) => disableFormAutoRefresh = disable;

        internal bool IsFormAutoRefreshDisabled() => disableFormAutoRefresh;

        /// <summary>
        /// A scan that ended with an error message.
        /// </summary>
        internal bool HasScanError() => UserFriendlyErrorMessage != null;

        /// <summary>
        /// The run moved to another form.
        /// </summary>
        internal bool HasNavigated() => FormChanged;

        /// <summary>
        /// The run asked for the screen to start over, which closes a multi-scan popup.
        /// </summary>
        internal bool ShouldCloseMultiScanPopup() => reinitialize;
    }
}
