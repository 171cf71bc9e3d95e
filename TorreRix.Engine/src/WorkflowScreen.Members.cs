using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Xml.Serialization;
using Newtonsoft.Json;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Attributes.SessionPreservation;

namespace TorreRix.Engine
{
    /// <summary>
    /// Screen members the actions and controls read: transaction state, item lists, update
    /// brackets, deferred runs.
    /// </summary>
    public partial class WorkflowScreen
    {
        private readonly object _deferredSync = new object();
        private readonly Queue<Action> _afterCompletion = new Queue<Action>();
        private int _updateDepth;

        // TransactionInProcess and CreateNewRequest are in FrameInitializer.cs.

        /// <summary>
        /// The screen's frames, popups and form contexts (same object as WorkflowContexts).
        /// </summary>
        [XmlIgnore, JsonIgnore, SessionIgnore]
        internal SerializableWorkflowContexts WorkflowDescribing => WorkflowContexts;

        [XmlIgnore, JsonIgnore, SessionIgnore]
        internal SerializableWorkflowContexts SerializableWorkflowContexts => WorkflowContexts;

        /// <summary>
        /// The state saved and restored for the screen (State.SaveState / LoadAndRestoreState);
        /// setting a new one drops the restorable frames.
        /// </summary>
        [XmlIgnore, JsonIgnore, SessionIgnore]
        internal SerializableWorkflowContexts SaveState
        {
            get { return WorkflowContexts; }
            set { WorkflowContexts = value; }
        }

        /// <summary>
        /// The screen's controls that carry a data source, then its foreach pagers.
        /// </summary>
        [XmlIgnore, JsonIgnore, SessionIgnore]
        internal IEnumerable<IDataSourceSettings> AllItems
        {
            get
            {
                var items = Controls.Values.OfType<IDataSourceSettings>().ToList();
                lock (_foreachPagers)
                    items.AddRange(_foreachPagers.Where(p => !items.Contains(p)));
                return items;
            }
        }

        /// <summary>
        /// The screen's controls that carry a data source (the zones of its layouts).
        /// </summary>
        [XmlIgnore, JsonIgnore, SessionIgnore]
        internal IEnumerable<IDataSourceSettings> LayoutZones => Controls.Values.OfType<IDataSourceSettings>().ToList();

        /// <summary>
        /// The screen's compiled definitions by name (forms, functions); callers keep the forms.
        /// </summary>
        internal FlowDictionary<string, INamed> FindLayouts() => GetDefinitions() ?? new FlowDictionary<string, INamed>();

        /// <summary>
        /// Brackets a series of changes to the screen; IsUpdating is true in between.
        /// </summary>
        internal void BeginUpdate() => Interlocked.Increment(ref _updateDepth);

        internal void EndUpdate()
        {
            if (Interlocked.Decrement(ref _updateDepth) < 0)
                Interlocked.Exchange(ref _updateDepth, 0);
        }

        [XmlIgnore, JsonIgnore, SessionIgnore]
        internal bool IsUpdating => Volatile.Read(ref _updateDepth) > 0;

        /// <summary>
        /// Runs action when the screen is idle, otherwise once the current run has completed
        /// (MarkIdle).
        /// </summary>
        internal void InvokeJustWorkflowWasCompleted(Action action)
        {
            if (action == null)
                return;
            lock (_deferredSync)
            {
                if (IsBusy())
                {
                    _afterCompletion.Enqueue(action);
                    return;
                }
            }

            action();
        }

        /// <summary>
        /// Runs the actions that waited for the run's end (called by MarkIdle).
        /// </summary>
        private void RunDeferredActions()
        {
            while (true)
            {
                Action next;
                lock (_deferredSync)
                {
                    if (_afterCompletion.Count == 0 || IsBusy())
                        return;
                    next = _afterCompletion.Dequeue();
                }

                next();
            }
        }

        /// <summary>
        /// Runs queued actions one after the other (EnqueueRun), never two at once.
        /// </summary>
        [XmlIgnore, JsonIgnore, SessionIgnore]
        internal ScreenRunQueue ConsoleSynchroniser { get; } = new ScreenRunQueue();

        /// <summary>
        /// Values kept on the screen by type (a toolbar registers itself here).
        /// </summary>
        [XmlIgnore, JsonIgnore, SessionIgnore]
        internal ScreenGlobals GlobalVariables { get; } = new ScreenGlobals();

        /// <summary>
        /// True when the platform updates the screen's controls itself (no full reload needed).
        /// </summary>
        [XmlIgnore, JsonIgnore, SessionIgnore]
        internal bool MasterKey { get; set; }

        /// <summary>
        /// True when the current value came from a scan (same as IsAutoEntry).
        /// </summary>
        [XmlIgnore, JsonIgnore, SessionIgnore]
        internal bool BarcodeScanned
        {
            get { return IsAutoEntry; }
            set { IsAutoEntry = value; }
        }

        /// <summary>
        /// True when no field of the screen can be edited.
        /// </summary>
        [XmlIgnore, JsonIgnore, SessionIgnore]
        internal bool AllFieldsReadOnly { get; set; }

        /// <summary>
        /// True when a modal form is shown over the screen's main form.
        /// </summary>
        [XmlIgnore, JsonIgnore, SessionIgnore]
        internal bool IsTopScreen => ModalForm != null;

        /// <summary>
        /// The screen's id, for messages.
        /// </summary>
        [XmlIgnore, JsonIgnore, SessionIgnore]
        internal string CodeORG => Id;

        /// <summary>
        /// The displayed content of the screen (refreshing it redraws the main form).
        /// </summary>
        [XmlIgnore, JsonIgnore, SessionIgnore]
        internal ScreenContent Content => new ScreenContent();

        internal sealed class ScreenContent
        {
            internal IWorkflowResponse Refresh(WorkflowContext context) => WorkflowStates.Core_InterpolateExpressionsAndRefreshMainForm(context);
        }

        internal sealed class ScreenRunQueue
        {
            private readonly Queue<Action> _queue = new Queue<Action>();
            private bool _running;

            /// <summary>
            /// Runs action now, or after the runs already queued when one is in progress.
            /// </summary>
            internal void EnqueueRun(Action action)
            {
                if (action == null)
                    return;
                lock (_queue)
                {
                    _queue.Enqueue(action);
                    if (_running)
                        return;
                    _running = true;
                }

                while (true)
                {
                    Action next;
                    lock (_queue)
                    {
                        if (_queue.Count == 0)
                        {
                            _running = false;
                            return;
                        }

                        next = _queue.Dequeue();
                    }

                    try
                    {
                        next();
                    }
                    catch
                    {
                        lock (_queue)
                        {
                            _queue.Clear();
                            _running = false;
                        }

                        throw;
                    }
                }
            }
        }

        internal sealed class ScreenGlobals
        {
            private readonly Dictionary<Type, object> _values = new Dictionary<Type, object>();

            internal void SetVariable<T>(T value)
            {
                lock (_values)
                    _values[typeof(T)] = value;
            }

            internal T GetVariable<T>()
            {
                lock (_values)
                {
                    object value;
                    return _values.TryGetValue(typeof(T), out value) ? (T)value : default(T);
                }
            }
        }
    }
}
