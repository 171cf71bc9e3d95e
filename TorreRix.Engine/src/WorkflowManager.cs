/*
 * Keeps a process-wide registry of workflow engine sessions keyed by engine guid, plus one current
 * session that CurrentEngine, IsInitialized and IsRunning read. Initialize has to run first: it
 * stores the form and control type lists, initializes the engine, sorts the engine assembly's
 * public types into XML model and contract lists, and starts reflection-cache priming on a
 * background task. The CreateWorkflowEngineEnvironment overloads, CreateEngineForWallet and
 * SwapWorkflow create or reuse sessions and load a workflow file into their engines, while
 * RemoveSession, LogoutSession, AtExit and Destroy take sessions down. Device, location, URL-token
 * and control-event entry points either look up one session by guid or walk a snapshot copy of the
 * dictionary, then forward to the engine, its screens or the session's location controller.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Dynamic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml.Serialization;
using TorreRix.Engine.Actions;
using TorreRix.Engine.BackgroundWorkers;
using TorreRix.Engine.Controllers.API.DispatchStore;
using TorreRix.Engine.Controllers.Configuration;
using TorreRix.Engine.Controls;
using TorreRix.Engine.Cryptology;
using TorreRix.Engine.Forms;
using TorreRix.Engine.ViewModels;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Attributes.Serialization;
using TorreRix.Engine.Core.Attributes.SessionPreservation;
using TorreRix.Engine.Core.Attributes.Security;
using TorreRix.Engine.Core.Enums.Os;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Data_Bases.DataContext;
using TorreRix.Engine.Resources;
using TorreRix.Engine.Resources.JavaScript;
using TorreRix.Engine.Tools;
using TorreRix.Engine.SessionPreservation;
using Newtonsoft.Json;
using TorreRix.Engine.Controllers;
using TorreRix.Engine.Controls.Authentication;
using TorreRix.Engine.Controls.Container;
using TorreRix.Engine.Controller;
using TorreRix.Engine.Data_Bases;

namespace TorreRix.Engine
{
    /// <summary>
    /// Processwork process manager.
    /// </summary>
    public static partial class WorkflowManager
    {
        /// <summary>
        /// Single static current session shared by every caller and not tied to a thread.
        /// CreateSession sets it for the first session only, CreateEngineForWallet sets it for a
        /// default account, and SetCurrentEngine and auto-login can switch it. RemoveSession
        /// reassigns it when the current session is removed, and Destroy clears it to null.
        /// </summary>
        private static EngineSession currentSession;
        /// <summary>
        /// Stays null until Initialize stores the caller's lists. IsRunning treats a null form or
        /// control list as not running, so these fields also act as the "Initialize was called"
        /// flag.
        /// </summary>
        private static List<Type> formTypes;
        private static List<Type> controlTypes;
        /// <summary>
        /// The model and contract lists are replaced with fresh empty lists only after engine
        /// initialization succeeds, so after a failed Initialize they keep whatever an earlier call
        /// left in them, or null.
        /// </summary>
        private static List<Type> xmlModelTypes;
        private static List<Type> xmlContractTypes;
        /// <summary>
        /// The reference is readonly but the collection is not. It starts with one worker type, and
        /// other code can add more.
        /// </summary>
        internal static readonly ICollection<Type> BackgroundWorkerTypes = new List<Type> { typeof(BackgroundWorker) };
        internal static readonly ICollection<Type> IncludeTypes = new List<Type> { typeof(Include) };
        /// <summary>
        /// Keyed by the engine's Guid. CreateSession rejects a duplicate key, so each engine
        /// appears at most once and FindSession, TryGetEngineByGuid and SetCurrentEngine resolve
        /// through this one map.
        /// </summary>
        private static readonly ConcurrentDictionary<string, EngineSession> sessions = new ConcurrentDictionary<string, EngineSession>();
        private static IServiceProvider serviceProvider;
        /// <summary>
        /// Pending URL-token requests keyed by UrlTokenRequest.Key. RegisterUrlToken fills the map
        /// and AutoLoginThroughUrlTokens drains it. The thread-safety flag is read once from
        /// configuration when this static field is initialized.
        /// </summary>
        private static readonly FlowDictionary<string, UrlTokenRequest> urlTokens = new FlowDictionary<string, UrlTokenRequest> { IsThreadSafe = !WorkflowConfiguration.DisableContainersThreadSafety };

        /// <summary>
        /// Throws whenever NoFallbackWorkflowEngine is configured, even if sessions exist.
        /// Otherwise returns the current session's engine, or null before any session was created
        /// or after Destroy.
        /// </summary>
        public static WorkflowEngine CurrentEngine
        {
            get
            {
                if (WorkflowConfiguration.NoFallbackWorkflowEngine)
                {
                    throw new InvalidOperationException(StreamStateHolder.GetString(-2038066981));
                }
                if (GetCurrentSession() != null)
                {
                    return GetCurrentSession().Engine;
                }
                return null;
            }
        }

        /// <summary>
        /// True only when a current session exists and its engine reports initialized. A session
        /// created but not yet initialized, or no session at all, gives false.
        /// </summary>
        public static bool IsInitialized
        {
            get { return GetCurrentSession() != null && Extension.IsInitialized(GetCurrentSession().Engine); }
        }

        /// <summary>
        /// Combines the checks in order: both type lists must have been stored by Initialize and
        /// the current engine must be initialized. After Destroy the lists remain set, but the null
        /// current session makes this false.
        /// </summary>
        public static bool IsRunning
        {
            get { return GetControlTypes() != null && GetFormTypes() != null && IsInitialized; }
        }

        private static EngineSession GetCurrentSession()
        {
            return currentSession;
        }

        private static void SetCurrentSession(EngineSession session)
        {
            currentSession = session;
        }

        internal static List<Type> GetFormTypes()
        {
            return formTypes;
        }

        private static void SetFormTypes(List<Type> types)
        {
            formTypes = types;
        }

        internal static List<Type> GetControlTypes()
        {
            return controlTypes;
        }

        private static void SetControlTypes(List<Type> types)
        {
            controlTypes = types;
        }

        internal static List<Type> GetXmlModelTypes()
        {
            return xmlModelTypes;
        }

        private static void SetXmlModelTypes(List<Type> types)
        {
            xmlModelTypes = types;
        }

        internal static List<Type> GetXmlContractTypes()
        {
            return xmlContractTypes;
        }

        private static void SetXmlContractTypes(List<Type> types)
        {
            xmlContractTypes = types;
        }

        /// <summary>
        /// Selects the session registered under the engine's guid. An engine that was never
        /// registered, or was already removed, leaves the current session unchanged without any
        /// error.
        /// </summary>
        internal static void SetCurrentEngine(WorkflowEngine engine)
        {
            EngineSession session;
            if (sessions.TryGetValue(engine.Guid, out session))
            {
                SetCurrentSession(session);
            }
        }

        /// <summary>
        /// Copies the concurrent dictionary into a plain Dictionary so that callers can add or
        /// remove sessions while iterating. AtExit, for example, removes each session through
        /// LogoutSession inside its own loop over this copy.
        /// </summary>
        private static ICollection<KeyValuePair<string, EngineSession>> GetSessionsSnapshot()
        {
            return new Dictionary<string, EngineSession>(sessions);
        }

        /// <summary>
        /// Stops workers through the registry. Sessions and their engines stay registered.
        /// </summary>
        public static void StopWorkflowBackgroundWorkers()
        {
            WorkerRegistry.StopAll();
        }

        [JsonIgnore]
        [XmlIgnore]
        public static IServiceProvider ServiceProvider
        {
            get { return serviceProvider; }
            set { serviceProvider = value; }
        }

        /// <summary>
        /// Warms reflection caches, in this order: every known workflow type (instance prewarm and
        /// cache), then a fixed set of base types, then the members and attributes of the frame
        /// element type, and finally the loaded engine-assembly types filtered by namespace. The
        /// array is passed by ref but never reassigned here. Initialize runs this on a background
        /// task, so nothing may depend on the caches being warm when Initialize returns.
        /// </summary>
        private static void PrimeTypes(ref Type[] types)
        {
            foreach (Type knownType in Workflow.GetKnownTypes())
            {
                ReflectionExtensions.PrewarmInstance(knownType);
                ReflectionExtensions.PrimeReflectionCaches(knownType);
            }
            ReflectionExtensions.PrimeReflectionCaches(Options.OptionsType);
            ReflectionExtensions.PrimeReflectionCaches(typeof(WorkflowTemplateAbstract));
            ReflectionExtensions.PrimeReflectionCaches(typeof(Workflow));
            ReflectionExtensions.PrimeReflectionCaches(typeof(FormBaseAbstract));
            ReflectionExtensions.PrimeReflectionCaches(typeof(FlowControl));
            // DoNothing only consumes the return value. The lookup runs for its side effect of
            // filling the property cache.
            Extension.DoNothing(ReflectionExtensions.GetCachedProperties(ReflectionExtensions.GetTypeHandle(typeof(IButtonColorSettings))));
            foreach (MemberInfo member in ReflectionExtensions.GetCachedMembers(ReflectionExtensions.GetTypeHandle(CloneableFrame.ElementMetierType)))
            {
                Extension.DoNothing(ReflectionExtensions.GetCachedAttributes(member));
            }

            // The three namespace prefixes come from three resolved format strings that all share
            // the same second argument, so they differ only in their format part.
            string namespaceA = string.Format(CultureInfo.InvariantCulture, StreamStateHolder.GetString(-2038067033), StreamStateHolder.GetString(-2037932340));
            string namespaceB = string.Format(CultureInfo.InvariantCulture, StreamStateHolder.GetString(-2038067118), StreamStateHolder.GetString(-2037932340));
            string namespaceC = string.Format(CultureInfo.InvariantCulture, StreamStateHolder.GetString(-2038067103), StreamStateHolder.GetString(-2037932340));
            foreach (Type type in types)
            {
                // Nested, namespace-less and open generic types are skipped; enums outside the
                // listed namespaces only have their members cached.
                if (ReflectionExtensions.IsNestedType(type) || type.Namespace == null || type.IsGenericTypeDefinition)
                {
                    continue;
                }
                // Prefix matching, so types in sub-namespaces of any of the three prefixes are
                // fully primed as well.
                if (type.Namespace.StartsWithAny(new string[] { namespaceA, namespaceB, namespaceC }))
                {
                    ReflectionExtensions.PrimeReflectionCaches(type);
                }
                else if (ReflectionExtensions.IsEnumType(type))
                {
                    Extension.DoNothing(ReflectionExtensions.GetCachedMembers(ReflectionExtensions.GetTypeHandle(type)));
                }
            }
        }

        /// <summary>
        /// Convenience overload that always loads wallet engine environments (loadWallets true).
        /// </summary>
        public static IWorkflowResponse Initialize<TWorkerType>(IPlatformSpecific os, IDataBaseSpecific api, List<Type> formTypes, List<Type> controlTypes) where TWorkerType : WorkflowBackgroundWorker, new()
        {
            return Initialize<TWorkerType>(os, api, formTypes, controlTypes, true);
        }

        /// <summary>
        /// Null type lists throw before any configuration or state is touched. The control list is
        /// stored by reference and then mutated, so the caller sees the two container types
        /// appended to its own list. TWorkerType must be a WorkflowBackgroundWorker with a
        /// parameterless constructor and is passed on to engine initialization.
        /// </summary>
        public static IWorkflowResponse Initialize<TWorkerType>(IPlatformSpecific os, IDataBaseSpecific api, List<Type> formTypes, List<Type> controlTypes, bool loadWallets) where TWorkerType : WorkflowBackgroundWorker, new()
        {
            if (formTypes == null)
            {
                throw new ArgumentNullException(StreamStateHolder.GetString(-2038067177));
            }
            if (controlTypes == null)
            {
                throw new ArgumentNullException(StreamStateHolder.GetString(-2038067192));
            }

            // Platform defaults are applied before type lists are stored and the engine is
            // initialized, since later steps read configuration.
            WorkflowConfiguration.ApplyPlatformDefaults(os);
            SetFormTypes(formTypes);
            SetControlTypes(controlTypes);
            // Section and user control containers are always added to the caller's control list,
            // which is mutated in place.
            GetControlTypes().Add(typeof(Section));
            GetControlTypes().Add(typeof(UserControlContainer));

            // On engine initialization failure nothing after this runs, leaving model and contract
            // lists unset.
            IWorkflowResponse response = WorkflowEngine.InitializeEngine<TWorkerType>(os, api);
            if (!response.Succeeded)
            {
                return response;
            }

            // Wallet accounts are reloaded on every successful initialization, independent of
            // loadWallets. That flag controls only whether engine environments are created for
            // them at the end.
            WorkflowWalletManager.ReloadAccounts();
            // Fresh lists on every successful call, so a second Initialize replaces earlier
            // classifications instead of appending to them.
            SetXmlModelTypes(new List<Type>());
            SetXmlContractTypes(new List<Type>());

            string modelNamespace = string.Format(CultureInfo.InvariantCulture, StreamStateHolder.GetString(-2038067139), StreamStateHolder.GetString(-2037932340));
            string contractNamespace = string.Format(CultureInfo.InvariantCulture, StreamStateHolder.GetString(-2038067153), StreamStateHolder.GetString(-2037932340));
            // The same type array is classified below and then handed to PrimeTypes, so the
            // priming task sees exactly the types loaded here.
            Type[] loadedTypes = WorkflowEngine.LoadEngineAssembly().GetTypes();
            foreach (Type type in loadedTypes)
            {
                // Types without a namespace are excluded from session-preservation registration as
                // well as from model and contract classification.
                if (type.Namespace == null)
                {
                    continue;
                }
                // Session-preservation types are registered before the public and non-abstract
                // filter, so nested or non-public types can still be registered.
                if (WorkflowConfiguration.EnableExperimentalSessionPreservationSupport && ReflectionExtensions.HasAttribute<SessionObjectAttribute>(type))
                {
                    SessionPreservationManager.RegisterType(type);
                }
                // Only public, concrete, top-level types reach the model and contract checks.
                if (!type.IsPublic || type.IsAbstract || ReflectionExtensions.IsNestedType(type))
                {
                    continue;
                }
                // Model namespace types need an XmlRoot or XmlType attribute; contract namespace
                // types need XmlType only.
                // The actions are model types too (the namespace above is a hidden string no namespace here carries).
                if (type.Namespace.SafeStartsWith(modelNamespace) || typeof(ProcessAction).IsAssignableFrom(type))
                {
                    // For example, a public concrete ProcessAction subclass with an XmlRoot
                    // attribute lands in the model list. The same class without XmlRoot or XmlType
                    // is dropped, and it is not considered for the contract list either, because
                    // the else branch only runs when the model test failed.
                    if (ReflectionExtensions.HasAttribute<XmlRootAttribute>(type) || ReflectionExtensions.HasAttribute<XmlTypeAttribute>(type))
                    {
                        GetXmlModelTypes().Add(type);
                    }
                }
                else if (type.Namespace.SafeStartsWith(contractNamespace) && ReflectionExtensions.HasAttribute<XmlTypeAttribute>(type))
                {
                    // A contract-namespace type that carries only XmlRoot is not added; contracts
                    // require XmlType.
                    GetXmlContractTypes().Add(type);
                }
            }

            // Runs only after both XML type lists are complete and after the engine initialized
            // successfully.
            Workflow.InitializeSerializer();
            // Priming runs on a background task after the serializer is initialized, so Initialize
            // returns before the caches are warm.
            MiscTools.RunTask(() => PrimeTypes(ref loadedTypes), StreamStateHolder.GetString(-2038066725));
            // Passing false skips creating the wallet engine environments, but the accounts were
            // still reloaded above.
            if (loadWallets)
            {
                WorkflowWalletManager.CreateWalletWorkflowEngineEnvironments();
            }
            return new WorkflowResponse { Succeeded = true };
        }

        /// <summary>
        /// Builds a new engine, applies the store-disable setting, registers the session under the
        /// engine's guid and makes it current when no current session exists yet. Each caller is
        /// responsible for calling RemoveSession if the later workflow load fails.
        /// </summary>
        private static EngineSession CreateSession()
        {
            EngineSession session = new EngineSession { Engine = new WorkflowEngine() };
            if (WorkflowConfiguration.DisableDrarenoStore)
            {
                session.Engine.DrarenoStoreEnabled = false;
            }
            // Engine guids must be unique across sessions; a collision throws instead of silently
            // replacing an existing session.
            if (!sessions.TryAdd(session.Engine.Guid, session))
            {
                throw new InvalidOperationException(StreamStateHolder.GetString(-2038066749));
            }
            // Only the first created session becomes current automatically; later sessions must be
            // selected explicitly.
            if (GetCurrentSession() == null)
            {
                SetCurrentSession(session);
            }
            return session;
        }

        /// <summary>
        /// Two paths, and both create a new session. When the workflow is cached or present on
        /// disk, the single-argument overload loads it. Otherwise a new session downloads the
        /// workflow from the store into the directory and then loads it. The workflow file name is
        /// a fixed resolved string combined with the directory.
        /// </summary>
        public static WorkflowEngine CreateWorkflowEngineEnvironment(string workflowDirectoryPath, string licenseCode, string workflowLicenseCode, string workflowName)
        {
            string workflowPath = Path.Combine(workflowDirectoryPath, StreamStateHolder.GetString(-2038069760));
            // The cache is checked before the file system, so a cached workflow is reused even
            // when the file itself is absent.
            if (Workflow.IsCached(workflowPath) || File.Exists(workflowPath))
            {
                // This call already registers a session and loads the existing file; the checks
                // below only decide whether to replace that workflow.
                WorkflowEngine engine = CreateWorkflowEngineEnvironment(workflowDirectoryPath);
                if (WorkflowConfiguration.DeveloperMode)
                {
                    return engine;
                }
                // Outside developer mode a cached workflow is reused only when both its name and
                // license code match; any mismatch deletes the compiled file and downloads a fresh
                // copy into the same path.
                if (engine.Workflow.Nom != workflowName || engine.Options.CodeLicence != licenseCode)
                {
                    // The context carries no screen id because no screen exists for this engine
                    // yet.
                    WorkflowContext context = Extension.CreateWorkflowContext(engine, false, (string)null);
                    engine.Workflow.DeleteCompiledFile(context);
                    // Downloads into the same path the deleted compiled file occupied. A failed
                    // download or load throws through the response's ThrowInvalidOperation.
                    IWorkflowResponse<bool> download = StoreCaches.DownloadWorkflow(engine, licenseCode, workflowLicenseCode, workflowName, workflowPath);
                    if (!download.Succeeded)
                    {
                        download.ThrowInvalidOperation(context);
                    }
                    WorkflowResponse<Workflow> loaded = Workflow.LoadWorkflowByMode(workflowPath, true, context);
                    if (!loaded.Succeeded)
                    {
                        loaded.ThrowInvalidOperation(context);
                    }
                    // SetWorkflow comes first, then the path is set on the engine's workflow, so
                    // the path ends up on the newly assigned workflow object. Every loading site
                    // here uses this same order.
                    engine.SetWorkflow(loaded.Data);
                    engine.Workflow.Path = workflowPath;
                }
                return engine;
            }

            // No cached or on-disk workflow exists here, so a new session is created and the
            // download must succeed before loading.
            EngineSession session = CreateSession();
            WorkflowContext sessionContext = Extension.CreateWorkflowContext(session.Engine, false, (string)null);
            IWorkflowResponse<bool> sessionDownload = StoreCaches.DownloadWorkflow(session.Engine, licenseCode, workflowLicenseCode, workflowName, workflowPath);
            if (!sessionDownload.Succeeded)
            {
                // Unregisters the failed session before throwing, so it does not linger. If it had
                // become current, RemoveSession moves current to another remaining session or
                // null.
                RemoveSession(session);
                sessionDownload.ThrowInvalidOperation(sessionContext);
            }
            WorkflowResponse<Workflow> sessionWorkflow = Workflow.LoadWorkflowByMode(workflowPath, true, sessionContext);
            if (!sessionWorkflow.Succeeded)
            {
                RemoveSession(session);
                sessionWorkflow.ThrowInvalidOperation(sessionContext);
            }
            session.Engine.SetWorkflow(sessionWorkflow.Data);
            session.Engine.Workflow.Path = workflowPath;
            return session.Engine;
        }

        /// <summary>
        /// Chooses what the engine shows after running: the first-launch flow, standard
        /// authentication, or execution of the first form by name with no parameter. The response
        /// may be null, and that is handled as a first launch.
        /// </summary>
        public static IWorkflowResponse RunEngineResponseHandling(WorkflowEngine engine, WorkflowEngine.RunEngineResponse runEngineResponse)
        {
            WorkflowContext context = Extension.CreateWorkflowContext(engine, false, (string)null);
            // A missing response, missing first form or first launch all route to the first-launch
            // flow before any authentication check.
            if (runEngineResponse == null || runEngineResponse.FirstForm == null || DrarenoStoreFirstLaunchController.IsFirstLaunch(engine))
            {
                return WorkflowEngine.PlatformSpecific.SwitchToFirstLaunch(context);
            }
            // Environment swapping forces standard authentication even when state was restored;
            // otherwise it is required only when state was not restored and the option is on.
            if (WorkflowWalletManager.AllowEnvironmentSwapping || !runEngineResponse.IsStateRestored && engine.Options.ActiverAuthentificationStandard)
            {
                return WorkflowEngine.PlatformSpecific.SwitchToStandardAuthState(context);
            }
            // Reached only with a non-null response and first form, no first launch, swapping
            // disallowed, and either restored state or standard authentication off.
            return WorkflowEngine.Exec(runEngineResponse.FirstForm.Name, context, (object)null);
        }

        /// <summary>
        /// Builds an engine for a wallet account in its own workflow subdirectory, creating the
        /// directory when missing. It loads the workflow file there, copies the account's license
        /// codes and login credentials into the engine options, and then runs a compile cycle.
        /// </summary>
        internal static WorkflowEngine CreateEngineForWallet(WalletAccount account)
        {
            string directoryPath = WorkflowEngine.PlatformSpecific.ResolveWorkflowDirectoryPath(account.WorkFlowFilesSubDirectoryName);
            // The session is registered before the workflow loads, so a failed load must remove it
            // again before throwing.
            EngineSession session = CreateSession();
            if (!Directory.Exists(directoryPath))
            {
                Directory.CreateDirectory(directoryPath);
            }

            WorkflowContext context = Extension.CreateWorkflowContext(session.Engine, false, (string)null);
            string workflowPath = Path.Combine(directoryPath, StreamStateHolder.GetString(-2038069760));
            // Passes false as the second load argument, unlike the other load sites here, which
            // pass true.
            WorkflowResponse<Workflow> loaded = Workflow.LoadWorkflowByMode(workflowPath, false, context);
            if (!loaded.Succeeded)
            {
                RemoveSession(session);
                loaded.ThrowInvalidOperation(context);
            }

            session.Engine.SetWorkflow(loaded.Data);
            session.Engine.Workflow.Path = workflowPath;
            // The options are written before RunCompileCycle, so the compile cycle already runs
            // with the account's license codes and credentials in place.
            session.Engine.Options.CodeLicence = account.LicenseCode;
            session.Engine.Options.ApplicationStore.CodeLicenceWorkflow = account.WorkflowLicenseCode;
            session.Engine.Options.IdentifiantParDefaut = account.Login;
            session.Engine.Options.MotDePasseParDefaut = account.Password;
            session.Engine.RunCompileCycle(false, false);
            // A default wallet account overrides whichever session was current before.
            if (account.IsDefault)
            {
                SetCurrentSession(session);
            }
            return session.Engine;
        }

        /// <summary>
        /// Removes the session without running CloseApplication, unlike Logout. An unknown guid is
        /// ignored.
        /// </summary>
        public static void ForceRemoveSession(string guid)
        {
            EngineSession session = FindSession(guid);
            if (session != null)
            {
                RemoveSession(session);
            }
        }

        /// <summary>
        /// Removal and reassignment are two separate steps. TryRemove reports false for a session
        /// already gone, and then current is left as it is.
        /// </summary>
        private static void RemoveSession(EngineSession session)
        {
            EngineSession removed;
            // Current session is reassigned only when the removed session was current; with no
            // sessions left the current session becomes null or the first remaining one.
            if (sessions.TryRemove(session.Engine.Guid, out removed) && GetCurrentSession() == removed)
            {
                // SafeFirstItem takes whichever value the concurrent dictionary enumerates first.
                // That order is unspecified, so it is not necessarily the oldest session.
                SetCurrentSession(sessions.Values.SafeFirstItem());
            }
        }

        /// <summary>
        /// Always registers a new session and loads the workflow file from the directory, with no
        /// store download and no name or license check. A failed load unregisters the session and
        /// throws.
        /// </summary>
        public static WorkflowEngine CreateWorkflowEngineEnvironment(string workflowDirectoryPath)
        {
            EngineSession session = CreateSession();
            WorkflowContext context = Extension.CreateWorkflowContext(session.Engine, false, (string)null);
            string workflowPath = Path.Combine(workflowDirectoryPath, StreamStateHolder.GetString(-2038069760));
            WorkflowResponse<Workflow> loaded = Workflow.LoadWorkflowByMode(workflowPath, true, context);
            if (!loaded.Succeeded)
            {
                RemoveSession(session);
                loaded.ThrowInvalidOperation(context);
            }
            session.Engine.SetWorkflow(loaded.Data);
            session.Engine.Workflow.Path = workflowPath;
            return session.Engine;
        }

        /// <summary>
        /// Order matters: the request dispatcher is shut down first, then current is cleared, then
        /// every engine from a snapshot is disposed, and only then is the map emptied. The stored
        /// type lists are kept, so IsRunning is false afterwards only because no current session
        /// remains.
        /// </summary>
        public static void Destroy()
        {
            RequestDispatcher.Shutdown(false);
            SetCurrentSession(null);
            foreach (KeyValuePair<string, EngineSession> pair in GetSessionsSnapshot())
            {
                Extension.SafeDispose(pair.Value.Engine);
            }
            sessions.Clear();
        }

        /// <summary>
        /// A null, empty or whitespace guid returns null before the lookup;
        /// ConcurrentDictionary.TryGetValue would throw ArgumentNullException on a null key.
        /// </summary>
        public static WorkflowEngine TryGetEngineByGuid(string guid)
        {
            if (guid.IsNullOrWhiteSpace())
            {
                return null;
            }
            EngineSession session = FindSession(guid);
            if (session != null)
            {
                return session.Engine;
            }
            return null;
        }

        /// <summary>
        /// Returns null for an unknown guid. A null guid is not guarded here and reaches
        /// TryGetValue unchanged.
        /// </summary>
        private static EngineSession FindSession(string guid)
        {
            EngineSession session;
            if (sessions.TryGetValue(guid, out session))
            {
                return session;
            }
            return null;
        }

        /// <summary>
        /// For each session that the cache predicate selects, deletes the stored state named by its
        /// workflow. A null response is turned into a failed user-error response so that it is
        /// logged like any other failure. Failures are only logged, and the loop continues with the
        /// next session.
        /// </summary>
        public static void DeleteWorkflowEngineEnvironmentStates()
        {
            foreach (KeyValuePair<string, EngineSession> pair in GetSessionsSnapshot().Where(DelegateCache.Instance.CanDeleteState))
            {
                IWorkflowResponse response = WorkflowEngine.DataBase.DeleteState(pair.Value.Engine.Workflow.StateName);
                if (response == null)
                {
                    response = new WorkflowResponse
                    {
                        Succeeded = false,
                        IsUserError = true,
                        UserFriendlyErrorMessage = StreamStateHolder.GetString(-2037940703)
                    };
                }
                if (!response.Succeeded)
                {
                    response.LogAsError(Extension.CreateWorkflowContext(pair.Value.Engine, false, (string)null));
                }
            }
        }

        /// <summary>
        /// Reloads and restores state for each selected session with a context that has no screen.
        /// Failures are logged per session and do not stop the loop or reach the caller.
        /// </summary>
        internal static void ValidateAllStates()
        {
            foreach (KeyValuePair<string, EngineSession> pair in GetSessionsSnapshot().Where(DelegateCache.Instance.CanValidateState))
            {
                WorkflowContext context = Extension.CreateWorkflowContext(pair.Value.Engine, false, (string)null);
                IWorkflowResponse response = State.LoadAndRestoreState(false, context);
                if (!response.Succeeded)
                {
                    response.LogAsError(context);
                }
            }
        }

        /// <summary>
        /// False when there are no sessions or none passes both predicates; Any stops at the first
        /// session that requires GPS.
        /// </summary>
        public static bool IsGpsRequired()
        {
            return GetSessionsSnapshot()
                .Where(DelegateCache.Instance.FilterGpsRequired)
                .Any(DelegateCache.Instance.TestGpsRequired);
        }

        /// <summary>
        /// Same shape as IsGpsRequired, using the RFID predicates.
        /// </summary>
        public static bool IsRfidRequired()
        {
            return GetSessionsSnapshot()
                .Where(DelegateCache.Instance.FilterRfidRequired)
                .Any(DelegateCache.Instance.TestRfidRequired);
        }

        /// <summary>
        /// For each registered token, finds every session the token matches and either runs the
        /// workflow's auto-login process directly, when localization is ready, or starts a
        /// background login with the token. Each processed token is then removed from the table.
        /// </summary>
        public static void AutoLoginThroughUrlTokens()
        {
            // Iterates a copy of the token table so that entries can be removed inside the loop
            // without disturbing the enumeration.
            foreach (KeyValuePair<string, UrlTokenRequest> tokenEntry in (Dictionary<string, UrlTokenRequest>)urlTokens.SafeCopy())
            {
                // A new state object per token, so the MatchesSession predicate used below sees
                // only this token.
                AutoLoginState state = new AutoLoginState();
                state.TokenEntry = tokenEntry;
                foreach (KeyValuePair<string, EngineSession> pair in GetSessionsSnapshot().Where(state.MatchesSession))
                {
                    EngineSession session = pair.Value;
                    // When localization is ready the session is live and the token is handed to
                    // the workflow's auto-login process; otherwise login runs on a background task
                    // with the token and session.
                    if (session.Engine.GetLocalizationService().IsReady())
                    {
                        // Switching the current session triggers a reload of its current form so
                        // the screen shown matches the session that received the link.
                        if (GetCurrentSession() != session)
                        {
                            SetCurrentSession(session);
                            GetCurrentSession().Engine.ReloadCurrentForm();
                        }
                        if (session.Engine.Workflow != null && !session.Engine.Workflow.OnAutoLoginThroughUrlTokens.IsNullOrWhiteSpace())
                        {
                            string processName = session.Engine.Workflow.OnAutoLoginThroughUrlTokens;
                            // This context passes true and the session's current screen id, which
                            // was just reloaded if the session changed.
                            WorkflowContext context = Extension.CreateWorkflowContext(session.Engine, true, session.Engine.ScreenController.CurrentScreenId);
                            WorkflowStates.LabelState labelState = new WorkflowStates.LabelState();
                            // The Parameter is the optional third URL segment and is null when the
                            // link had only a key and a token.
                            labelState.SetData(state.TokenEntry.Value.Parameter);
                            WorkflowStates.ResolveResponse(processName, context, labelState);
                        }
                    }
                    else
                    {
                        // Bundles the token and session so the background task can log in without
                        // depending on loop variables.
                        TokenLoginContext loginContext = new TokenLoginContext { Token = state.TokenEntry.Value, Session = session };
                        MiscTools.RunTask(new Action(loginContext.LoginWithToken), StreamStateHolder.GetString(-2038066715));
                    }
                }
                // The token is removed after every matching session was processed, even if none
                // matched, so a link is consumed exactly once.
                urlTokens.Remove(state.TokenEntry.Key);
            }
        }

        /// <summary>
        /// Finds the marker case-insensitively, at its first occurrence, and splits what follows
        /// it. For example, a tail of "k1/t1/p1" yields Key "k1", Token "t1" and Parameter "p1";
        /// "k1/t1" leaves Parameter null; "k1" returns false. A null or blank URL, or one without
        /// the marker, returns false, but a blank tail after the marker throws instead.
        /// </summary>
        public static bool RegisterUrlToken(string url)
        {
            if (url.IsNullOrWhiteSpace())
            {
                return false;
            }
            int index = url.IndexOf(StreamStateHolder.GetString(-2037945078), StringComparison.OrdinalIgnoreCase);
            if (index < 0)
            {
                return false;
            }
            // Skips the whole marker found at index (it was taken to be six characters long, which
            // the marker's text here is not).
            string tokenPart = url.Substring(index + StreamStateHolder.GetString(-2037945078).Length);
            if (tokenPart.IsNullOrWhiteSpace())
            {
                throw new InvalidOperationException(StreamStateHolder.GetString(-2038066811));
            }
            // Both forward and back slashes split the token part, so "key/token/param" and
            // "key\token\param" give the same request; segments after the third are ignored.
            string[] parts = tokenPart.Split(new char[] { '/', '\\' });
            // Created before the segment count check, but added to the table only after the check
            // passes.
            UrlTokenRequest request = new UrlTokenRequest();
            // Fewer than two segments means there is no token, so the link is refused without
            // registering anything.
            if (parts.Length < 2)
            {
                return false;
            }
            // An empty leading segment is kept as an empty key; for example "/t1" gives Key "" and
            // Token "t1".
            request.Key = parts[0];
            request.Token = parts[1];
            if (parts.Length > 2)
            {
                request.Parameter = parts[2];
            }
            // Set replaces any earlier request with the same key, so only the latest link per key
            // is kept until auto-login consumes it.
            urlTokens.Set(request.Key, request);
            return true;
        }

        /// <summary>
        /// Recompiles the engine's current workflow from the store and puts the user back on a
        /// sensible screen. With the store disabled it returns success and changes nothing. A
        /// compile or preload exception restores the captured screen definitions and returns a
        /// response built from the exception.
        /// </summary>
        public static IWorkflowResponse UpdateCurrentWorkflowFromStore(WorkflowEngine engine)
        {
            if (WorkflowConfiguration.DisableDrarenoStore)
            {
                return new WorkflowResponse { Succeeded = true };
            }

            // The context is bound to the engine's current screen, so the definitions captured and
            // checked below are that screen's.
            WorkflowContext context = Extension.CreateWorkflowContext(engine, false, engine.ScreenController.CurrentScreenId);
            // Screen definitions are captured before recompiling so they can be put back if the
            // compile or preload throws.
            FlowDictionary<string, INamed> definitions = context.Screen.GetDefinitions();
            FormBaseAbstract menuForm = engine.GetMenuForm(context);
            try
            {
                if (menuForm != null)
                {
                    // The menu form is detached before recompiling. The detach is inside the try
                    // block, so if it throws, the definitions are restored too.
                    menuForm.InternalDettach(context, true);
                }
                engine.RunCompileCycle(true, true);
                engine.PreloadApiData(context);
            }
            catch (Exception exception)
            {
                context.Screen.SetDefinitions(definitions);
                return new WorkflowResponse(exception);
            }

            // Staying on standard authentication with the option still enabled needs no further
            // navigation.
            if (context.Screen.FormName == WorkflowEngine.StandardAuthentification && engine.Workflow.Options.ActiverAuthentificationStandard)
            {
                return new WorkflowResponse { Succeeded = true };
            }
            // If the current form still exists after recompiling, its process is re-run; otherwise
            // transactions are reset and the user is sent to authentication or the first form.
            if (context.Screen.GetDefinitions().ContainsKey(context.Screen.FormName))
            {
                // When the current form survived the recompile, its process runs again in place,
                // with no reset and no authentication.
                return WorkflowStates.ExecuteProcess(context);
            }

            // A failed transaction reset is only logged; navigation to authentication or the first
            // form still happens.
            IWorkflowResponse resetResponse = new ResetTransactions().Do(context);
            if (!resetResponse.Succeeded)
            {
                resetResponse.LogAsError(context);
            }
            if (engine.Workflow.Options.ActiverAuthentificationStandard)
            {
                return engine.SwitchToStandardAuth(context);
            }
            return WorkflowEngine.Exec(engine.Workflow.FirstForm, context, (object)null);
        }

        /// <summary>
        /// Reloads the workflow from the engine's current path without the store and recompiles it.
        /// It saves and restores the form contexts, then returns to the same form when it still
        /// exists, or resets transactions and goes to authentication or the first form. A failed
        /// load is returned as is, with the engine unchanged.
        /// </summary>
        public static IWorkflowResponse TryReloadWorkflow(WorkflowEngine engine)
        {
            WorkflowContext context = Extension.CreateWorkflowContext(engine, false, engine.ScreenController.CurrentScreenId);
            // The form name is read before anything is reloaded, so later checks use the form that
            // was showing before the reload.
            string formName = context.Screen.FormName;
            WorkflowResponse<Workflow> loaded = Workflow.LoadWorkflowByMode(engine.Workflow.Path, true, context);
            if (!loaded.Succeeded)
            {
                return loaded;
            }

            // Form contexts are serialized to JSON before the new workflow is set so they survive
            // the recompile and can be restored afterwards.
            string formContexts = JsonTools.Serialize((object)context.Screen.WorkflowContexts.FormContextes, context);
            // The path is copied onto the new workflow before SetWorkflow, so the engine keeps
            // pointing at the same file.
            loaded.Data.Path = engine.Workflow.Path;
            engine.SetWorkflow(loaded.Data);
            // Captured after SetWorkflow but before the compile cycle, so a failure restores the
            // screen definitions as they were before recompiling.
            FlowDictionary<string, INamed> definitions = context.Screen.GetDefinitions();
            bool storeEnabled = engine.DrarenoStoreEnabled;
            // The store is disabled during the recompile and always restored in finally, so the
            // reload uses the file on disk only.
            engine.DrarenoStoreEnabled = false;
            try
            {
                FormBaseAbstract menuForm = engine.GetMenuForm(context);
                if (menuForm != null)
                {
                    menuForm.InternalDettach(context, true);
                }
                engine.RunCompileCycle(true, true);
                engine.PreloadApiData(context);
            }
            catch (Exception exception)
            {
                context.Screen.SetDefinitions(definitions);
                return new WorkflowResponse(exception);
            }
            finally
            {
                engine.DrarenoStoreEnabled = storeEnabled;
            }

            // Returns before the saved form contexts are put back, so on the standard
            // authentication form the contexts set by the recompile remain.
            if (formName == WorkflowEngine.StandardAuthentification && engine.Workflow.Options.ActiverAuthentificationStandard)
            {
                return new WorkflowResponse { Succeeded = true };
            }

            // Replaces the contexts produced by the recompile with the ones saved before it, so
            // forms get their earlier data back.
            context.Screen.WorkflowContexts.FormContextes = JsonTools.Deserialize<FlowDictionary<string, FormBaseAbstract.FormContextClass>>(formContexts, context);
            if (context.Screen.GetDefinitions().ContainsKey(formName))
            {
                WorkflowStates.LabelState labelState = new WorkflowStates.LabelState();
                // Indexing assumes the restored contexts contain an entry for the form name that
                // still exists in the definitions.
                labelState.SetData(context.Screen.WorkflowContexts.FormContextes[formName].DataSourceObject);
                // The surviving form is resolved with its restored data source and its own name as
                // the label state.
                labelState.SetFormName(formName);
                return WorkflowStates.ResolveResponse(formName, context, labelState);
            }

            IWorkflowResponse resetResponse = new ResetTransactions().Do(context);
            if (!resetResponse.Succeeded)
            {
                resetResponse.LogAsError(context);
            }
            if (engine.Workflow.Options.ActiverAuthentificationStandard)
            {
                return engine.SwitchToStandardAuth(context);
            }
            return WorkflowEngine.Exec(engine.Workflow.FirstForm, context, (object)null);
        }

        /// <summary>
        /// Loads the workflow in the given directory onto an already registered engine, compiles
        /// it, runs the engine and updates geolocation. A failed load throws before the engine is
        /// touched, and an unregistered engine throws after a successful load.
        /// </summary>
        public static WorkflowEngine.RunEngineResponse SwapWorkflow(WorkflowEngine workflowEngine, string workflowDirectoryPath)
        {
            string workflowPath = Path.Combine(workflowDirectoryPath, StreamStateHolder.GetString(-2038069760));
            WorkflowContext context = Extension.CreateWorkflowContext(workflowEngine, false, (string)null);
            WorkflowResponse<Workflow> loaded = Workflow.LoadWorkflowByMode(workflowPath, true, context);
            if (!loaded.Succeeded)
            {
                loaded.ThrowInvalidOperation(context);
            }

            // The engine must belong to a registered session; swapping a workflow onto an unknown
            // engine throws after the load already succeeded.
            EngineSession session = FindSession(workflowEngine.Guid);
            if (session == null)
            {
                throw new InvalidOperationException(StreamStateHolder.GetString(-2038066766));
            }
            session.Engine.SetWorkflow(loaded.Data);
            session.Engine.Workflow.Path = workflowPath;
            // After compiling, the engine is run and its geolocation refreshed, so the caller
            // receives the run response of the new workflow.
            session.Engine.RunCompileCycle(false, true);
            // Run comes after the compile cycle and before the geolocation update; the run
            // response is captured first and returned unchanged.
            WorkflowEngine.RunEngineResponse response = session.Engine.Run();
            session.Engine.UpdateGeolocation();
            return response;
        }

        public static void OnRfidTagReaded(ICollection<RfidTag> tags)
        {
            Extension.Todo(tags);
        }

        /// <summary>
        /// Applies the permission to every session the cache predicate selects; the others keep
        /// their tracking state.
        /// </summary>
        public static void SetGpsPermissionState(bool isAllowed)
        {
            foreach (KeyValuePair<string, EngineSession> pair in GetSessionsSnapshot().Where(DelegateCache.Instance.FilterGpsPermission))
            {
                pair.Value.Engine.SetGpsTracking(isAllowed);
            }
        }

        /// <summary>
        /// Enabling power saving suspends GPS (true) on the selected sessions, and disabling
        /// resumes it.
        /// </summary>
        public static void SetPowerSavingModeState(bool isEnabled)
        {
            foreach (KeyValuePair<string, EngineSession> pair in GetSessionsSnapshot().Where(DelegateCache.Instance.FilterPowerSaving))
            {
                pair.Value.Engine.SetGpsSuspended(isEnabled);
            }
        }

        /// <summary>
        /// Runs on a background task, so the caller returns before any session has handled the day
        /// change.
        /// </summary>
        public static void NotifyDayChanged()
        {
            MiscTools.RunTask(new Action(DelegateCache.Instance.OnDayChanged), StreamStateHolder.GetString(-2038066860));
        }

        /// <summary>
        /// Background task, like NotifyDayChanged; nothing is awaited here.
        /// </summary>
        public static void NotifyCraddleConnected()
        {
            MiscTools.RunTask(new Action(DelegateCache.Instance.OnCraddleConnected), StreamStateHolder.GetString(-2038066819));
        }

        public static void NotifyCraddleDisconnected()
        {
            MiscTools.RunTask(new Action(DelegateCache.Instance.OnCraddleDisconnected), StreamStateHolder.GetString(-2038066848));
        }

        /// <summary>
        /// Logs out one session without exiting the application.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IWorkflowResponse Logout(string guid)
        {
            return LogoutSession(guid, false);
        }

        /// <summary>
        /// An unknown guid counts as already logged out. A failed close keeps the session
        /// registered.
        /// </summary>
        private static IWorkflowResponse LogoutSession(string guid, bool exitApplication)
        {
            EngineSession session = FindSession(guid);
            if (session == null)
            {
                return new WorkflowResponse { Succeeded = true };
            }
            // Only an initialized engine gets a CloseApplication run. An uninitialized one is
            // removed directly.
            if (Extension.IsInitialized(session.Engine))
            {
                // The wait screen is off and the pre-close check is disabled, so closing does not
                // stop to ask the user.
                IWorkflowResponse response = new CloseApplication
                {
                    ExitApplication = exitApplication,
                    AutoWaitScreen = false,
                    DisablePreCloseCheck = true
                }.Do(Extension.CreateWorkflowContext(session.Engine, true, session.Engine.ScreenController.CurrentScreenId));
                if (!response.Succeeded)
                {
                    return response;
                }
            }
            RemoveSession(session);
            return new WorkflowResponse { Succeeded = true };
        }

        /// <summary>
        /// Stops at the first session that fails to close, leaving later sessions open and the
        /// application running.
        /// </summary>
        public static IWorkflowResponse AtExit(bool closeApplication)
        {
            // Iterates a snapshot because each successful LogoutSession removes its entry from the
            // live map.
            foreach (KeyValuePair<string, EngineSession> pair in GetSessionsSnapshot())
            {
                IWorkflowResponse response = LogoutSession(pair.Key, closeApplication);
                if (!response.Succeeded)
                {
                    return response;
                }
            }
            // The application is exited only after every session closed successfully.
            if (closeApplication)
            {
                WorkflowEngine.PlatformSpecific.ApplicationExit(false);
            }
            return new WorkflowResponse { Succeeded = true };
        }

        /// <summary>
        /// Sends one UpdateCurrentValue event per entry through CallControlEvent and discards the
        /// results. A failing value update is only logged there, but an unknown control id throws
        /// outside ASP.NET Core and stops the remaining entries.
        /// </summary>
        public static void UpdateControlsCurrentValues(WorkflowEngine engine, IEnumerable<UpdateControlCurrentValue> values, string screenId, Dictionary<string, string> additionnalHttpRequestHeaders)
        {
            foreach (UpdateControlCurrentValue value in values)
            {
                CallControlEvent(new CallControlEventParameter
                {
                    Engine = engine,
                    ControlId = value.ControlId,
                    EventType = ControlEventTypeEnum.UpdateCurrentValue,
                    EventParameter = value.Value,
                    ScreenId = screenId,
                    AdditionnalHttpRequestHeaders = additionnalHttpRequestHeaders
                });
            }
        }

        /// <summary>
        /// Same as the list overload, with dictionary keys used as control ids.
        /// </summary>
        public static void UpdateControlsCurrentValues(WorkflowEngine engine, IDictionary<string, string> values, string screenId, Dictionary<string, string> additionnalHttpRequestHeaders)
        {
            foreach (KeyValuePair<string, string> value in values)
            {
                CallControlEvent(new CallControlEventParameter
                {
                    Engine = engine,
                    ControlId = value.Key,
                    EventType = ControlEventTypeEnum.UpdateCurrentValue,
                    EventParameter = value.Value,
                    ScreenId = screenId,
                    AdditionnalHttpRequestHeaders = additionnalHttpRequestHeaders
                });
            }
        }

        /// <summary>
        /// Walks every screen definition that is a FormBaseAbstract. It adds the form itself when
        /// its non-blank group is listed, then adds grouped controls found inside it when it is a
        /// graphical container. A form therefore appears before its own children, and non-form
        /// definitions are skipped.
        /// </summary>
        public static List<FlowControl> GetControlsByGroupIds(WorkflowScreen workflowScreen, List<string> groupIds)
        {
            List<FlowControl> controls = new List<FlowControl>();
            foreach (KeyValuePair<string, INamed> definition in workflowScreen.GetDefinitions())
            {
                FormBaseAbstract form = definition.Value as FormBaseAbstract;
                if (form == null)
                {
                    continue;
                }
                if (!form.Group.IsNullOrWhiteSpace() && groupIds.Contains(form.Group))
                {
                    controls.Add(form);
                }
                IGraphicalContainer container = form as IGraphicalContainer;
                if (container != null)
                {
                    List<FlowControl> groupControls = GenericContainerExtensions.CollectControlsByGroup(container, groupIds);
                    if (!CollectionExtensions.IsCollectionNullOrEmpty(groupControls))
                    {
                        controls.AddRange(groupControls);
                    }
                }
            }
            return controls;
        }

        /// <summary>
        /// A null or empty id list gives an empty list. Unknown ids are skipped, results follow the
        /// order of ids, and a repeated id adds the control again.
        /// </summary>
        public static List<FlowControl> GetControlsByIds(WorkflowScreen screen, List<string> ids)
        {
            List<FlowControl> controls = new List<FlowControl>();
            if (CollectionExtensions.IsCollectionNullOrEmpty(ids))
            {
                return controls;
            }
            foreach (string id in ids)
            {
                FlowControl control = GetControlById(screen, id);
                if (control != null)
                {
                    controls.Add(control);
                }
            }
            return controls;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static FlowControl GetControlById(WorkflowScreen screen, string id)
        {
            FlowControl control;
            screen.Controls.TryGetValue(id, out control);
            return control;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static WorkflowStateChangeResult NotifyScreenClosed(WorkflowEngine engine, string screenId)
        {
            engine.ScreenController.CloseScreen(screenId);
            return new WorkflowStateChangeResult(null);
        }

        /// <summary>
        /// Re-resolves the screen only when the orientation actually changed; an unchanged
        /// orientation returns the context without running anything.
        /// </summary>
        public static WorkflowStateChangeResult NotifyScreenOrientationChanged(WorkflowEngine engine, DeviceOrientationEnum orientation, string screenId)
        {
            WorkflowContext context = Extension.CreateWorkflowContext(engine, true, screenId);
            if (context.Screen.Orientation == orientation)
            {
                return new WorkflowStateChangeResult(context);
            }
            context.Screen.Orientation = orientation;
            WorkflowStates.ResolveResponse(context, (object)null);
            return new WorkflowStateChangeResult(context);
        }

        /// <summary>
        /// With multi-screen support off, returns a result without a context. Otherwise it executes
        /// the screen's regular form only when the screen has one and still has no controls, which
        /// means the screen is shown for the first time.
        /// </summary>
        public static WorkflowStateChangeResult NewScreenOpened(WorkflowEngine engine, string screenId)
        {
            if (!WorkflowConfiguration.EnableMultiScreenSupport)
            {
                return new WorkflowStateChangeResult(null);
            }
            WorkflowContext context = Extension.CreateWorkflowContext(engine, true, screenId);
            if (context.Screen.RegularFormName != null && CollectionExtensions.IsCollectionNullOrEmpty(context.Screen.Controls))
            {
                WorkflowEngine.Exec(context.Screen.RegularFormName, context, (object)null);
            }
            return new WorkflowStateChangeResult(context);
        }

        /// <summary>
        /// Checks, in order, that the parameter, its screen id and its engine are present, each
        /// with its own exception. Without an OnExternalCall process it returns the context without
        /// running anything. Otherwise it converts the data into key/value view models, flags them,
        /// and runs the process with the data in a busy state. The returned context does not depend
        /// on the process result.
        /// </summary>
        public static WorkflowStateChangeResult ExecWorkflowProcessFromExternalCall(WorkflowExternalCalParameters parameter)
        {
            ExternalCallState state = new ExternalCallState();
            if (parameter == null)
            {
                throw new ArgumentNullException(StreamStateHolder.GetString(-2038066944));
            }
            if (parameter.ScreenId == null)
            {
                throw new InvalidOperationException(StreamStateHolder.GetString(-2038066891));
            }
            WorkflowEngine engine = parameter.Engine;
            if (engine == null)
            {
                throw new InvalidOperationException(StreamStateHolder.GetString(-2038066468));
            }

            state.Context = Extension.CreateWorkflowContext(engine, true, parameter.ScreenId);
            if (engine.Workflow.OnExternalCall.IsNullOrWhiteSpace())
            {
                return new WorkflowStateChangeResult(state.Context);
            }

            // The conversion goes through the state object's converter method, so a converter is
            // created per call.
            List<KeyValueViewModel> data = CollectionExtensions.SafeConvertAll<KeyValuePair<string, string>, KeyValueViewModel>(
                parameter.Data,
                new CollectionExtensions.GenericCollectionConverter<KeyValuePair<string, string>, KeyValueViewModel>(state.ToKeyValueViewModel));
            ViewModelBase.SetViewModelsFlags(state.Context, data, (object)null);

            WorkflowStates.BusyState busyState = new WorkflowStates.BusyState(null);
            busyState.SetData(data);
            // Passes true and no control, so the process runs at workflow level rather than for a
            // control.
            WorkflowStates.ExecuteProcess(engine.Workflow.OnExternalCall, true, (FlowControl)null, state.Context, busyState);
            return new WorkflowStateChangeResult(state.Context);
        }

        /// <summary>
        /// Dispatches a client event in this order: screen close, orientation change, timer tick,
        /// screen on standard authentication, unknown control, value update, disabled control, busy
        /// screen, and finally the control's own handler. Each of these early cases returns without
        /// reaching the control.
        /// </summary>
        public static WorkflowStateChangeResult CallControlEvent(CallControlEventParameter parameter)
        {
            if (parameter == null)
            {
                throw new ArgumentNullException(StreamStateHolder.GetString(-2038066435));
            }
            if (parameter.EventType == ControlEventTypeEnum.ScreenClosed)
            {
                return NotifyScreenClosed(parameter.Engine, parameter.ScreenId);
            }
            if (parameter.EventType == ControlEventTypeEnum.ScreenOrientationChanged)
            {
                // Orientation may arrive as the enum itself or as its string name.
                DeviceOrientationEnum? orientation = parameter.EventParameter as DeviceOrientationEnum?;
                // A boxed enum is used as is. A string is converted by name, and any other payload
                // type fails the string cast with InvalidCastException.
                return NotifyScreenOrientationChanged(
                    parameter.Engine,
                    orientation ?? EnumTools<DeviceOrientationEnum>.Convert((string)parameter.EventParameter),
                    parameter.ScreenId);
            }
            // Every event except timer ticks needs a control id; screen close and orientation
            // events were handled above without one.
            if (parameter.ControlId == null && parameter.EventType != ControlEventTypeEnum.TimerTick)
            {
                throw new ArgumentException(StreamStateHolder.GetString(-2038066442));
            }

            // The screen is looked up before the timer check, because both the timer and the
            // control paths need it.
            WorkflowScreen screen = parameter.Engine.ScreenController.Get(parameter.ScreenId);
            if (parameter.EventType == ControlEventTypeEnum.TimerTick)
            {
                // A timer tick returns any pending state change of the screen, or an empty result
                // carrying the next refresh interval.
                WorkflowStateChangeResult result = screen.TakeStateChange();
                if (result == null)
                {
                    result = new WorkflowStateChangeResult(null);
                    result.ClientSideTimerIntervalMs = screen.GetRefreshIntervalMs(Extension.CreateWorkflowContext(parameter.Engine, true, parameter.Engine.ScreenController.CurrentScreenId));
                }
                return result;
            }

            // The event's screen becomes current before any lookup that reads the current screen
            // id.
            parameter.Engine.ScreenController.CurrentScreenId = parameter.ScreenId;
            // While the screen shows standard authentication, control events only ask the client
            // to redraw and never reach a control.
            if (screen.RegularFormName == WorkflowEngine.StandardAuthentification)
            {
                return new WorkflowStateChangeResult(Extension.CreateWorkflowContext(parameter.Engine, true, parameter.Engine.ScreenController.CurrentScreenId)) { FormChanged = true };
            }

            FlowControl control = GetControlById(screen, parameter.ControlId);
            if (control == null)
            {
                // Under ASP.NET Core an unknown control asks the client to redraw the form instead
                // of throwing.
                if (PlatformSpecificTools.IsAspNetCore)
                {
                    return new WorkflowStateChangeResult(Extension.CreateWorkflowContext(parameter.Engine, true, parameter.Engine.ScreenController.CurrentScreenId)) { FormChanged = true };
                }
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, StreamStateHolder.GetString(-2038066544), parameter.ControlId));
            }

            // A value update never runs a process; it always returns an empty result with the
            // refresh interval.
            if (parameter.EventType == ControlEventTypeEnum.UpdateCurrentValue)
            {
                try
                {
                    // Values for hidden controls are ignored, and update failures are only logged
                    // so one bad value does not stop the batch.
                    if (control.ControlVisible)
                    {
                        control.UpdateCurrentValue(parameter.EventParameter);
                    }
                }
                catch (Exception exception)
                {
                    LoggingTools.LogWarn(
                        string.Format(CultureInfo.InvariantCulture, StreamStateHolder.GetString(-2038066508), control.Id, parameter.EventParameter),
                        exception,
                        control.CreateWorkflowContext());
                }
                return new WorkflowStateChangeResult(null)
                {
                    ClientSideTimerIntervalMs = screen.GetRefreshIntervalMs(Extension.CreateWorkflowContext(parameter.Engine, true, parameter.Engine.ScreenController.CurrentScreenId))
                };
            }

            // Events on disabled controls are ignored in the same way, returning only the refresh
            // interval.
            if (!control.ControlEnabled)
            {
                return new WorkflowStateChangeResult(null)
                {
                    ClientSideTimerIntervalMs = screen.GetRefreshIntervalMs(Extension.CreateWorkflowContext(parameter.Engine, true, parameter.Engine.ScreenController.CurrentScreenId))
                };
            }

            // The control receives the event's screen id before its context is created, so the
            // context is built for the screen the event came from.
            control.ScreenId = parameter.ScreenId;
            WorkflowContext context = control.CreateWorkflowContext();
            context.AdditionnalHttpRequestHeaders = parameter.AdditionnalHttpRequestHeaders;
            // Only LoadNextControls events mark the context as async.
            context.SetIsAsync(parameter.EventType == ControlEventTypeEnum.LoadNextControls);
            // While the screen runner is busy or user processes are suspended the event is dropped
            // and the unchanged context returned.
            if (context.Screen.ActiveRunner.IsBusy() || context.Screen.IsUserProcessSuspended)
            {
                return new WorkflowStateChangeResult(context);
            }
            return control.CallControlEvent(parameter.EventType, parameter.EventParameter, context);
        }

        /// <summary>
        /// Returns the location controller of the engine's session. An unknown session gives null
        /// under ASP.NET Core and throws elsewhere.
        /// </summary>
        public static GlobalPositioningSystemController GetGpsController(WorkflowContext workflowContext)
        {
            if (workflowContext == null)
            {
                throw new ArgumentNullException(StreamStateHolder.GetString(-2038066669));
            }
            EngineSession session = FindSession(workflowContext.Engine.Guid);
            if (session == null)
            {
                if (PlatformSpecificTools.IsAspNetCore)
                {
                    return null;
                }
                throw new InvalidOperationException(StreamStateHolder.GetString(-2038066766));
            }
            return session.GlobalPositioningSystemController;
        }

        /// <summary>
        /// Not supported under ASP.NET Core. Across all sessions it keeps the position with the
        /// latest acquisition time, skipping sessions with none. For positions taken at t1 and t2
        /// with t2 later, t2 wins; equal times keep the one enumerated first, because the
        /// comparison is strict.
        /// </summary>
        public static GlobalPositioningSystemController.Position GetCurrentLocation()
        {
            if (PlatformSpecificTools.IsAspNetCore)
            {
                throw new NotSupportedException();
            }
            GlobalPositioningSystemController.Position latest = null;
            foreach (KeyValuePair<string, EngineSession> pair in GetSessionsSnapshot())
            {
                GlobalPositioningSystemController.Position position = pair.Value.GlobalPositioningSystemController.GetLastPosition();
                if (position == null)
                {
                    continue;
                }
                // Picks the most recently acquired position over all sessions; with none, an empty
                // position is returned instead of null.
                if (latest == null || position.AcquisitionDateUtc > latest.AcquisitionDateUtc)
                {
                    latest = position;
                }
            }
            return latest ?? new GlobalPositioningSystemController.Position();
        }

        /// <summary>
        /// Resolves one session's position, preferring the configured last position. A session with
        /// no position yet yields an empty position rather than null.
        /// </summary>
        public static GlobalPositioningSystemController.Position GetCurrentLocation(WorkflowContext workflowContext)
        {
            if (workflowContext == null)
            {
                throw new ArgumentNullException(StreamStateHolder.GetString(-2038066684));
            }
            // A configured last position overrides the session's own tracking.
            if (WorkflowConfiguration.GetLastPosition() != null)
            {
                return WorkflowConfiguration.GetLastPosition();
            }
            EngineSession session = FindSession(workflowContext.Engine.Guid);
            if (session == null)
            {
                throw new InvalidOperationException(StreamStateHolder.GetString(-2038066766));
            }
            return session.GlobalPositioningSystemController.GetLastPosition() ?? new GlobalPositioningSystemController.Position();
        }

        /// <summary>
        /// Applies the poor-reception rule of the context's session; an unknown session throws.
        /// </summary>
        public static void RefreshLocationState(WorkflowContext workflowContext)
        {
            if (workflowContext == null)
            {
                throw new ArgumentNullException(StreamStateHolder.GetString(-2038066631));
            }
            EngineSession session = FindSession(workflowContext.Engine.Guid);
            if (session == null)
            {
                throw new InvalidOperationException(StreamStateHolder.GetString(-2038066766));
            }
            session.GlobalPositioningSystemController.ApplyPoorReceptionRule(workflowContext);
        }

        /// <summary>
        /// The session must exist even when the engine is not geolocated, because the lookup and
        /// its exception come before the geolocation check.
        /// </summary>
        public static void SetCurrentLocation(GlobalPositioningSystemController.Position position, WorkflowContext workflowContext)
        {
            if (workflowContext == null)
            {
                throw new ArgumentNullException(StreamStateHolder.GetString(-2038066638));
            }
            EngineSession session = FindSession(workflowContext.Engine.Guid);
            if (session == null)
            {
                throw new InvalidOperationException(StreamStateHolder.GetString(-2038066766));
            }
            if (workflowContext.Engine.IsGeolocated)
            {
                session.GlobalPositioningSystemController.ProcessIncomingPosition(position, workflowContext);
            }
        }

        /// <summary>
        /// Broadcasts the position to every geolocated session, each with a context bound to its
        /// own current screen. Not supported under ASP.NET Core.
        /// </summary>
        public static void SetCurrentLocation(GlobalPositioningSystemController.Position position)
        {
            if (PlatformSpecificTools.IsAspNetCore)
            {
                throw new NotSupportedException();
            }
            foreach (KeyValuePair<string, EngineSession> pair in GetSessionsSnapshot())
            {
                WorkflowContext context = Extension.CreateWorkflowContext(pair.Value.Engine, false, pair.Value.Engine.ScreenController.CurrentScreenId);
                if (context.Engine.IsGeolocated)
                {
                    pair.Value.GlobalPositioningSystemController.ProcessIncomingPosition(position, context);
                }
            }
        }

        /// <summary>
        /// Stops tracking for the context's session if its engine is geolocated; an unknown session
        /// throws first.
        /// </summary>
        public static void NotifyLocationDeviceOff(WorkflowContext workflowContext)
        {
            if (workflowContext == null)
            {
                throw new ArgumentNullException(StreamStateHolder.GetString(-2038066649));
            }
            EngineSession session = FindSession(workflowContext.Engine.Guid);
            if (session == null)
            {
                throw new InvalidOperationException(StreamStateHolder.GetString(-2038066766));
            }
            if (workflowContext.Engine.IsGeolocated)
            {
                session.GlobalPositioningSystemController.StopTracking(workflowContext);
            }
        }

        /// <summary>
        /// Broadcast form of the overload that takes a context; engines that are not geolocated are
        /// skipped.
        /// </summary>
        public static void NotifyLocationDeviceOff()
        {
            if (PlatformSpecificTools.IsAspNetCore)
            {
                throw new NotSupportedException();
            }
            foreach (KeyValuePair<string, EngineSession> pair in GetSessionsSnapshot())
            {
                WorkflowContext context = Extension.CreateWorkflowContext(pair.Value.Engine, false, pair.Value.Engine.ScreenController.CurrentScreenId);
                if (context.Engine.IsGeolocated)
                {
                    pair.Value.GlobalPositioningSystemController.StopTracking(context);
                }
            }
        }

        /// <summary>
        /// Resets tracking, rather than starting it, for the context's geolocated session.
        /// </summary>
        public static void NotifyLocationDeviceOn(WorkflowContext workflowContext)
        {
            if (workflowContext == null)
            {
                throw new ArgumentNullException(StreamStateHolder.GetString(-2038066216));
            }
            EngineSession session = FindSession(workflowContext.Engine.Guid);
            if (session == null)
            {
                throw new InvalidOperationException(StreamStateHolder.GetString(-2038066766));
            }
            if (workflowContext.Engine.IsGeolocated)
            {
                session.GlobalPositioningSystemController.ResetTracking(workflowContext);
            }
        }

        /// <summary>
        /// Broadcast form; each geolocated session resets tracking with a context bound to its
        /// current screen.
        /// </summary>
        public static void NotifyLocationDeviceOn()
        {
            if (PlatformSpecificTools.IsAspNetCore)
            {
                throw new NotSupportedException();
            }
            foreach (KeyValuePair<string, EngineSession> pair in GetSessionsSnapshot())
            {
                WorkflowContext context = Extension.CreateWorkflowContext(pair.Value.Engine, false, pair.Value.Engine.ScreenController.CurrentScreenId);
                if (context.Engine.IsGeolocated)
                {
                    pair.Value.GlobalPositioningSystemController.ResetTracking(context);
                }
            }
        }

        /// <summary>
        /// True as soon as any session whose workflow is loaded names a non-blank MenuForm.
        /// Sessions without a workflow are skipped, and no sessions gives false.
        /// </summary>
        public static bool UseBurgerMenu()
        {
            if (PlatformSpecificTools.IsAspNetCore)
            {
                throw new NotSupportedException();
            }
            foreach (KeyValuePair<string, EngineSession> pair in GetSessionsSnapshot())
            {
                if (pair.Value.Engine.Workflow == null)
                {
                    continue;
                }
                if (!pair.Value.Engine.Workflow.MenuForm.IsNullOrWhiteSpace())
                {
                    return true;
                }
            }
            return false;
        }

        public static void NotifyTextMessageSendingStatus(int smsId, TextMessageSendStatusEnum status, string reason, WorkflowContext workflowContext)
        {
            // Zero is treated as no message id and is not forwarded.
            if (smsId != 0)
            {
                CommunicationRegistry.SetTextMessageSendStatus(smsId, status, reason, workflowContext);
            }
        }

        /// <summary>
        /// Delivers the text with a context bound to the engine's current screen.
        /// </summary>
        public static void SetSpeechRecognitionResult(WorkflowEngine engine, string text)
        {
            SpeechRecognizer.SetRecognitionResult(text, Extension.CreateWorkflowContext(engine, true, engine.ScreenController.CurrentScreenId));
        }

        /// <summary>
        /// Forwards to LogSender, passing through whether a wait screen is shown.
        /// </summary>
        public static IWorkflowResponse SendOperationCache(WorkflowEngine engine, bool waitScreen)
        {
            return LogSender.SendOperationCache(engine, waitScreen);
        }

        /// <summary>
        /// Returns the first session engine linked to the account, skipping engines without
        /// options. With several linked engines, which one is returned depends on the unspecified
        /// enumeration order of the snapshot.
        /// </summary>
        public static WorkflowEngine FindEngineFromWalletAccount(WalletAccount walletAccount)
        {
            if (walletAccount == null)
            {
                throw new ArgumentNullException(StreamStateHolder.GetString(-2038066227));
            }
            foreach (KeyValuePair<string, EngineSession> pair in GetSessionsSnapshot())
            {
                if (pair.Value.Engine.Options == null)
                {
                    continue;
                }
                if (WorkflowWalletManager.IsLinked(pair.Value.Engine.Options, walletAccount))
                {
                    return pair.Value.Engine;
                }
            }
            return null;
        }

        /// <summary>
        /// Looks up the resolver registered for the key on the given API destination and invokes it
        /// with the context.
        /// </summary>
        public static IWorkflowResponse<string> GetSystemValue(RequestApiDestinationEnum api, string key, WorkflowContext workflowContext)
        {
            Dictionary<string, RequestHandlerBase.ResponseResolver> resolvers = ApiDestinations2.Get(api).GetSystemValueResolvers();
            // Unknown, null or unresolved keys throw rather than returning a failed response.
            if (key == null || resolvers == null || !resolvers.ContainsKey(key))
            {
                throw new KeyNotFoundException(StreamStateHolder.GetString(-2037943162));
            }
            return resolvers[key].Invoke(workflowContext);
        }

        /// <summary>
        /// Counts every registered session, initialized or not.
        /// </summary>
        public static int GetSessionCount()
        {
            return GetSessionsSnapshot().Count;
        }

        /// <summary>
        /// Sums a per-session count from the cache selector over a snapshot and narrows the result
        /// to int. The counters below follow the same pattern.
        /// </summary>
        public static int GetRunningSessionCount()
        {
            return (int)CollectionExtensions.SafeSum<KeyValuePair<string, EngineSession>>(GetSessionsSnapshot(), DelegateCache.Instance.CountRunningSessions);
        }

        public static int GetScreenCount()
        {
            return (int)CollectionExtensions.SafeSum<KeyValuePair<string, EngineSession>>(GetSessionsSnapshot(), DelegateCache.Instance.CountScreens);
        }

        public static int GetBackgroundWorkerCount()
        {
            return (int)CollectionExtensions.SafeSum<KeyValuePair<string, EngineSession>>(GetSessionsSnapshot(), DelegateCache.Instance.CountBackgroundWorkers);
        }

        public static int GetBackgroundActionCount()
        {
            return (int)CollectionExtensions.SafeSum<KeyValuePair<string, EngineSession>>(GetSessionsSnapshot(), DelegateCache.Instance.CountBackgroundActions);
        }

        public static int GetPendingRequestCount()
        {
            return (int)CollectionExtensions.SafeSum<KeyValuePair<string, EngineSession>>(GetSessionsSnapshot(), DelegateCache.Instance.CountPendingRequests);
        }

        /// <summary>
        /// Pool size comes from the worker registry, not from the sessions.
        /// </summary>
        public static int GetWorkflowBackgroundWorkerPoolSize()
        {
            return WorkerRegistry.GetPoolSize();
        }

        /// <summary>
        /// Input to CallControlEvent. ControlId may be null only for timer ticks, screen close and
        /// orientation events, and EventParameter holds the new value for updates or the
        /// orientation for orientation events.
        /// </summary>
        public class CallControlEventParameter
        {
            /// <summary>
            /// Workflow engine.
            /// </summary>
            public WorkflowEngine Engine { get; set; }

            /// <summary>
            /// Control id.
            /// </summary>
            public string ControlId { get; set; }

            /// <summary>
            /// Type of event.
            /// </summary>
            public ControlEventTypeEnum EventType { get; set; }

            /// <summary>
            /// Additionnal parameter the event.
            /// </summary>
            public object EventParameter { get; set; }

            /// <summary>
            /// Screen id.
            /// </summary>
            public string ScreenId { get; set; }

            /// <summary>
            /// Request header.
            /// </summary>
            public Dictionary<string, string> AdditionnalHttpRequestHeaders { get; set; }
        }

        /// <summary>
        /// Input to ExecWorkflowProcessFromExternalCall. Engine and ScreenId are required, and Data
        /// becomes key/value view models handed to the external-call process.
        /// </summary>
        public class WorkflowExternalCalParameters
        {
            public Dictionary<string, string> Data { get; set; }
            public WorkflowEngine Engine { get; set; }
            public string ScreenId { get; set; }
        }

        /// <summary>
        /// One value update; UpdateControlsCurrentValues turns each item into an UpdateCurrentValue
        /// event for ControlId.
        /// </summary>
        public class UpdateControlCurrentValue
        {
            public string ControlId { get; set; }
            public object Value { get; set; }
        }

        /// <summary>
        /// Pairs an engine with its own location controller, created with the session.
        /// </summary>
        private sealed class EngineSession
        {
            private WorkflowEngine workflowEngine;
            private GlobalPositioningSystemController globalPositioningSystemController;

            /// <summary>
            /// Each session gets its own location controller at construction; CreateSession assigns
            /// Engine right afterwards.
            /// </summary>
            internal EngineSession()
            {
                GlobalPositioningSystemController = new GlobalPositioningSystemController();
            }

            #region Accessors

            internal WorkflowEngine Engine
            {
                get { return workflowEngine; }
                set { workflowEngine = value; }
            }

            internal GlobalPositioningSystemController GlobalPositioningSystemController
            {
                get { return globalPositioningSystemController; }
                set { globalPositioningSystemController = value; }
            }

            #endregion
        }

        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Shared instance whose members serve as the filters, counters and background actions
            /// used across the session loops.
            /// </summary>
            public static readonly DelegateCache Instance = new DelegateCache();
        }

        private sealed partial class AutoLoginState
        {
            /// <summary>
            /// The token being processed; the matching predicate and the auto-login code both read
            /// it.
            /// </summary>
            public KeyValuePair<string, UrlTokenRequest> TokenEntry;
        }

        private sealed partial class ExternalCallState
        {
            /// <summary>
            /// Set only after the parameter checks pass, then used for conversion and for the
            /// result.
            /// </summary>
            public WorkflowContext Context;
        }

        private sealed partial class TokenLoginContext
        {
            /// <summary>
            /// The session to log into and the token to use, captured for the background login
            /// task.
            /// </summary>
            public EngineSession Session;
            public UrlTokenRequest Token;
        }

        /// <summary>
        /// One parsed URL token: Key identifies the entry in the token map, Token comes from the
        /// second segment, and Parameter from the optional third.
        /// </summary>
        private sealed class UrlTokenRequest
        {
            private string key;
            private string token;
            private string parameter;

            internal string Key
            {
                get { return key; }
                set { key = value; }
            }

            internal string Token
            {
                get { return token; }
                set { token = value; }
            }

            internal string Parameter
            {
                get { return parameter; }
                set { parameter = value; }
            }
        }
    }
}
