/*
 * Keeps pending request operations in memory, mirrored in the database, and on each worker tick
 * sends them engine by engine, runs each engine's queued process actions and computes the delay
 * before the next tick. Operations are keyed by operation Guid in _requests, and per-engine state
 * (queued actions and background workers) by engine Guid in _toDo. LoadAndStart must run first: it
 * reloads stored operations, prunes finished ones, marks the worker running and calls the
 * subclass's StartWorker. DoWork performs one tick and guards against overlapping calls. A network
 * or server error during a tick stretches the delay that GetNextTickMs reports, up to one minute.
 */
using TorreRix.Engine.Actions;
using TorreRix.Engine.Controllers;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.RequestAndOperation;
using TorreRix.Engine.Tools;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Threading;

namespace TorreRix.Engine
{
    public abstract partial class WorkflowBackgroundWorker : IDisposable
    {
        /// <summary>
        /// Cleared at the start of each tick and set again when a tick's sequence changes the
        /// stored requests or when DeleteOperation runs; read through PendingRequestCacheChanged.
        /// </summary>
        private bool _pendingRequestCacheChanged = false;
        private bool _isRunning = false;
        private bool _hasNetworkError = false;
        /// <summary>
        /// Free-form status text, only read and written through GetStatusMessage and
        /// SetStatusMessage.
        /// </summary>
        private string _action;
        /// <summary>
        /// Used as a 0/1 flag with Interlocked: MarkMemoryReductionPending sets it to 1, and
        /// ReduceMemoryUsageIfPending swaps it back to 0, so memory is reduced once per mark.
        /// </summary>
        private int _isProcessing = 0;
        /// <summary>
        /// Reentrancy guard for DoWork: 1 while a tick is running, reset in its finally block.
        /// </summary>
        private int _isDoWorkRunning = 0;

        /// <summary>
        /// Pending operations keyed by operation Guid. LoadAndStart replaces the whole dictionary,
        /// so anything held before that call is dropped.
        /// </summary>
        private ConcurrentDictionary<string, Operation> _requests = new ConcurrentDictionary<string, Operation>();
        /// <summary>
        /// Per-engine state keyed by engine Guid. Operations whose EngineGuid has no entry here are
        /// sent through another engine during a tick.
        /// </summary>
        private ConcurrentDictionary<string, EngineState> _toDo = new ConcurrentDictionary<string, EngineState>();
        /// <summary>
        /// Delay before the next tick: 2000 ms normally, 4000 ms in energy-saving mode, and 10000
        /// to 60000 ms while a network error is flagged.
        /// </summary>
        private int _nextTickMs = 2000;

        protected WorkflowBackgroundWorker() { }

        protected void DoWork()
        {
            // CompareExchange writes 1 only when the flag is 0 and returns the old value, so a
            // non-zero result means another tick is still running and this call returns at once.
            if (Interlocked.CompareExchange(ref _isDoWorkRunning, 1, 0) != 0)
            {

                if (WorkflowConfiguration.DeveloperMode)
                    WorkflowEngine.PlatformSpecific.LogWarn(null, "Can not Launch Workflow DoWork now, already running");
                return;
            }
            // Records how far the tick got, so the catch block can log the stage that threw.
            int step = 0;
            try
            {
                bool optionsModeEconomieEnergie = false;

                if (WorkflowConfiguration.DeveloperMode)
                    WorkflowEngine.PlatformSpecific.LogDebug(null, $"Launch Workflow DoWork start");
                // Reset here so the flag only reports changes made by this tick.
                UpdatePendingRequestCacheState(false);
                ClearDeadProcessActionsAndWorker();

                step = 1;
                // Snapshot of all engine Guids. Each engine that owns a group of operations is
                // removed below, so the leftovers are engines with nothing pending.
                List<string> relaunchRequests = new List<string>(_toDo.Keys);
                step = 2;
                // Requests are processed engine by engine
                foreach (IGrouping<string, Operation> group in _requests.Values.GroupBy(op => op.EngineGuid))
                {
                    step = 3;
                    // Checked for each group so that a StopRunning during a long tick stops
                    // further groups; the finally block still releases the guard.
                    if (!IsRunning)
                    {
                        WorkflowEngine.PlatformSpecific.LogWarn(null, "Background worker do work, but background worker is not running, returning");
                        return;
                    }
                    _toDo.TryGetValue(group.Key, out var work);
                    if (work != null)
                    {
                        step = 41;
                        // Engine found
                        optionsModeEconomieEnergie = work.Engine.Options != null && work.Engine.Options.ModeEconomieEnergie;
                        relaunchRequests.Remove(group.Key);
                        DoWork(work.Engine, group, true);
                    }
                    else
                    {
                        step = 42;
                        // EngineNotFound
                        var engine = _toDo.Values.FirstOrDefault();
                        if (engine != null)
                            DoWork(engine.Engine, group, false);
                    }
                }

                step = 5;
                // For engines with no pending operations this only notifies their localization
                // service when the engine has no screen left.
                foreach (var state in relaunchRequests.Select(GetEngineStateByGuid))
                {
                    if (state != null)
                        DeleteOperationRelatedToEngine(state.Engine);
                }
                step = 6;
                DoWorkForWorkItems();


                step = 7;
                foreach (EngineState work in _toDo.Values)
                    work.Engine.GetLocalizationService().OnWorkerTick(Extension.CreateWorkflowContext(work.Engine, false, work.Engine.ScreenController.CurrentScreenId));
                step = 8;
                ReduceMemoryUsageIfPending();

                // Backoff example: with an error flagged, 2000 becomes 10000, then 20000, 30000
                // and so on up to 60000, where it stays. Within this class the flag is cleared
                // only by LoadAndStart.
                if (HasNetworkError)
                {
                    if (_nextTickMs < 10000)
                        _nextTickMs = 10000;
                    else if (_nextTickMs < 60000)
                        _nextTickMs += 10000;
                }
                else
                {
                    // Without a network error, the delay drops straight back to the base value
                    // instead of stepping down.
                    _nextTickMs = optionsModeEconomieEnergie ? 4000 : 2000;
                }

                if (WorkflowConfiguration.DeveloperMode)
                    WorkflowEngine.PlatformSpecific.LogDebug(null, $"Launch Workflow DoWork end");
            }
            catch (Exception ex)
            {
                // Failures are logged with the step reached and not rethrown, so the caller's
                // timer keeps running.
                WorkflowEngine.PlatformSpecific.LogError(null, string.Format(CultureInfo.InvariantCulture, "Can not Launch Workflow BackgroundWorker.DoWork at step {0}", step), ex);
            }
            finally
            {
                Interlocked.Exchange(ref _isDoWorkRunning, 0);
            }
        }



        /// <summary>
        /// Retourne le délai prévu pour l'envoi des prochaines requêtes
        /// </summary>
        protected int GetNextTickMs() => _nextTickMs;

        /// <summary>
        /// Returns the existing state or registers a new one. It returns null if the state vanished
        /// between the add and the second lookup, for example through a concurrent RemoveEngine.
        /// </summary>
        internal EngineState GetOrAddState(WorkflowEngine engine)
        {
            if (_toDo == null)
                _toDo = new ConcurrentDictionary<string, EngineState>();
            if (_toDo.TryGetValue(engine.Guid, out var work2))
                return work2;
            AddEngine(engine);
            if (!_toDo.TryGetValue(engine.Guid, out var work))
                return null;
            return work;
        }

        /// <summary>
        /// Detruit le moteur et les requêtes associées
        /// </summary>
        internal bool RemoveEngine(WorkflowEngine engine)
        {
            var requestCount = CountOperations(engine);
            if (requestCount <= 0)
            {
                engine.ScreenController.ForEachScreen(ReleaseScreen);
                DeleteOperationRelatedToEngine(engine);
                WorkflowEngine.DataBase.DeleteAllTemporaryUniqueIdForEngine(engine.Guid);
            }

            if (engine.Options != null && engine.Options.Diagnostic.Debug)
                LoggingTools.LogDebug($"DestroyWorkWorkflowWork {engine.Guid}", Extension.CreateWorkflowContext(engine, false, engine.ScreenController.CurrentScreenId));

            return _toDo.TryRemove(engine.Guid, out _);
        }

        /// <summary>
        /// TryAdd keeps any existing state for the same Guid and returns false in that case.
        /// </summary>
        internal bool AddEngine(WorkflowEngine engine)
        {
            if (engine.Options != null && engine.Options.Diagnostic.Debug)
                LoggingTools.LogDebug($"StartDoWorkIfNecessary {engine.Guid}", Extension.CreateWorkflowContext(engine, false, engine.ScreenController.CurrentScreenId));

            if (_toDo == null)
                _toDo = new ConcurrentDictionary<string, EngineState>();
            return _toDo.TryAdd(engine.Guid, new EngineState(engine));
        }

        /// <summary>
        /// Order matters: load stored operations (or an empty success when background operations
        /// are disabled), rebuild _requests, clear the network error, prune finished requests, mark
        /// running, and only then start the platform worker. A failed load is logged and startup
        /// continues.
        /// </summary>
        internal void LoadAndStart(WorkflowContext context)
        {
            if (context == null) throw new ArgumentNullException("Context is null for LoadPendingRequests");

            IWorkflowResponse<List<Operation>> loadRequestsResponse = WorkflowConfiguration.DisableBackgroundWorkerOperations ? new WorkflowResponse<List<Operation>>() { Succeeded = true } : WorkflowEngine.DataBase.LoadPendingRequests(context.Engine.Options.CodeLicence, context.Engine.Workflow.Nom, context);

            if (!loadRequestsResponse.Succeeded)
                loadRequestsResponse.LogAsError(context);

            _requests = new ConcurrentDictionary<string, Operation>();
            if (!loadRequestsResponse.Data.IsCollectionNullOrEmpty())
                foreach (var opeartion in loadRequestsResponse.Data)
                    _requests.TryAdd(opeartion.Guid, opeartion);

            SetHasNetworkError(false);

            CleanOldRequests();
            SetIsRunning(true);

            if (!WorkflowConfiguration.DisableBackgroundWorker)
                StartWorker();

            // In legacy mode this marks memory reduction as pending, so the next tick performs it
            // once.
            if (WorkflowConfiguration.GetEnableLegacyMode())
                this.MarkMemoryReductionPending();

            if (context.Engine.Options.DispatchGeoloc.TracerUtilisationDuGps)
            {
                WorkflowEngine.CurrentDeviceContext.GPSTracker.SetApplicationRunning(true);
                WorkflowEngine.CurrentDeviceContext.GPSTracker.SetEnabled(context.Engine.Options.DispatchGeoloc.ActiverGPS);
            }

            if (context.Engine.Options.Diagnostic.Debug)
                LoggingTools.LogDebug("Start BackgroundWorker", context);
        }

        /// <summary>
        /// Picked up and cleared by ReduceMemoryUsageIfPending, and only in legacy mode.
        /// </summary>
        internal void MarkMemoryReductionPending()
        {
            Interlocked.Exchange(ref _isProcessing, 1);
        }

        /// <summary>
        /// GPS shutdown and the device-context save use the first registered engine and run even if
        /// the worker is already stopped. StopWorker is called only on a running-to-stopped change,
        /// and any exception is logged.
        /// </summary>
        internal void StopRunning()
        {
            try
            {
                var engine = _toDo.Values.FirstOrDefault();
                if (engine != null)
                {
                    if (engine.Engine.Options.DispatchGeoloc.TracerUtilisationDuGps)
                    {
                        WorkflowEngine.CurrentDeviceContext.GPSTracker.SetUserLogged(false);
                        WorkflowEngine.CurrentDeviceContext.GPSTracker.SetApplicationRunning(false);

                        var c = Extension.CreateWorkflowContext(engine.Engine, false, engine.Engine.ScreenController.CurrentScreenId);
                        PackageStorage.SaveDeviceContext(c);
                    }

                    if (engine.Engine.Options != null && engine.Engine.Options.Diagnostic.Debug)
                        LoggingTools.LogDebug($"BackgroundWorker Stop", Extension.CreateWorkflowContext(engine.Engine, false, engine.Engine.ScreenController.CurrentScreenId));
                }

                if (!IsRunning)
                    return;
                SetIsRunning(false);

                StopWorker();
            }
            catch (Exception ex)
            {
                WorkflowEngine.PlatformSpecific.LogError(null, "Fail to stop the workflow background worker", ex);
            }
        }

        internal int GetEngineCount() => _toDo.Count;

        /// <summary>
        /// Total number of queued process actions across all engines, cast to int.
        /// </summary>
        internal int SumStateValues()
        {
            return (int)_toDo.Values.SafeSum(state => state.Actions.SafeCount());
        }

        /// <summary>
        /// Wraps one compiled request in a new operation built from the context and persists it
        /// through SaveOperations. A null request is ignored.
        /// </summary>
        internal void QueueCompiledRequest(CompiledRequest request, WorkflowContext context)
        {
            if (request == null)
            {
                return;
            }
            this.SaveOperations(new System.Collections.Generic.List<TorreRix.Engine.RequestAndOperation.Operation>()
            {
                new TorreRix.Engine.RequestAndOperation.Operation(context) { CompiledRequestList = new System.Collections.Generic.List<TorreRix.Engine.RequestAndOperation.CompiledRequest>() { request } }
            }, context);
        }

        /// <summary>
        /// The cache-changed flag is set before the database call, so it is raised even when the
        /// delete fails. The in-memory entry is removed only on success, which keeps memory in line
        /// with the database.
        /// </summary>
        internal void DeleteOperation(TorreRix.Engine.RequestAndOperation.Operation operation, WorkflowContext context)
        {
            UpdatePendingRequestCacheState(true);
            IWorkflowResponse deleteResponse = WorkflowEngine.DataBase.DeletePendingRequests(context.Engine.Options.CodeLicence, context.Engine.Workflow.Nom, new List<TorreRix.Engine.RequestAndOperation.Operation>() { operation }, context);

            if (!deleteResponse.Succeeded)
            {
                deleteResponse.LogAsError(context);
                LoggingTools.LogError("Error while remove requests", false, context);
            }
            else
            {
                _requests.TryRemove(operation.Guid, out _);
            }
        }

        /// <summary>
        /// Drops each compiled request's ApiResponse in place, so the stored operations and the
        /// copies kept in _requests no longer hold it.
        /// </summary>
        private static void FreeStorageUsedForCompiledRequests(ICollection<Operation> operations)
        {
            operations.SafeForEach(op =>
            {
                if (op.CompiledRequestList != null)
                {
                    op.CompiledRequestList.ForEach(e =>
                    {
                        if (e != null && e.workflowResponse != null)
                        {
                            e.workflowResponse.ApiResponse = null;
                        }
                    });
                }
            });
        }

        /// <summary>
        /// Sequence: prepare destinations, drop API responses, insert or update in the database,
        /// then track in memory. Operations are added to _requests even when the database write
        /// fails, and TryAdd leaves an existing entry with the same Guid untouched.
        /// </summary>
        internal void SaveOperations(List<TorreRix.Engine.RequestAndOperation.Operation> operations, WorkflowContext context)
        {
            Stopwatch sw = null;
            // With HardcoreSlowdownFinder on, calls taking more than 500 ms are logged; the timing
            // sits in the finally block, so early returns are measured too.
            if (context.Engine.Options.Diagnostic.HardcoreSlowdownFinder)
            {
                sw = new Stopwatch();
                sw.Start();
            }

            try
            {
                if (WorkflowConfiguration.DisableBackgroundWorkerOperations)
                    return;
                if (operations.IsCollectionNullOrEmpty())
                    return;

                if (context.Engine.Options.Diagnostic.Debug)
                    LoggingTools.LogDebug($"ActivateNextTicks {operations.SafeListCount()}", context);

                RequestDestinationRegistry.PrepareOperations(operations, context);
                FreeStorageUsedForCompiledRequests(operations);
                IWorkflowResponse insertResponse = WorkflowEngine.DataBase.InsertUpdatePendingRequests(context.Engine.Options.CodeLicence, context.Engine.Workflow.Nom, operations, context);
                if (!insertResponse.Succeeded)
                {
                    insertResponse.LogAsError(context);
                    LoggingTools.LogError("Error while inserting or update requests", false, context);
                }

                foreach (TorreRix.Engine.RequestAndOperation.Operation op in operations)
                {
                    _requests.TryAdd(op.Guid, op);
                }
            }
            finally
            {
                if (sw != null)
                {
                    sw.Stop();
                    if (sw.ElapsedMilliseconds > 500)
                    {
                        string msg = "ActivateNextTicks";
                        LoggingTools.LogDebug($"[+{sw.ElapsedMilliseconds}] {msg}", context);
                    }
                }
            }
        }

        /// <summary>
        /// True when any compiled request of any pending operation, across all engines, satisfies
        /// the callback.
        /// </summary>
        private bool ContainsActionWithCompiledRequest(RequestMatcher callback, WorkflowContext context)
        {
            return _requests.Values.Any(op => op.CompiledRequestList.Any(item => callback(item)));
        }

        /// <summary>
        /// Runs the lookup through MiscTools.RetryHelper and returns true if a pending compiled
        /// request matches.
        /// </summary>
        internal bool TryRetryRequest(RequestMatcher matcher, WorkflowContext context)
        {
            return MiscTools.RetryHelper<bool>(() => ContainsActionWithCompiledRequest(matcher, context));
        }

        /// <summary>
        /// Sums the compiled requests of all pending operations. It filters by engine only on
        /// ASP.NET Core; otherwise every engine is counted. Example: operations holding 2 and 3
        /// requests give 5.
        /// </summary>
        private int CountOperations(WorkflowEngine engine)
        {
            int current = 0;
            foreach (var operation in _requests.Values)
            {
                var op = operation;
                if (op == null)
                    continue;
                if (PlatformSpecificTools.IsAspNetCore)
                {
                    if (op.EngineGuid != engine.Guid)
                        continue;
                }
                if (!op.CompiledRequestList.IsCollectionNullOrEmpty())
                {
                    current += op.CompiledRequestList.SafeListCount();
                }
            }

            return current;
        }

        internal int CountRequests(WorkflowContext context)
        {
            return MiscTools.RetryHelper<int>(() => CountOperations(context.Engine));
        }

        /// <summary>
        /// Keys are collected during enumeration and removed afterwards. Returns true when any
        /// request was pruned from a list or an operation became empty; dropping a null-valued
        /// entry alone does not count. Exceptions are logged and give false.
        /// </summary>
        private bool CleanOldRequests()
        {
            try
            {
                List<string> monTodo = new List<string>();

                var isRequestChanged = false;

                using (var myRS = _requests.GetEnumerator())
                {
                    while (myRS.MoveNext())
                    {
                        var op = myRS.Current;

                        if (op.Value == null)
                        {
                            monTodo.Add(op.Key);
                        }
                        else
                        {
                            if (RemoveInvalidRequests(op.Value))
                                isRequestChanged = true;
                            if (op.Value.CompiledRequestList.IsCollectionNullOrEmpty())
                            {
                                monTodo.Add(op.Key);
                                isRequestChanged = true;
                            }
                        }
                    }
                }

                foreach (var value in monTodo)
                    _requests.TryRemove(value, out _);
                return isRequestChanged;
            }
            catch (Exception ex)
            {
                LoggingTools.LogError("CleanOldRequests", ex, true, null);
            }

            return false;
        }

        /// <summary>
        /// Removes requests matching IsCompiledRequestInGoodState, then finished ones, and returns
        /// true if either pass removed anything. A null list returns false.
        /// </summary>
        internal static bool RemoveInvalidRequests(Operation p)
        {
            bool myRet = false;
            if (p.CompiledRequestList == null)
                return false;

            if (p.CompiledRequestList.RemoveAll(IsCompiledRequestInGoodState) > 0)
                myRet = true;

            if (p.CompiledRequestList.RemoveAll(IsRequestFinished) > 0)
                myRet = true;

            return myRet;
        }

        /// <summary>
        /// Example decisions: a null entry is finished; no response yet means not finished; a
        /// failed network call is kept for retry; with LeftRetry 2 it is kept, with 0 it is
        /// finished; otherwise it is finished.
        /// </summary>
        internal static bool IsRequestFinished(CompiledRequest m)
        {
            if (m == null)
                return true;
            if (m.workflowResponse == null)
                return false;
            if (!m.workflowResponse.Succeeded && m.workflowResponse.IsNetworkError)
                return false;
            if (m.LeftRetry != null)
                return !(m.LeftRetry > 0);

            return true;
        }

        /// <summary>
        /// Searches the action queue of the context engine's own state on its worker; false when
        /// that engine has no state.
        /// </summary>
        internal static bool AnyActionMatches(WorkflowContext context, Func<ProcessAction, bool> predicate)
        {
            if (!context.Engine.Worker._toDo.TryGetValue(context.Engine.Guid, out var work))
                return false;
            return work != null && work.Actions.SafeFirstOrDefault(predicate) != null;
        }

        /// <summary>
        /// Returns how many queued actions were removed, or 0 when the engine has no worker or no
        /// state.
        /// </summary>
        internal static int RemoveMatchingActions(WorkflowContext context, Predicate<ProcessAction> predicate)
        {
            if (context.Engine.Worker == null)
                return 0;

            if (!context.Engine.Worker._toDo.TryGetValue(context.Engine.Guid, out var work) || work == null)
                return 0;

            return work.Actions.SafeRemoveAll(predicate);
        }

        /// <summary>
        /// Number of queued actions for the context engine, or 0 when it has no state.
        /// </summary>
        internal static int CountActions(WorkflowContext context)
        {
            if (!context.Engine.Worker._toDo.TryGetValue(context.Engine.Guid, out var work) || work == null)
                return 0;

            return work.Actions.SafeCount();
        }

        internal static void ClearActions(WorkflowContext context)
        {
            if (context.Engine.Worker._toDo.TryGetValue(context.Engine.Guid, out var work))
                work?.Actions.SafeClear();
        }

        /// <summary>
        /// Deletes a snapshot of all pending operations for every engine. On database failure its
        /// response is returned and memory is left as it is. On success only the snapshot's
        /// operations are removed, so operations added in the meantime remain.
        /// </summary>
        internal static IWorkflowResponse DeleteAllPendingRequests(WorkflowContext context)
        {
            var allOperation = new List<TorreRix.Engine.RequestAndOperation.Operation>(context.Engine.Worker._requests.Values);
            var deleteResponse = WorkflowEngine.DataBase.DeletePendingRequests(context.Engine.Options.CodeLicence, context.Engine.Workflow.Nom, allOperation, context);
            if (!deleteResponse.Succeeded) return deleteResponse;

            foreach (TorreRix.Engine.RequestAndOperation.Operation op in allOperation)
            {
                context.Engine.Worker._requests.TryRemove(op.Guid, out _);
            }

            return new WorkflowResponse() { Succeeded = true };
        }

        /// <summary>
        /// Stops the current run of each due background worker. It iterates over a copy so that
        /// changes to the list during StopCurrent do not break the loop.
        /// </summary>
        private void ClearDeadProcessActionsAndWorker()
        {
            foreach (var work in _toDo.Values)
            {
                // Note that the copy is not gonna use the same list of background worker
                List<BackgroundWorker> backgroundWorkerList = work.BackgroundWorkers.SafeCopy();
                if (backgroundWorkerList.IsCollectionNullOrEmpty())
                    continue;
                foreach (var backgroundWorker in backgroundWorkerList)
                {
                    if (backgroundWorker.IsDue())
                        backgroundWorker.StopCurrent();
                }
            }
        }

        /// <summary>
        /// Runs each queued action once, on a copy of the queue, with an async context. A network
        /// or server failure flags the error and ends the pass, leaving that action and all later
        /// ones queued for the next tick.
        /// </summary>
        private void DoWorkForWorkItems()
        {
            foreach (EngineState work in _toDo.Values)
            {
                List<ProcessAction> processActionList = work.Actions.SafeCopy();
                if (processActionList.IsCollectionNullOrEmpty())
                    continue;
                foreach (ProcessAction currentAction in processActionList)
                {
                    if (!IsRunning) return;
                    var currentContext = Extension.CreateWorkflowContext(work.Engine, false, work.Engine.ScreenController.CurrentScreenId);
                    currentContext.SetIsAsync(true);
                    IWorkflowResponse doResponse = currentAction.Do(currentContext);
                    if (doResponse.SuspendProcess && !(currentAction is ShowDialog))
                    {
                        // ShowDialog only close execution flow of current action
                        // don't prevent execution of other action
                        LoggingTools.LogError(string.Format(CultureInfo.InvariantCulture, @"Action {0} don't shutdown background worker process !", currentAction),
                            true, currentContext);
                    }

                    if (!doResponse.Succeeded)
                    {
                        // Any other failure is logged unless the response is Handled or comes from
                        // SendLogs.
                        if (doResponse.IsNetworkError || doResponse.IsServerError)
                        {
                            SetHasNetworkError(true);
                            return;
                        }
                        else
                        {
                            // ActionShowDialog means response is NOT Succeeded
                            // Therefore log error if it's not the response of ActionShowDialog
                            if (!doResponse.Handled && !(currentAction is SendLogs))
                                doResponse.LogAsError(currentContext);
                        }
                    }

                    // Reached on success or on a non-network failure, so such actions never run
                    // twice.
                    work.Actions.SafeRemove(currentAction);
                }
            }
        }

        /// <summary>
        /// Only in legacy mode: the swap from 1 to 0 lets exactly one tick perform the reduction
        /// for each mark.
        /// </summary>
        private void ReduceMemoryUsageIfPending()
        {
            if (WorkflowConfiguration.GetEnableLegacyMode())
            {
                // Reduce memory usage if sempahore is passed from 1 to  0
                if (Interlocked.CompareExchange(ref _isProcessing, 0, 1) == 1)
                    MiscTools.ReduceMemoryUsage();
            }
        }

        /// <summary>
        /// Sends one engine's operations as a sequence ordered by operation order, then by date.
        /// When pruning changes nothing, the method returns without raising the cache flag or
        /// notifying. Otherwise it raises the flag, and OnOperationsSent fires only when the
        /// operations belong to this engine.
        /// </summary>
        private void DoWork(WorkflowEngine e, IEnumerable<TorreRix.Engine.RequestAndOperation.Operation> operations, bool engineFound)
        {
            var context = Extension.CreateWorkflowContext(e, false, e.ScreenController.CurrentScreenId);

            var sequence = new CompiledRequestHelpers.OperationSequence();
            sequence.Initialize(operations.OrderBy(GetOperationOrder).ThenBy(GetOperationDate));
            sequence.SetEngineFound(engineFound);
            CompiledRequestHelpers.RunSequence(sequence, context);

            if (!CleanOldRequests())
                return;

            UpdatePendingRequestCacheState(true);
            if (engineFound)
                e.GetLocalizationService().OnOperationsSent(context);
        }

        /// <summary>
        /// Counts no operations: the callback only records whether the engine still has any screen.
        /// When it has none, OnNoScreenLeft is raised with a null screen id.
        /// </summary>
        private static void DeleteOperationRelatedToEngine(WorkflowEngine engine)
        {
            bool callbackInvoked = false;
            engine.ScreenController.ForEachScreen((screenId, screen) => callbackInvoked = true);
            if (!callbackInvoked)
                engine.GetLocalizationService().OnNoScreenLeft(Extension.CreateWorkflowContext(engine, false, (string)null));
        }

        /// <summary>
        /// Creates the engine's state if it is missing; the result is discarded.
        /// </summary>
        internal void EnsureEngineState(WorkflowContext context)
        {
            Extension.DoNothing(GetOrAddState(context.Engine));
        }

        private EngineState GetEngineStateByGuid(string guid)
        {
            _toDo.TryGetValue(guid, out var state);
            return state;
        }

        protected bool PendingRequestCacheChanged { get => _pendingRequestCacheChanged; }

        protected internal bool IsRunning { get => _isRunning; }

        protected internal bool HasNetworkError { get => _hasNetworkError; }

        protected abstract void StartWorker();

        protected abstract void StopWorker();

        /// <summary>
        /// Stops the worker only when called from Dispose() and the worker is still running.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing && IsRunning)
            {
                StopRunning();
            }
        }

        public void Dispose()
        {
            // Ne changez pas ce code. Placez le code de nettoyage dans la méthode « Dispose(bool disposing) »
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        internal void SetIsRunning(bool state)
        {
            _isRunning = state;
        }

        private void UpdatePendingRequestCacheState(bool state)
        {
            _pendingRequestCacheChanged = state;
        }

        internal void SetHasNetworkError(bool state)
        {
            _hasNetworkError = state;
        }

        internal string GetStatusMessage()
        {
            return _action;
        }

        internal void SetStatusMessage(string message)
        {
            _action = message;
        }

        /// <summary>
        /// Per-engine state: the engine, its queue of process actions and its background workers.
        /// Both lists are thread-safe unless container thread safety is disabled in the
        /// configuration.
        /// </summary>
        internal sealed class EngineState
        {
            internal EngineState(WorkflowEngine engine)
            {
                Engine = engine;
                Actions = new FlowList<ProcessAction>() { IsThreadSafe = !WorkflowConfiguration.DisableContainersThreadSafety };
                BackgroundWorkers = new FlowList<BackgroundWorker>() { IsThreadSafe = !WorkflowConfiguration.DisableContainersThreadSafety };
            }

            internal WorkflowEngine Engine { get; private set; }

            internal FlowList<ProcessAction> Actions { get; private set; }

            internal FlowList<BackgroundWorker> BackgroundWorkers { get; private set; }
        }

        /// <summary>
        /// Predicate over one compiled request, used by TryRetryRequest to search pending
        /// operations.
        /// </summary>
        internal delegate bool RequestMatcher(CompiledRequest request);
    }
}
