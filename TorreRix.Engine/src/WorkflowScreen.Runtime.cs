using System.Collections.Concurrent;
using System.Collections.Generic;
using TorreRix.Engine.Controllers;

namespace TorreRix.Engine
{
    public partial class WorkflowScreen
    {
        private readonly ConcurrentDictionary<Frame, long> _entityCorrelationIds = new ConcurrentDictionary<Frame, long>();
        private readonly List<IDataSourceSettings> _foreachPagers = new List<IDataSourceSettings>();

        private int _saveStateDepth;

        /// <summary>
        /// True while a saved state is restored on the screen (SaveState action).
        /// </summary>
        internal bool IsInSaveState => System.Threading.Volatile.Read(ref _saveStateDepth) > 0;

        internal void EnterSaveStateFlag() => System.Threading.Interlocked.Increment(ref _saveStateDepth);

        internal void ExitSaveStateFlag() => System.Threading.Interlocked.Decrement(ref _saveStateDepth);

        /// <summary>
        /// The screen's main menu, told when the workflow is replaced.
        /// </summary>
        internal MainMenuController MainMenuController { get; } = new MainMenuController();

        /// <summary>
        /// The function the screen runs (set when a function is run by name).
        /// </summary>
        internal string ProcessName { get; set; }

        /// <summary>
        /// The action the screen runs.
        /// </summary>
        internal string ActionName { get; set; }

        /// <summary>
        /// The interval at which the client refreshes the screen, or null for none.
        /// </summary>
        internal int? GetClientSideTimerInterval(WorkflowContext context)
        {
            var milliseconds = GetRefreshIntervalMs(context);
            return milliseconds > 0 ? milliseconds : (int?)null;
        }

        /// <summary>
        /// Keeps what changed (texts, translations, controls) for the screen's next update.
        /// </summary>
        internal void UpdateUiAndTranslations(WorkflowStateChangeResult stateChange) => MergeStateChange(stateChange);

        /// <summary>
        /// Checks that the background workers a saved state names are on the screen (they are
        /// started again afterwards, see State.LoadMoreBackgroundWorkers).
        /// </summary>
        internal IWorkflowResponse ApplyBackgroundWorkerStates(List<string> workerNames)
        {
            if (workerNames == null)
                return new WorkflowResponse(true);
            foreach (var name in workerNames)
            {
                var worker = GetBackgroundWorkers().Find(w => w.Name == name);
                if (worker == null)
                    return new WorkflowResponse(false) { UserFriendlyErrorMessage = string.Format(System.Globalization.CultureInfo.InvariantCulture, Messages.BG_WORKER_NOT_FOUND, name) };
            }

            return new WorkflowResponse(true);
        }

        /// <summary>
        /// Keeps what a background run changed, for the screen's next update (see MergeStateChange).
        /// </summary>
        internal void ReloadFormAsync(WorkflowStateChangeResult stateChange) => MergeStateChange(stateChange);

        /// <summary>
        /// The frame a new context of the screen works on (see BuildFrame).
        /// </summary>
        internal Frame GetFrame(WorkflowContext context) => BuildFrame(context);

        private sealed partial class FrameRequest
        {
            /// <summary>
            /// The screen's current frame, the last of its frames; a screen with none gets a first
            /// one.
            /// </summary>
            internal Frame GetOrCreateFrame()
            {
                var frames = Screen.WorkflowContexts.Frames;
                if (frames == null)
                    Screen.WorkflowContexts.Frames = frames = new List<Frame>();
                if (frames.Count == 0)
                    frames.Add(new Frame());
                return frames[frames.Count - 1];
            }
        }

        /// <summary>
        /// The contexts of the screen's forms (see SerializableWorkflowContexts).
        /// </summary>
        internal SerializableWorkflowContexts FormContexts => WorkflowContexts;

        /// <summary>
        /// Scans are not taken while the screen is busy running a user action.
        /// </summary>
        internal bool IsOfflineScan() => IsBusy();

        /// <summary>
        /// A dialog holds the screen: user actions wait until it is closed.
        /// </summary>
        internal void Block() => MarkBusy();

        internal void Unblock() => MarkIdle();

        /// <summary>
        /// True while a value is entered by the device (a scan) rather than typed.
        /// </summary>
        internal bool IsAutoEntry { get; set; }

        /// <summary>
        /// True while the form's controls are filled from their data.
        /// </summary>
        internal bool IsFillingData { get; set; }

        /// <summary>
        /// The title of the form shown.
        /// </summary>
        internal string FormCaption => Form == null ? null : Form.GetFormTitle();

        internal List<BackgroundWorker> BackgroundWorkers() => GetBackgroundWorkers();

        /// <summary>
        /// The suspended process of the form shown (modal first), or null.
        /// </summary>
        internal FlowControlState GetCurrentFormInstruction() => GetModalWorker() ?? GetRegularWorker();

        /// <summary>
        /// The suspended process a cancelled transaction goes back to, or null.
        /// </summary>
        internal FlowControlState GetTransactionCancelledInstruction() => GetDefaultWorker();

        /// <summary>
        /// The correlation id each frame's entities were committed under.
        /// </summary>
        internal ConcurrentDictionary<Frame, long> EntityCorrelationIds => _entityCorrelationIds;

        /// <summary>
        /// The paged Foreach loops of the screen.
        /// </summary>
        internal List<IDataSourceSettings> ZForeachPagers => _foreachPagers;
    }
}

namespace TorreRix.Engine.Controllers
{
    public partial class WorkflowScreenController
    {
        internal string CurrentScreenCode => CurrentScreenId;

        /// <summary>
        /// A new screen for screenId with the default screen's compiled workflow (definitions,
        /// view model extensions, background workers) and its regular form; it is kept under
        /// screenId.
        /// </summary>
        internal WorkflowScreen CloneScreen(WorkflowScreen source, string screenId)
        {
            var screen = new WorkflowScreen(screenId);
            screen.SetDefinitions(source.GetDefinitions());
            screen.SetViewModelExtensions(source.GetViewModelExtensions());
            screen.SetBackgroundWorkers(new List<BackgroundWorker>(source.GetBackgroundWorkers()));
            screen.RegularFormName = source.RegularFormName;
            return _screens.GetOrAdd(screenId, screen);
        }

        internal string Current => CurrentScreenId;

        /// <summary>
        /// Every screen leaves its forms (the application closes).
        /// </summary>
        internal void HideForms()
        {
            ForEachScreen((screenId, screen) =>
            {
                screen.ModalFormName = null;
                screen.ModalForm = null;
                screen.RegularForm = null;
            });
        }
    }
}
