/*
 * Runs a configured list of actions, or a single OnTick expression, on a schedule for a workflow
 * engine, either once or repeatedly every IntervalSeconds. Start binds the engine and screen key
 * and then picks one of two modes. In the default mode a long-running Task loops through RunLoop,
 * ticking and then waiting in 250 ms slices until it is cancelled. In EcoEnergyMode the worker is
 * only added to the engine's shared BackgroundWorkers list, and outside code decides when to tick
 * it through IsDue and StopCurrent. Both modes share one BackgroundWorkerContext and an
 * interlocked flag that stops ticks from overlapping.
 */
#pragma warning disable 1591

namespace TorreRix.Engine
{
    using TorreRix.Engine;
    using TorreRix.Engine.Actions;
    using TorreRix.Engine.Controllers;
    using TorreRix.Engine.Controllers.Access;
    using TorreRix.Engine.Core;
    using TorreRix.Engine.Core.ExtensionMethods;
    using TorreRix.Engine.ExtensionMethods;
    using TorreRix.Engine.Interfaces;
    using TorreRix.Engine.Tools;
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Xml.Serialization;
    using TorreRix.Engine.Core.Interfaces;
    using TorreRix.Engine.Core.Tools;

    /// <summary>
    /// This worker runs on applications background and try to run a simple task
    /// every given interval until the application screen is unloaded.
    /// </summary>
    [XmlRootAttribute("BackgroundWorker", Namespace = "", IsNullable = false)]
    public sealed class BackgroundWorker : INamed, IActionsHolder, IDisposable, IWorkflowContextFactory
    {
        #region Public nested classes

        /// <summary>
        /// A context associated to a running or asynchronous task made by a background worker.
        /// </summary>
        public class BackgroundWorkerContext
        {
            #region Private fields

            /// <summary>
            /// Set only in task mode. After StopRoutine clears it, IsRunning reports false for a
            /// context that was never marked started.
            /// </summary>
            Task _taskInstance;
            /// <summary>
            /// Null in eco mode and after StopRoutine. IsCancelled treats a null source as
            /// cancelled, so clearing it ends RunLoop.
            /// </summary>
            CancellationTokenSource _cancelationTokenSource;
            /// <summary>
            /// Single stop signal for eco contexts. In task mode it is also set to end RunLoop
            /// early, for example for a one-shot schedule or an engine that is no longer
            /// initialized.
            /// </summary>
            bool _stopRequested;
            /// <summary>
            /// Marks an eco context, which has no Task or token. Once set, the running and
            /// cancelled checks depend only on the stop flag.
            /// </summary>
            bool _started;

            #endregion //Private fields


            #region Public properties

            public Task TaskInstance
            {
                get { return _taskInstance; }
            }

            #endregion //Public properties


            #region Internal methods

            internal void SetTask(Task task)
            {
                _taskInstance = task;
            }

            internal CancellationTokenSource GetCancellation()
            {
                return _cancelationTokenSource;
            }

            internal void SetCancellation(CancellationTokenSource source)
            {
                _cancelationTokenSource = source;
            }

            internal bool IsStopRequested()
            {
                return _stopRequested;
            }

            internal void SetStopRequested(bool value)
            {
                _stopRequested = value;
            }

            internal bool IsStarted()
            {
                return _started;
            }

            internal void SetStarted(bool value)
            {
                _started = value;
            }

            /// <summary>
            /// For an eco context, running means no stop was requested. For a task context, the
            /// Task must exist and must not yet have finished, been cancelled or faulted.
            /// </summary>
            internal bool IsRunning()
            {
                if (IsStarted())
                    return !IsStopRequested();

                if (TaskInstance != null)
                {
                    if (TaskInstance.IsCanceled || TaskInstance.IsCompleted || TaskInstance.IsFaulted)
                        return false;
                    return true;
                }
                return false;
            }

            /// <summary>
            /// For a task context with no cancellation source, the result is true, so a stopped
            /// routine counts as cancelled even if its Task object still exists.
            /// </summary>
            internal bool IsCancelled()
            {
                if (IsStarted())
                    return IsStopRequested();

                if (GetCancellation() == null)
                    return true;

                return GetCancellation().IsCancellationRequested;
            }

            #endregion //Internal methods
        }
        #endregion //Public nested classes


        #region Private fields

        String _name;
        String _onTick;
        PlanificationEnum _planificationType;
        bool _ecoEnergyMode;

        /// <summary>
        /// Also sets the wait length in task mode, in quarter-second steps. With 15 the wait is 60
        /// sleeps of 250 ms.
        /// </summary>
        uint _intervalSeconds;

        List<ProcessAction> _actions;

        /// <summary>
        /// Collects XML elements the serializer cannot map; ExecuteActions passes them to
        /// XmlAttributeFilters.ValidateObject as its last check.
        /// </summary>
        [XmlAnyElement] public Object[] depreacatedFields;

        /// <summary>
        /// Same as the field above, but for unknown XML attributes.
        /// </summary>
        [XmlAnyAttribute] public System.Xml.XmlAttribute[] depreacatedAttributes;

        bool _runOnAllScreens;

        /// <summary>
        /// Set by Start and cleared by Stop. Together with IsContextRunning it decides IsIdle.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        bool _isRunning;

        /// <summary>
        /// The context of the current run. It is replaced on each Run that finds no live context
        /// and dropped by Dispose.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        BackgroundWorkerContext _this_context_dispatcherTimer;

        /// <summary>
        /// Starts at DateTime.MinValue, so IsDue measures the first interval from that value.
        /// Updated after each completed repeating tick.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        DateTime _lastExec;

        /// <summary>
        /// Reentrancy flag: 0 when free, 1 while a tick runs. In task mode the flag is held through
        /// the whole interval wait, because the wait runs inside the tick.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        int _inTimer;
        #endregion //Private fields


        #region Ctor

        /// <summary>
        /// The same defaults are declared in the DefaultValue attributes. XmlSerializer leaves out
        /// values equal to those defaults when writing and does not apply them when reading, so the
        /// constructor must set them.
        /// </summary>
        public BackgroundWorker()
        {
            ScheduleType = PlanificationEnum.IntervalRegulier;
            _lastExec = DateTime.MinValue;
            IntervalSeconds = 15;
            Actions = new List<ProcessAction>();
        }

        #endregion //Ctor


        #region Private methods

        /// <summary>
        /// One full tick. It runs the work on the bound screen or on every open screen, then either
        /// ends a one-shot schedule or records the time and waits out the interval before returning
        /// to RunLoop.
        /// </summary>
        private void DoWork(BackgroundWorkerContext context)
        {
            var usePlateSpecific = WorkflowEngine.PlatformSpecific.UsePlateformSpecificControlUpdate();
            var ctx = CreateWorkflowContext();
            ctx.SetIsAsync(true);

            if (RunOnAllScreens)
            {
                // Each open screen is run and reloaded in a context of its own.
                ctx.Engine.ScreenController.ForEachScreen((screenId, screen) =>
                {
                    var screenContext = Extension.CreateWorkflowContext(ctx.Engine, false, screenId);
                    screenContext.SetIsAsync(true);
                    DoWork(usePlateSpecific, screenContext);
                });
            }
            else
            {
                DoWork(usePlateSpecific, ctx);
            }

            // NonDefinie acts as run-once: the context is marked stopped, and in eco mode the
            // worker also leaves the shared list, so it is not polled again.
            if (ScheduleType == PlanificationEnum.NonDefinie)
            {
                if (EcoEnergyMode)
                {
                    ctx.Engine.Worker.GetOrAddState(ctx.Engine).BackgroundWorkers.SafeRemove(this);
                }
                context.SetStopRequested(true);
            }
            else
            {
                // The timestamp is taken before the wait, so IsDue measures from the end of the
                // work, not from the end of the wait.
                _lastExec = DateTime.UtcNow;
                BackgroundTimer_Tick(context);
            }
        }

        /// <summary>
        /// The update argument is the platform's UsePlateformSpecificControlUpdate result. When it
        /// is false, only the actions run and the form is not reloaded.
        /// </summary>
        private void DoWork(Boolean update, WorkflowContext ctx)
        {
            ExecOnTick(ctx);

            if (!update)
                return;

            // A failure to refresh the form is logged and swallowed, so the tick still counts as
            // done and the schedule goes on.
            try
            {
                var response = new WorkflowStateChangeResult(ctx);

                ctx.Screen.ReloadFormAsync(response);
                WorkflowEngine.PlatformSpecific.PlateformSpecificUpdateForm(response, ctx);
            }
            catch (Exception ex)
            {
                LoggingTools.LogError(String.Format(CultureInfo.InvariantCulture, "Impossible to update application form after background worker '{0}' ticked.", Name), ex, false, ctx);
            }
        }

        /// <summary>
        /// Binds the engine and screen key without starting anything, so CreateWorkflowContext and
        /// ExecuteActions can run on this worker while it is idle.
        /// </summary>
        internal void BindEngine(WorkflowContext context)
        {
            _engine = context.Engine;
            WorkflowKey = context.GetScreenCode();
        }

        /// <summary>
        /// Runs every action once, in order, and returns the first failure, prefixed with the
        /// action's DeveloperHint or type name. The OnTick/Actions consistency checks and the
        /// unknown-XML check run only after the actions have succeeded.
        /// </summary>
        internal IWorkflowResponse ExecuteActions(WorkflowContext context)
        {
            // A failed state resolution stops the method before any action runs.
            var valdation_response = WorkflowStates.ResolveResponse(this, context);
            if (!valdation_response.Succeeded)
                return valdation_response;

            if (!Actions.IsCollectionNullOrEmpty())
            {
                foreach (var itemA in Actions)
                {
                    var response = itemA.CombineAsync(context);
                    if (!response.Succeeded)
                    {
                        response.UserFriendlyErrorMessage = $"L'exécution de l'action '{itemA.DeveloperHint ?? ReflectionExtensions.GetRuntimeType(itemA).Name}' a généré une erreur :\r\n{response.GetErrorMessage(context)}";
                        return response;
                    }
                }
            }

            if (!Actions.IsCollectionNullOrEmpty() && !OnTick.IsNullOrWhiteSpace())
                return new WorkflowResponse() { Succeeded = (FlowBoolean)false, UserFriendlyErrorMessage = "The <Actions> child node is now the only valid way to describe the actions to execute" };


            if (OnTick.IsNullOrWhiteSpace() && Actions.IsCollectionNullOrEmpty())
                return new WorkflowResponse() { Succeeded = (FlowBoolean)false, UserFriendlyErrorMessage = "You need to add at least one action to be executed" };

            return XmlAttributeFilters.ValidateObject(depreacatedFields, depreacatedAttributes);
        }

        /// <summary>
        /// Stores the engine and screen key before Run, because CreateWorkflowContext, used on the
        /// worker's own threads, depends on them.
        /// </summary>
        internal IWorkflowResponse Start(WorkflowContext context)
        {
            if (context == null)
                throw new ArgumentNullException("context");

            _engine = context.Engine;
            WorkflowKey = context.GetScreenCode();
            _isRunning = true;

            Run(context);
            return new WorkflowResponse() { Succeeded = (FlowBoolean)true };
        }

        /// <summary>
        /// Clearing _isRunning first lets IsIdle turn true as soon as the context stops, which
        /// mutes error logging for ticks that fail during shutdown.
        /// </summary>
        internal IWorkflowResponse Stop(WorkflowContext context)
        {
            _isRunning = false;
            StopRoutine(context);
            return new WorkflowResponse() { Succeeded = (FlowBoolean)true };
        }

        /// <summary>
        /// Does nothing while a live context exists, so repeated Start calls do not create a second
        /// loop or a second list entry.
        /// </summary>
        private void Run(WorkflowContext context)
        {
            if (!IsContextRunning)
            {
                // Eco mode creates no thread. The context is only flagged as started, and the
                // worker is added to the engine's shared list once.
                if (EcoEnergyMode)
                {
                    var ecoContext = new BackgroundWorkerContext();
                    ecoContext.SetStarted(true);
                    _this_context_dispatcherTimer = ecoContext;
                    context.Engine.Worker.GetOrAddState(context.Engine).BackgroundWorkers.SafeAddIfDoesntExists(this);
                }
                else
                {
                    var cs = new CancellationTokenSource();
                    var taskContext = new BackgroundWorkerContext();
                    taskContext.SetCancellation(cs);
                    // The Task is only created here; it is started by the platform hook below. The
                    // token passed to the constructor makes a Task that is cancelled before it
                    // starts never run RunLoop.
                    taskContext.SetTask(new System.Threading.Tasks.Task(RunLoop, cs.Token, TaskCreationOptions.LongRunning));
                    _this_context_dispatcherTimer = taskContext;

                    // Start the task.
                    WorkflowEngine.PlatformSpecific.StartRoutineAsBackgroundService(_this_context_dispatcherTimer);
                }
            }
        }

        /// <summary>
        /// Eco mode only flags and unregisters. Task mode cancels and disposes the token source,
        /// then drops both it and the Task, so IsRunning turns false and IsCancelled turns true.
        /// </summary>
        private void StopRoutine(WorkflowContext context)
        {
            if (!IsContextRunning) return;

            if (EcoEnergyMode)
            {
                _this_context_dispatcherTimer.SetStopRequested(true);
                context.Engine.Worker.GetOrAddState(context.Engine).BackgroundWorkers.SafeRemove(this);
                return;
            }

            try
            {
                // Attempt to cancel the task.
                _this_context_dispatcherTimer.GetCancellation().Cancel();
                _this_context_dispatcherTimer.GetCancellation().Dispose();
                _this_context_dispatcherTimer.SetCancellation(null);
            }
            catch (Exception ex)
            {
                LoggingTools.LogError(String.Format(CultureInfo.InvariantCulture, "The background worker routine '{0}' was not cleaned properly.", Name), ex, false, context);
            }
            finally
            {
                // Runs even if cancelling fails, so the Task reference is released in every case.
                _this_context_dispatcherTimer.SetTask(null);
            }
        }

        /// <summary>
        /// Keeps a local copy of the context so that Dispose nulling the field does not affect a
        /// loop already in progress. A rejected or failed tick returns at once, and the loop tries
        /// again right away as long as the context is not stopped or cancelled.
        /// </summary>
        internal void RunLoop()
        {
            var ctx = _this_context_dispatcherTimer;
            if (ctx == null) return;

            do
            {
                Do_BackgroundTimer_Tick(ctx);
                if (ctx.IsStopRequested()) break;
            }
            while (!ctx.IsCancelled());

            // Marks the context as finished so that IsRunning and IsCancelled report it stopped
            // once the loop ends.
            ctx.SetStopRequested(true);
        }

        /// <summary>
        /// Polling check for eco mode. For IntervalRegulier it compares the seconds since the last
        /// tick with IntervalSeconds; any other schedule is due on every poll.
        /// </summary>
        internal Boolean IsDue()
        {
            // Refuses only when a tick holds the flag and the worker is idle, that is, when it is
            // neither started nor backed by a live context.
            if (_inTimer != 0 && IsIdle)
                return false;

            if (ScheduleType == PlanificationEnum.IntervalRegulier)
                return DateTimeExtensions.SecondsFromUtcNow(_lastExec) >= IntervalSeconds;

            return true;
        }
        /// <summary>
        /// Performs one tick right away on the current context, under the same reentrancy guard as
        /// a scheduled tick.
        /// </summary>
        internal void StopCurrent()
        {
            Do_BackgroundTimer_Tick(_this_context_dispatcherTimer);
        }

        /// <summary>
        /// Waits roughly IntervalSeconds in 250 ms sleeps and checks the stop and cancel state
        /// between sleeps. With IntervalSeconds = 0 the loop body never runs, so ticks follow each
        /// other back to back.
        /// </summary>
        void BackgroundTimer_Tick(BackgroundWorkerContext context)
        {
            if (EcoEnergyMode)
                return;

            // The bound is computed as IntervalSeconds * 4 on a uint. For example, 10 seconds
            // gives 40 sleeps of 250 ms.
            for (var i = 0; (!context.IsStopRequested()) && (!context.IsCancelled()) && i < (IntervalSeconds * 4); i++)
            {
                try
                {
                    AsyncTools.RunSync(() =>
                    {
                        return Task.Run(() =>
                        {
                            Thread.Sleep(250);
                        }, context.GetCancellation().Token);
                    });
                }
                catch (Exception ex)
                {
                    // Cancelling the token while a sleep is pending or queued ends the wait early.
                    // Any other exception is rethrown to Do_BackgroundTimer_Tick.
                    if (ReflectionExtensions.IsTaskCanceledException(ex) || ReflectionExtensions.IsOperationCanceledException(ex))
                        break;

                    throw;
                }
            }
        }

        /// <summary>
        /// Entry point for every tick in both modes. It takes the flag, checks that the engine is
        /// still initialized, runs DoWork, and turns failures into a stop request or a log entry
        /// instead of letting them escape.
        /// </summary>
        void Do_BackgroundTimer_Tick(BackgroundWorkerContext context)
        {
            var acquired = false;
            try
            {
                //Check for thread lock
                //Surely not the safest way to implement thread locking, but acceptable for our use case.
                if (Interlocked.CompareExchange(ref _inTimer, 1, 0) != 0)
                {
                    // A caller that finds the flag taken returns at once. Only task mode logs this
                    // warning.
                    if (!EcoEnergyMode)
                        ((IPlatformSpecificLogger)WorkflowEngine.PlatformSpecific).LogWarn(CreateWorkflowContext(), "The background worker will wait next tick");
                    return;
                }
                acquired = true;

                // When the engine is no longer initialized, the worker stops itself for good
                // instead of ticking against it.
                if (!Extension.IsInitialized(this._engine))
                {
                    LoggingTools.LogError("The attached workflow is no longer valid", true, CreateWorkflowContext());
                    context.SetStopRequested(true);
                    return;
                }

                DoWork(context);
            }
            catch (ObjectDisposedException ex)
            {
                // Disposal during shutdown can race with a tick, so this exception is dropped
                // without logging.
                ExceptionExtensions.IgnoreThisException(ex);
                return;
            }
            catch (Exception ex)
            {
                // In task mode, a thread abort ends the loop by marking the context stopped.
                if (!EcoEnergyMode && ReflectionExtensions.IsAbortException(ex))
                {
                    context.SetStopRequested(true);
                    return; //EXIT
                }

                // Other errors are logged only while the worker is active, so failures during or
                // after Stop stay silent.
                if (!IsIdle)
                {
                    LoggingTools.LogError(String.Format(CultureInfo.InvariantCulture, "An unexpected error ocurred from background worker '{0}'.", Name), ex, true, CreateWorkflowContext());
                }
            }
            finally
            {
                // This clears the flag even after a failure or an early return. Without it every
                // later tick would see 1 and be skipped. A caller that lost the race leaves the
                // flag to the winning caller.
                if (acquired)
                    Interlocked.Exchange(ref _inTimer, 0);
            }
        }

        /// <summary>
        /// Actions take precedence over OnTick. OnTick is evaluated only when no actions are set,
        /// and its network errors, user errors and handled failures are not logged.
        /// </summary>
        void ExecOnTick(WorkflowContext context)
        {
            if (!Actions.IsCollectionNullOrEmpty())
            {
                ExecOnTickAsOnTicks(context);
                return;
            }

            if (!OnTick.IsNullOrWhiteSpace())
            {
                var result =
                    WorkflowEngine.Exec(OnTick, context, null);

                // A suspended engine is logged as an error, but the result is still checked for
                // failure below.
                if (result.SuspendProcess)
                {
                    LoggingTools.LogError(String.Format(CultureInfo.InvariantCulture, "Worker '{0}' has a scheduled task while worklfow engine is currently suspended", Name, OnTick), true, context);
                }

                if (!result.Succeeded && !result.IsNetworkError && !result.IsUserError && !result.Handled)
                    result.LogAsError(context);
            }
        }

        /// <summary>
        /// Resolves the actions through the workflow state machine, with a flag state built from
        /// the context's variable bag, and applies the same logging rules as the OnTick path.
        /// </summary>
        void ExecOnTickAsOnTicks(WorkflowContext context)
        {
            var result = WorkflowStates.ResolveResponse((IActionsHolder)this, context, new WorkflowStates.FlagState(context.GetVariableBag()));
            if (result.SuspendProcess)
            {
                LoggingTools.LogError(String.Format(CultureInfo.InvariantCulture, "Worker '{0}' has a scheduled task while worklfow engine is currently suspended", Name), true, context);
            }

            if (!result.Succeeded && !result.IsNetworkError && !result.IsUserError && !result.Handled)
                result.LogAsError(context);
        }

        #endregion //Private methods

        #region Overrides

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents the current <see cref="System.Object"/>.
        /// </summary>
        /// <returns>A <see cref="System.String"/> that represents the current <see cref="System.Object"/>.</returns>
        public override string ToString()
        {
            return Name;
        }

        #endregion //Overrides

        #region Properties

        /// <summary>
        /// The worker name
        /// </summary>
        [XmlAttribute]
        public String Name { get { return _name; } set { _name = value; } }
        /// <summary>
        /// Define an expression that will be executed 
        /// when the <see cref="BackgroundWorker"/> object reach
        /// its <see cref="IntervalSeconds"/>
        /// </summary>
        [XmlAttribute]
        public String OnTick { get { return _onTick; } set { _onTick = value; } }

        /// <summary>
        /// Specify how the process is schedule using an enumeration
        /// </summary>
        [XmlAttribute, DefaultValue(PlanificationEnum.IntervalRegulier)]
        public PlanificationEnum ScheduleType { get { return _planificationType; } set { _planificationType = value; } }

        /// <summary>
        /// Trigger an "OnTick" event every regular specified  intervals
        /// </summary>
        [DefaultValue(15)]
        [XmlAttribute]
        public UInt32 IntervalSeconds { get { return _intervalSeconds; } set { _intervalSeconds = value; } }

        /// <summary>
        /// Gets or sets the actions.
        /// </summary>
        /// <value>The actions.</value>
        public List<ProcessAction> Actions { get { return _actions; } set { _actions = value; } }

        /// <summary>
        /// This feature allow gentler consumption of battery life as it will share the queue's Workflow Task
        /// instead of having his own Task running all the time. 
        /// </summary>
        /// <value>If true, honor passive energy consumption instead of active energy consumption</value>
        [DefaultValue(false), XmlAttribute]
        public bool EcoEnergyMode { get { return _ecoEnergyMode; } set { _ecoEnergyMode = value; } }

        /// <summary>
        /// Indicates wheter this BackgroundTimer should run on all opened screen at the same time (same page type).
        /// </summary>
        [XmlAttribute, DefaultValue(false)]
        public bool RunOnAllScreens { get { return _runOnAllScreens; } set { _runOnAllScreens = value; } }

        #endregion //Properties

        /// <summary>
        /// True only while a context exists that is neither cancelled nor stopped, and whose Task
        /// is still alive or which is an eco context.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        internal Boolean IsContextRunning { get { return _this_context_dispatcherTimer != null && !(_this_context_dispatcherTimer.IsCancelled()) && _this_context_dispatcherTimer.IsRunning(); } }

        /// <summary>
        /// True only when Stop has been called, or Start never was, and no context is still
        /// running.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        internal Boolean IsIdle { get { return !_isRunning && !IsContextRunning; } }

        /// <summary>
        /// Set by Start or BindEngine. Null until one of them runs, in which case
        /// CreateWorkflowContext falls back to the current engine.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        private WorkflowEngine _engine { get; set; }

        /// <summary>
        /// Screen code captured from the binding context. Every context the worker creates for
        /// itself targets this screen, except the per-screen contexts used with RunOnAllScreens.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        internal String WorkflowKey { get; set; }

        #region IDisposable Support

        /// <summary>
        /// Prefers the bound engine, then the manager's current engine, and throws if neither is
        /// available. Ticks that run before Start or after shutdown therefore fail inside their try
        /// blocks.
        /// </summary>
        [DebuggerHidden]
        public WorkflowContext CreateWorkflowContext()
        {
            if (_engine != null)
                return Extension.CreateWorkflowContext(_engine, false, WorkflowKey);
            else if (WorkflowManager.IsRunning)
                return Extension.CreateWorkflowContext(WorkflowManager.CurrentEngine, false, WorkflowKey);

            throw new InvalidOperationException("Unable to create a background worker context.");
        }

        /// <summary>
        /// Requests cancellation at most once and drops the context reference. The token source is
        /// not disposed here, and in eco mode the shared list entry is left alone.
        /// </summary>
        public void Dispose(Boolean disposing)
        {
            if (disposing)
            {
                if (_this_context_dispatcherTimer != null)
                {
                    if (!EcoEnergyMode)
                    {
                        if (_this_context_dispatcherTimer.GetCancellation() != null && !_this_context_dispatcherTimer.GetCancellation().IsCancellationRequested)
                            _this_context_dispatcherTimer.GetCancellation().Cancel();
                    }
                    _this_context_dispatcherTimer = null;
                }
            }
        }
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
        #endregion
    }
}

#pragma warning restore 1591
