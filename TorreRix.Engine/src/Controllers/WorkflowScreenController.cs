/*
 * Keeps a thread-safe map from screen ids to WorkflowScreen objects for a workflow engine, with
 * one screen marked as default under the empty-string key. Get resolves an id to a screen. With
 * multi-screen support off, it always returns the default. Otherwise, an unknown id is bound to
 * the default screen while that is the only entry, and to a clone of the default after that.
 * CloseScreen moves the screen's temporary and pending files to the default screen, resolves its
 * busy background workers and then drops the entry. The engine and map are set up in the
 * constructor and again in BeforeSnapshotRestoration, and the map is only created if it is absent.
 */
using TorreRix.Engine.Base;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Attributes.SessionPreservation;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Interfaces.SessionPreservation;
using TorreRix.Engine.Properties;
using Newtonsoft.Json;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace TorreRix.Engine.Controllers
{
    /// <summary>
    /// Holds a session cache context for serialization: the interface-typed property is ignored by
    /// JSON and XML, and the wrapper property carries it instead.
    /// </summary>
    [SessionObject]
    public sealed class SessionCacheContextEntry
    {
        [JsonIgnore, XmlIgnore]
        internal ISessionCacheContext SessionCacheContext { get; set; }

        public SerializationWrapper SessionCacheContextWrapper
        {
            get => SerializationWrapper.Create(this.SessionCacheContext, false);
            set
            {
                // A null wrapper leaves the current context as it is.
                if (value != null)
                {
                    SessionCacheContext = value.GetObject<ISessionCacheContext>();
                }
            }
        }
    }

    [SessionObject]//Must be a session object in order to called BeforeSnapshotRestoration 
    public partial class WorkflowScreenController : IBeforeSnapshotRestoration
    {
        /// <summary>
        /// Get also maps a null id to this key.
        /// </summary>
        internal static readonly string DefaultScreenId = string.Empty;

        private string _currentScreenId;

        /// <summary>
        /// Not serialized, so after a restore it starts null and DefaultScreen fills it again from
        /// the map.
        /// </summary>
        [JsonIgnore, XmlIgnore]
        private WorkflowScreen _defaultScreen;

        private ConcurrentDictionary<string, WorkflowScreen> _screens;

        internal WorkflowEngine Engine;

        internal WorkflowScreenController(WorkflowEngine engine)
        {
            this.InitializeEngine(engine);
        }

        public void BeforeSnapshotRestoration(WorkflowContext workflowContext)
        {
            InitializeEngine(workflowContext.Engine);
        }

        private void InitializeEngine(WorkflowEngine engine)
        {
            Engine = engine;
            // A map restored from a snapshot is kept as it is; only a fresh controller gets a new
            // map seeded with the default screen.
            if (this._screens == null)
            {
                this._screens = new ConcurrentDictionary<string, WorkflowScreen>();
                this._screens.TryAdd(DefaultScreenId, new WorkflowScreen(DefaultScreenId) { IsDefault = true });
            }
        }

        public void CloseScreen(string screenId)
        {
            WorkflowScreen workflowScreen = this.Get(screenId);

            // The id may be an extra key that Get registered for the default screen. That key is
            // removed, but the entry under the empty key and the screen's files and workers are
            // left alone.
            if (workflowScreen.IsDefault)
            {
                if (!string.IsNullOrEmpty(screenId))
                {
                    WorkflowScreen removedScreen;
                    this._screens.TryRemove(screenId, out removedScreen);
                }
                return;
            }

            // If either collection has items, both are appended to the default screen's temporary
            // files.
            if (!(workflowScreen.GetTemporaryFiles().IsCollectionNullOrEmpty()
                && workflowScreen.GetPendingFiles().IsCollectionNullOrEmpty()))
            {
                DefaultScreen.GetTemporaryFiles().SafeAddRange(workflowScreen.GetTemporaryFiles());
                DefaultScreen.GetTemporaryFiles().SafeAddRange(workflowScreen.GetPendingFiles());
            }

            foreach (BackgroundWorker backgroundWorker in workflowScreen.GetBackgroundWorkers())
            {
                // Idle workers are skipped; failed responses from the others are logged, not
                // thrown, so the screen is still removed.
                if (backgroundWorker.IsIdle)
                {
                    continue;
                }

                WorkflowContext workflowContext = backgroundWorker.CreateWorkflowContext();
                IWorkflowResponse response = WorkflowStates.ResolveResponse(backgroundWorker, workflowContext);
                if (!response.Succeeded)
                {
                    response.LogAsError(workflowContext);
                }
            }

            WorkflowScreen removingScreen;
            this._screens.TryRemove(screenId, out removingScreen);
        }

        internal int ScreenCount()
        {
            return this._screens.Count;
        }

        internal int SumScreens()
        {
            // A screen stored under several ids is counted once per id.
            return (int)this._screens.SafeSum(x => x.Value.GetBackgroundWorkers().Count);
        }

        private void ClearScreensNotMarkedAsDefault()
        {
            // The lazy query is enumerated while entries are removed, which ConcurrentDictionary
            // enumeration permits. Extra ids pointing at the default screen stay, because their
            // screen is still flagged default.
            IEnumerable<string> idsScreensNotMarkedAsDefault = this._screens
                .Where(kp => !kp.Value.IsDefault)
                .Select(kp => kp.Key);

            foreach (string idScreenNotMarkedAsDefault in idsScreensNotMarkedAsDefault)
            {
                WorkflowScreen screen;
                this._screens.TryRemove(idScreenNotMarkedAsDefault, out screen);
            }
        }

        internal void ResetScreens()
        {
            IEnumerable<string> idsScreensToRemove = this._screens
                .Where(kp => !kp.Value.IsDefault)
                .Select(kp => kp.Key);

            foreach (string idScreenToRemove in idsScreensToRemove)
            {
                WorkflowScreen screen;
                this._screens.TryRemove(idScreenToRemove, out screen);
            }

            // After this, CurrentScreen resolves to the default screen.
            this._currentScreenId = DefaultScreenId;
        }

        internal void ResetToDefault()
        {
            this.ForEachScreen((screenId, screen) => { });
            this.ResetScreens();
        }

        internal void SetDefaultScreen(WorkflowScreen workflowScreen)
        {
            // DefaultScreen is read before the new screen is stored, so the old default loses its
            // flag. Any extra ids still pointing at it then count as non-default for ResetScreens.
            this.DefaultScreen.IsDefault = false;
            workflowScreen.IsDefault = true;
            this._screens.AddOrUpdate(DefaultScreenId, workflowScreen, (k, v) => workflowScreen);
            _defaultScreen = workflowScreen;
        }

        public WorkflowScreen Get(string screenId)
        {
            if (!WorkflowConfiguration.EnableMultiScreenSupport)
            {
                // The id is ignored here; First throws if the map is empty.
                return _defaultScreen ?? _screens.Values.First();
            }

            WorkflowScreen screen;
            if (this._screens.TryGetValue(screenId ?? DefaultScreenId, out screen))
            {
                return screen;
            }

            WorkflowScreen defaultScreen = _defaultScreen;
            if (defaultScreen == null)
            {
                _screens.TryGetValue(DefaultScreenId, out defaultScreen);
            }

            if (defaultScreen == null)
            {
                throw new InvalidOperationException(Resource.YouMustCreateAScreenBeforeGettingIt);
            }

            //Case: The legacy
            if (_screens.Count == 1)
            {
                // Example: with the map {"": D}, Get("A") adds "A" pointing to D and returns D. A
                // later Get("B") sees two entries and reaches the clone below.
                screen = defaultScreen;
                _screens.AddOrUpdate(screenId ?? DefaultScreenId, screen, (k, v) => screen);
                return screen;
            }

            return this.CloneScreen(defaultScreen, screenId ?? DefaultScreenId);
        }

        internal void ForEachScreen(ScreenAction screenAction)
        {
            if (this._screens.IsCollectionNullOrEmpty())
            {
                return;
            }

            // Default-flagged entries, such as extra ids sharing the default screen, get the
            // action only once, for whichever one enumeration yields first. Every non-default
            // entry is visited.
            bool defaultScreenHandled = false;
            foreach (KeyValuePair<string, WorkflowScreen> keyValuePair in this._screens)
            {
                if (keyValuePair.Value.IsDefault)
                {
                    if (defaultScreenHandled)
                    {
                        continue;
                    }

                    defaultScreenHandled = true;
                }

                screenAction(keyValuePair.Key, keyValuePair.Value);
            }
        }

        [XmlIgnore, DebuggerHidden, JsonIgnore]
        internal string CurrentScreenId {  get => this._currentScreenId; set => this._currentScreenId = value; }

        /// <summary>
        /// The current screen.
        /// </summary>
        internal WorkflowScreen Model => Get(CurrentScreenId);

        [XmlIgnore, JsonIgnore, DebuggerHidden]
        public WorkflowScreen DefaultScreen
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            get
            {
                // Cached on the first read; with multi-screen support on, this is the entry under
                // the empty key.
                return _defaultScreen ?? (_defaultScreen = this.Get(DefaultScreenId));
            }
        }

        [XmlIgnore, DebuggerHidden, JsonIgnore]
        public WorkflowScreen CurrentScreen
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            get
            {
                // Not cached: each read resolves through Get, which may register a new id or clone
                // a screen.
                return this.Get(this._currentScreenId);
            }
        }

        internal ConcurrentDictionary<string, WorkflowScreen> Screens
        {
            // The setter replaces the whole map; InitializeEngine only creates a map when this is
            // null.
            get => this._screens;
            set => this._screens = value;
        }

        internal delegate void ScreenAction(string screenId, WorkflowScreen screen);
    }
}
