/*
 * Holds the state of one screen in a running workflow: its identifier, the regular and modal forms
 * with their names, pending control-state workers, live controls, background workers, compiled
 * definitions and the temporary and pending file lists. The modal side takes precedence
 * throughout: Form, the active worker and the user-action lock resolve to the modal variant when
 * one is set and fall back to the regular one. State changes produced while handling a request are
 * gathered under a private lock by MergeStateChange and handed out once by TakeStateChange, which
 * also empties the accumulator. GetRefreshIntervalMs combines active interval workers with the
 * engine's refresh option to tell how often the screen should be polled.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Xml.Serialization;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Attributes.SessionPreservation;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Interfaces;
using TorreRix.Engine.Controls;
using TorreRix.Engine.Forms;
using TorreRix.Engine.WorkflowDefinition;
using Newtonsoft.Json;

namespace TorreRix.Engine
{
    /// <summary>
    /// Screen context in process.
    /// </summary>
    [SessionObject]
    public partial class WorkflowScreen
    {
        public const string DefaultScreenId = null;

        private string _id;

        internal WorkflowScreen(string id)
        {
            if (id == null)
            {
                // A null id is rejected here, although the Id setter itself stores any value it is
                // given.
                throw new ArgumentNullException(StreamStateHolder.GetString(-2038064004));
            }
            Id = id;
            Controls = new ConcurrentDictionary<string, FlowControl>();
            Handlers = new List<IDataSourceSettings>();
            Tracker = new RouteCollections();
            LastUserActionUtc = DateTime.UtcNow;
            Orientation = DeviceOrientationEnum.Portrait;
            // Every collection starts empty rather than null, so callers can use them at once;
            // GetRefreshIntervalMs, for instance, enumerates the worker list without a null check.
            SetBackgroundWorkers(new List<BackgroundWorker>());
            SetDefinitions(new FlowDictionary<string, INamed>());
            SetViewModelExtensions(new FlowDictionary<string, ViewModelExtension>());
            // Both file lists are thread-safe unless
            // WorkflowConfiguration.DisableContainersThreadSafety is set, and the flag is read
            // only here, when the screen is constructed.
            SetPendingFiles(new FlowList<string> { IsThreadSafe = !WorkflowConfiguration.DisableContainersThreadSafety });
            SetTemporaryFiles(new FlowList<string> { IsThreadSafe = !WorkflowConfiguration.DisableContainersThreadSafety });
        }

        /// <summary>
        /// Unique string that identify the current screen in workflow.
        /// <see cref="DefaultScreenId"/> for the default screen.
        /// </summary>
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// List of controls that are current alive on this screen.
        /// </summary>
        [SessionIgnore]
        internal ConcurrentDictionary<string, FlowControl> Controls
        {
            get { return _controls; }
            set { _controls = value; }
        }

        private ConcurrentDictionary<string, FlowControl> _controls;

        [SessionIgnore]
        internal RouteCollections Tracker
        {
            get { return _tracker; }
            private set { _tracker = value; }
        }

        private RouteCollections _tracker;

        private DeviceOrientationEnum _orientation;

        /// <summary>
        /// Take the current display orientation.
        /// </summary>
        public DeviceOrientationEnum Orientation
        {
            get { return _orientation; }
            internal set { _orientation = value; }
        }

        private IScreenContext _screenContext;

        /// <summary>
        /// Variable that contains user provided information for the current screen.
        /// </summary>
        public IScreenContext ScreenContext
        {
            get { return _screenContext; }
            set { _screenContext = value; }
        }

        private DateTime _lastUserActionDateTimeUtc;

        /// <summary>
        /// Last date a user action has been marked on the current screen.
        /// </summary>
        internal DateTime LastUserActionUtc
        {
            get { return _lastUserActionDateTimeUtc; }
            private set { _lastUserActionDateTimeUtc = value; }
        }

        private string _stateKey;

        internal string StateKey
        {
            get { return _stateKey; }
            set { _stateKey = value; }
        }

        private string _stateToken;

        internal string StateToken
        {
            get { return _stateToken; }
            set { _stateToken = value; }
        }

        private string _regularFormName;

        /// <summary>
        /// Text Id for the current screen regular form.
        /// </summary>
        public string RegularFormName
        {
            get => _regularFormName;
            internal set => _regularFormName = value;
        }

        private string _modalFormName;

        /// <summary>
        /// Text Id for the current screen modal form (can be null if no <see cref="ModalForm"/> currently exist).
        /// </summary>
        public string ModalFormName
        {
            get => _modalFormName;
            internal set
            {
                _modalFormName = value;
            }
        }

        /// <summary>
        /// Modal <see cref="FormBaseAbstract"/>, null if no modal form instantly exist.
        /// </summary>
        [SessionIgnore]
        public FormBaseAbstract ModalForm
        {
            get => _modalForm;
            internal set
            {
                _modalForm = value;
            }
        }

        private FormBaseAbstract _modalForm;
        private FormBaseAbstract _regularForm;

        /// <summary>
        /// Modal or Regular form Ids, <see cref="ModalFormName"/> is retrieved by default if not null.
        /// </summary>
        [SessionIgnore]
        [DebuggerHidden]
        public string FormName => ModalFormName ?? RegularFormName;

        /// <summary>
        /// Regular form <see cref="FormBaseAbstract"/>, use <see cref="FormName"/> or <see cref="Form"/> to check if no <see cref="ModalForm"/> override default value.
        /// </summary>
        [SessionIgnore]
        public FormBaseAbstract RegularForm
        {
            get => _regularForm;
            internal set
            {
                _regularForm = value;
            }
        }

        private bool _isDefault;

        /// <summary>
        /// Is the current screen is the default (or entry screen).
        /// </summary>
        public bool IsDefault
        {
            get { return _isDefault; }
            internal set { _isDefault = value; }
        }

        /// <summary>
        /// Is the current form set as modal.
        /// </summary>
        [SessionIgnore]
        [DebuggerHidden]
        internal bool IsModalOpen => Form != null && Form.Modal;


        /// <summary>
        /// A non-null ModalForm hides RegularForm; IsModalOpen then also requires the form's own
        /// Modal flag, while FormName applies the same precedence to the names instead of the form
        /// objects.
        /// </summary>
        [SessionIgnore]
        [DebuggerHidden]
        public FormBaseAbstract Form => ModalForm ?? RegularForm;


        /// <summary>
        /// Check if a control state is pending for the form currently displayed.
        /// </summary>
        public bool IsUserProcessSuspended => ((ModalForm != null) ? GetModalWorker() : (GetRegularWorker() ?? GetDefaultWorker())) != null;

        /// <summary>
        /// With a modal form present, the modal worker is returned even when it is null, so the
        /// regular and default workers are ignored; otherwise the regular worker wins and the
        /// default worker is the fallback. IsUserProcessSuspended makes the same choice and only
        /// tests it for null.
        /// </summary>
        internal FlowControlState GetActiveWorker()
        {
            if (ModalForm != null)
            {
                return GetModalWorker();
            }
            else
            {
                if (GetRegularWorker() == null)
                {
                    return GetDefaultWorker();
                }
                else
                {
                    return GetRegularWorker();
                }
            }
        }

        internal FlowControlState GetModalWorker() => _modalWorker;

        internal void SetModalWorker(FlowControlState value)
        {
            _modalWorker = value;
        }

        internal FlowControlState GetRegularWorker() => _regularWorker;

        internal void SetRegularWorker(FlowControlState value)
        {
            _regularWorker = value;
        }

        internal FlowControlState GetDefaultWorker() => _defaultWorker;

        internal void SetDefaultWorker(FlowControlState value)
        {
            _defaultWorker = value;
        }

        /// <summary>
        /// ResetScreen relies on this so that no stale control state keeps IsUserProcessSuspended
        /// true once the forms have been cleared.
        /// </summary>
        internal void ClearWorkers()
        {
            SetRegularWorker(null);
            SetDefaultWorker(null);
            SetModalWorker(null);
        }

        /// <summary>
        /// Lock used for executing a user action, one for the regular form and one for the modal form.
        /// </summary>
        [DebuggerHidden]
        [SessionIgnore]
        internal SynchronizedCounter ActiveRunner
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            get
            {
                // The choice rests on ModalFormName rather than ModalForm, so a modal name set
                // before its form object exists already routes calls to the modal counter. A
                // counter whose field is null is recreated here on first use.
                if (ModalFormName.IsNullOrWhiteSpace())
                {
                    return _mainWorkflowSafeUserActionLock ?? (_mainWorkflowSafeUserActionLock = new SynchronizedCounter());
                }
                else
                {
                    return _modalWorkflowSafeUserActionLock ?? (_modalWorkflowSafeUserActionLock = new SynchronizedCounter());
                }
            }
        }

        [SessionIgnore]
        internal bool ShouldRefresh
        {
            get => _shouldRefresh;
            set => _shouldRefresh = value;
        }

        /// <summary>
        /// _isBusy is an int so that Interlocked.Exchange can write it; 1 means busy and 0 means
        /// idle.
        /// </summary>
        internal bool IsBusy() { return _isBusy == 1; }
        internal void MarkBusy()
        {
            Interlocked.Exchange(ref _isBusy, 1);
        }
        internal void MarkIdle()
        {
            Interlocked.Exchange(ref _isBusy, 0);
            // The flag is cleared before the deferred actions run, so IsBusy already reports false
            // while they execute.
            RunDeferredActions();
        }

        internal Frame BuildFrame(WorkflowContext context)
        {
            // The screen and context are packed into a FrameRequest so its GetOrCreateFrame can be
            // handed to MiscTools.RetryHelper as a single delegate.
            FrameRequest request = new FrameRequest();
            request.Screen = this;
            request.Context = context;
            return MiscTools.RetryHelper<Frame>(request.GetOrCreateFrame);
        }

        internal SerializableWorkflowContexts WorkflowContexts
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            get
            {
                // Created on first read, and the setter swaps null for a new instance, so this
                // property never returns null.
                return _serializableWorkflowContexts ?? (_serializableWorkflowContexts = new SerializableWorkflowContexts());
            }
            set { _serializableWorkflowContexts = value ?? new SerializableWorkflowContexts(); }
        }

        [XmlIgnore]
        [SessionIgnore]
        [JsonIgnore]
        internal bool HasMultipleFrames => CollectionExtensions.SafeListCount(WorkflowContexts.Frames) > 1;

        [SessionIgnore]
        internal ObjectGraphCache DataStore
        {
            get
            {
                return _dataStore ?? (_dataStore = new ObjectGraphCache());
            }
        }

        internal void MergeStateChange(WorkflowStateChangeResult newResult)
        {
            // Every read and write of _workflowChangeResult in MergeStateChange and
            // TakeStateChange takes this lock, so merges from concurrent work cannot interleave
            // with a take.
            lock (WorkflowChangeResultLock)
            {
                // The first result after a take is kept as the same object, not copied, and later
                // merges modify that object.
                if (_workflowChangeResult == null)
                {
                    _workflowChangeResult = newResult;
                    return;
                }
                // Error message and focused control only overwrite the stored values when the new
                // ones are non-blank, so a later result without them keeps the earlier ones.
                if (!newResult.UserFriendlyErrorMessage.IsNullOrWhiteSpace())
                {
                    _workflowChangeResult.UserFriendlyErrorMessage = newResult.UserFriendlyErrorMessage;
                }
                if (!newResult.FocusedControlId.IsNullOrWhiteSpace())
                {
                    _workflowChangeResult.FocusedControlId = newResult.FocusedControlId;
                }
                // The timer interval is overwritten unconditionally, so the most recent merge
                // decides it, even when its value is zero.
                _workflowChangeResult.ClientSideTimerIntervalMs = newResult.ClientSideTimerIntervalMs;
                // Once the form is marked as changed, control id lists are no longer merged and
                // stay as they were when the flag was set.
                if (_workflowChangeResult.FormChanged)
                {
                    return;
                }
                // A new result that changes the form sets the flag and skips its own control ids,
                // so from then on only the form change is reported.
                if (newResult.FormChanged)
                {
                    _workflowChangeResult.FormChanged = true;
                    return;
                }
                // Otherwise the lists are concatenated and then reconciled; for example, stored
                // updates [a] merged with new updates [b] give [a, b] before ReconcileControlIds
                // runs.
                _workflowChangeResult.UpdatedControlIds.AddRange(newResult.UpdatedControlIds);
                _workflowChangeResult.AppendedControlIds.AddRange(newResult.AppendedControlIds);
                _workflowChangeResult.ReconcileControlIds();
            }
        }

        /// <summary>
        /// Returns null when nothing was merged since the last take; clearing the field means the
        /// next MergeStateChange starts a fresh result.
        /// </summary>
        internal WorkflowStateChangeResult TakeStateChange()
        {
            lock (WorkflowChangeResultLock)
            {
                WorkflowStateChangeResult temporary = _workflowChangeResult;
                _workflowChangeResult = null;
                return temporary;
            }
        }

        internal bool IsEngineRequestAllowed(WorkflowContext context)
        {
            return context.Engine.GetLocalizationService().IsRequestAllowed(context);
        }

        /// <summary>
        /// True either when the engine's localization service allows the request or when a merged
        /// state change is still waiting for TakeStateChange.
        /// </summary>
        internal bool RequiresRefresh(WorkflowContext context)
        {
            if (IsEngineRequestAllowed(context))
            {
                return true;
            }
            return _workflowChangeResult != null;
        }

        /// <summary>
        /// Only interval workers that are not idle count. Example: active workers at 5 s and 10 s
        /// with refresh required and an option of 2000 ms give Math.Min(2000, 5000) = 2000. With no
        /// such worker the result is the option value when a refresh is required, otherwise 0.
        /// </summary>
        internal int GetRefreshIntervalMs(WorkflowContext context)
        {
            uint minUInt32 = uint.MaxValue;
            foreach (BackgroundWorker thread in GetBackgroundWorkers())
            {
                if (thread.ScheduleType != PlanificationEnum.IntervalRegulier)
                {
                    continue;
                }
                // A worker whose interval equals uint.MaxValue can never pass this test, so it
                // counts the same as having no active worker.
                if (!thread.IsIdle && thread.IntervalSeconds < minUInt32)
                {
                    minUInt32 = thread.IntervalSeconds;
                }
            }
            // uint.MaxValue still being the minimum means no non-idle interval worker was found.
            if (minUInt32 == uint.MaxValue)
            {
                if (RequiresRefresh(context))
                {
                    return (int)context.Engine.Options.HardwareAndSystem.PendingDownloadFormRefreshIntervalMs;
                }
                return 0;
            }
            // Casting -1 to uint gives uint.MaxValue, so when no refresh is required Math.Min
            // keeps the shortest worker interval. Example: active workers at 5 s and 10 s give 5,
            // which SecondToMs turns into milliseconds before the comparison.
            return (int)Math.Min((uint)(RequiresRefresh(context)
                    ? (int)context.Engine.Options.HardwareAndSystem.PendingDownloadFormRefreshIntervalMs
                    : -1),
                (uint)(decimal)Tools.MathAndUnitTools.SecondToMs(minUInt32));
        }

        internal List<BackgroundWorker> GetBackgroundWorkers() => _backgroundWorkers;

        internal void SetBackgroundWorkers(List<BackgroundWorker> value)
        {
            _backgroundWorkers = value;
        }

        /// <summary>
        /// True once the definitions dictionary holds at least one entry.
        /// </summary>
        [DebuggerHidden]
        public bool IsWorkflowCompiled => !CollectionExtensions.IsCollectionNullOrEmpty<KeyValuePair<string, INamed>>(GetDefinitions());

        /// <summary>
        /// Names that start with one fixed marker or contain either of two others are never
        /// reported as unregistered; any other name counts as unregistered when it is not a key in
        /// the definitions.
        /// </summary>
        internal bool IsUnregisteredName(string formName)
        {
            string localFormName = formName;
            if (!localFormName.SafeStartsWith(StreamStateHolder.GetString(-2037962279)) && !localFormName.SafeContains(StreamStateHolder.GetString(-2037977565)) && !localFormName.SafeContains(StreamStateHolder.GetString(-2038026996)))
            {
                return !GetDefinitions().SafeContainsKey(formName);
            }
            else
            {
                return false;
            }
        }

        internal FlowDictionary<string, INamed> GetDefinitions() => _definitions;

        internal void SetDefinitions(FlowDictionary<string, INamed> value)
        {
            _definitions = value;
        }

        internal FlowDictionary<string, ViewModelExtension> GetViewModelExtensions() => _viewModelExtensions;

        internal void SetViewModelExtensions(FlowDictionary<string, ViewModelExtension> value)
        {
            _viewModelExtensions = value;
        }

        [SessionIgnore]
        internal List<IDataSourceSettings> Handlers
        {
            get { return _handlers; }
            set { _handlers = value; }
        }

        internal FlowList<string> GetTemporaryFiles() => _temporaryFlowFile;

        internal void SetTemporaryFiles(FlowList<string> value)
        {
            _temporaryFlowFile = value;
        }

        internal FlowList<string> GetPendingFiles() => _pendingFlowFile;

        internal void SetPendingFiles(FlowList<string> value)
        {
            _pendingFlowFile = value;
        }

        /// <summary>
        /// Register a temporary file path for the current screen.
        /// </summary>
        /// <param name="path"></param>
        public void AddTemporaryFile(string path)
        {
            // Blank paths are ignored; a non-blank path is added through SafeAddIfDoesntExists.
            if (!path.IsNullOrWhiteSpaceExtended())
            {
                GetTemporaryFiles().SafeAddIfDoesntExists(path);
            }
        }

        internal void ClearSessionState()
        {
            // The cache is cleared first, and then the temporary file paths move to the pending
            // list, so they survive the reset of session state.
            DataStore.Clear();
            MergeTemporaryFiles();
        }

        internal void MergeTemporaryFiles()
        {
            // Paths are copied to the pending list before the temporary list is cleared; swapping
            // the two steps would drop them. The clear goes through a cast to List<string>, which
            // FlowList must therefore derive from.
            GetPendingFiles().SafeAddRange(GetTemporaryFiles());
            ((List<string>)GetTemporaryFiles()).Clear();
        }

        internal void ResetScreen()
        {
            // The screen returns to the standard authentication form, with no modal form and no
            // pending workers, and Tracker is cleared only when it is set.
            RegularFormName = WorkflowEngine.StandardAuthentification;
            RegularForm = null;
            ModalFormName = null;
            ModalForm = null;
            ClearWorkers();
            Tracker?.Clear();
        }

        /// <summary>
        /// Mark the last activity date of the current screen.
        /// </summary>
        public void UpdateLastUserActionDateTime()
        {
            LastUserActionUtc = DateTime.UtcNow;
        }

        /// <summary>
        /// Execute code in action through the user action lock of the screen.
        ///See also <seealso cref="ActiveRunner"/> and <seealso cref="UserSafeCall"/>.
        /// </summary>
        /// <param name="action"></param>
        public bool UserSafeTryCall(Action action)
        {
            // ActiveRunner is read at call time, so the counter used depends on whether
            // ModalFormName is set at that moment; the return value is whatever the counter's
            // TryCall reports.
            return ActiveRunner.TryCall(action);
        }


        /// <summary>
        /// Execute code in action through the user action lock of the screen.
        ///See also <seealso cref="ActiveRunner"/> and <seealso cref="UserSafeTryCall"/>.
        /// </summary>
        /// <param name="action"></param>
        public void UserSafeCall(Action action)
        {
            // Same lock selection as UserSafeTryCall, but through the counter's Call, which
            // returns no result.
            ActiveRunner.Call(action);
        }

        /// <summary>
        /// Created eagerly here; ActiveRunner also recreates either counter when its field is null.
        /// </summary>
        private SynchronizedCounter _mainWorkflowSafeUserActionLock = new SynchronizedCounter();

        private SynchronizedCounter _modalWorkflowSafeUserActionLock = new SynchronizedCounter();

        private bool _shouldRefresh;

        private int _isBusy;

        private SerializableWorkflowContexts _serializableWorkflowContexts = new SerializableWorkflowContexts();

        private ObjectGraphCache _dataStore = new ObjectGraphCache();

        private FlowControlState _modalWorker;

        private FlowControlState _regularWorker;

        private FlowControlState _defaultWorker;

        /// <summary>
        /// The accumulated state change since the last TakeStateChange, or null when nothing is
        /// pending.
        /// </summary>
        private WorkflowStateChangeResult _workflowChangeResult;

        /// <summary>
        /// Guards _workflowChangeResult in MergeStateChange and TakeStateChange.
        /// </summary>
        private readonly object WorkflowChangeResultLock = new object();

        private List<BackgroundWorker> _backgroundWorkers;
        private FlowDictionary<string, INamed> _definitions;
        private FlowDictionary<string, ViewModelExtension> _viewModelExtensions;
        private List<IDataSourceSettings> _handlers;
        private FlowList<string> _temporaryFlowFile;
        private FlowList<string> _pendingFlowFile;

        private sealed partial class FrameRequest
        {
            /// <summary>
            /// Screen and Context are set by BuildFrame before GetOrCreateFrame is invoked through
            /// the retry helper.
            /// </summary>
            public WorkflowScreen Screen;
            public WorkflowContext Context;
        }
    }
}
