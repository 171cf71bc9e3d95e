/*
 * Captures the screen's workflow position as a State snapshot and puts snapshots back. CreateState
 * checks the engine and form, can wait for busy background workers, then records the workflow
 * identifiers, workflow contexts, regular form name, session cache entries and names of non-idle
 * workers. RestoreState and LoadAndRestoreState write a snapshot straight back onto ctx.Screen.
 * OpenRegularForm first validates a cached snapshot against the active workflow and the screen's
 * definitions, then switches the regular form, repairs frames and popups, reapplies session
 * entries and resolves idle workers. Failures come back as unsuccessful workflow responses, and
 * the restoring paths call MarkIdle only after every earlier step succeeded.
 */
using TorreRix.Engine.Controllers;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Forms;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace TorreRix.Engine {
    public sealed class State {
        #region Properties

        public string ApplicationId { get; set; }

        public string Name { get; set; }

        public string RegularFormName { get; set; }

        /// <summary>
        /// Name of all background workers which are still working
        /// </summary>
        public List<string> BackgroundWorkers { get; set; }

        public SerializableWorkflowContexts ApplicationContext { get; set; }

        public FlowDictionary<RequestApiDestinationEnum, SessionCacheContextEntry> SessionCacheContextEntries { get; set; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Polls the active runner at most 20 times with Wait(200) between polls, then returns
        /// whether or not the runner is still busy, so callers get a best-effort wait and no error.
        /// </summary>
        private static void WaitBackgroundWorkers(WorkflowContext ctx) {
            var retries = 0;
            while (ctx.Screen.ActiveRunner.IsBusy() && retries < 20) {
                WorkflowEngine.PlatformSpecific.Wait(200);
                ++retries;
            }
        }

        internal static IWorkflowResponse<State> CreateState(bool waitForBackgroundWorkers, WorkflowContext ctx) {
            if (!ctx.Engine.IsInitialized()) {
                return new WorkflowResponse<State> { Succeeded = false, UserFriendlyErrorMessage = Messages.ERROR_EXECUTION_ENGINE_NOT_INITIALIZED };
            }
            if (ctx.Screen.FormName.IsNullOrWhiteSpace()) {
                return new WorkflowResponse<State> { Succeeded = false, UserFriendlyErrorMessage = Messages.ERROR_SCREEN_NO_FORM_NAME };
            }
            // Waiting first lets workers that finish soon drop out of the non-idle list collected
            // below.
            if (waitForBackgroundWorkers) {
                WaitBackgroundWorkers(ctx);
            }
            var bgWorkers = new List<string>();
            foreach (BackgroundWorker bg in ctx.Screen.GetBackgroundWorkers()) {
                if (!bg.IsIdle) {
                    bgWorkers.Add(bg.Name);
                }
            }
            // ApplicationId stores the workflow's StateName; LoadMoreValidation later compares it
            // against the active workflow's StateName to reject snapshots from another
            // application.
            return new WorkflowResponse<State> {
                Data = new State {
                    Name = ctx.Engine.Workflow.Nom,
                    ApplicationId = ctx.Engine.Workflow.StateName,
                    ApplicationContext = ctx.Screen.WorkflowContexts,
                    RegularFormName = ctx.Screen.RegularFormName,
                    SessionCacheContextEntries = ctx.Engine.GetLocalizationService().GetItems(),
                    BackgroundWorkers = bgWorkers
                },
                Succeeded = true
            };
        }

        internal static IWorkflowResponse<State> RestoreState(State state, WorkflowContext ctx) {
            // Form name and contexts are assigned before the worker states are applied, so a
            // failure in ApplyBackgroundWorkerStates leaves them already changed on the screen.
            return MiscTools.RetryHelper(() => {
                ctx.Screen.RegularFormName = state.RegularFormName;
                ctx.Screen.WorkflowContexts = state.ApplicationContext;
                var resp = ctx.Screen.ApplyBackgroundWorkerStates(state.BackgroundWorkers);
                // The failed worker response is wrapped so callers receive its error in a typed
                // State response; MarkIdle is skipped in that case.
                if (!resp.Succeeded) return new WorkflowResponse<State>(resp);
                ctx.Screen.MarkIdle();
                return new WorkflowResponse<State> { Data = state, Succeeded = true };
            });
        }

        /// <summary>
        /// Re-reads the current screen into a snapshot and immediately writes it back onto the same
        /// context; a CreateState failure is returned unchanged and nothing is restored.
        /// </summary>
        internal static IWorkflowResponse<State> LoadAndRestoreState(bool waitForBackgroundWorkers, WorkflowContext ctx) {
            var createMoreResp = CreateState(waitForBackgroundWorkers, ctx);
            if (!createMoreResp.Succeeded) return createMoreResp;
            return RestoreState(createMoreResp.Data, ctx);
        }

        internal static IWorkflowResponse<Forms.FormBaseAbstract> OpenRegularForm(State cached, WorkflowContext ctx) {
            try {
                // The null check throws so that the catch below turns it, like any other exception
                // during validation or loading, into a failed response.
                if (cached == null) throw new ArgumentNullException(Messages.ARGUMENT_NULL_EXCEPTION);

                var allValues = LoadMoreValidation(cached, ctx);
                if (!allValues.Succeeded) return new WorkflowResponse<Forms.FormBaseAbstract>(allValues);

                return LoadValidatedForm(cached, ctx);
            }
            catch (Exception ex) {
                return new WorkflowResponse<Forms.FormBaseAbstract>(ex);
            }
        }

        /// <summary>
        /// Runs the checks in a fixed order and stops at the first failure: no active workflow,
        /// ApplicationId not equal to the workflow's StateName, blank form name, the standard
        /// authentication form, then a missing definition.
        /// </summary>
        private static IWorkflowResponse LoadMoreValidation(State cached, WorkflowContext ctx) {
            var resp = new WorkflowResponse {
                Succeeded = true
            };
            if (ctx.Engine.Workflow == null) {
                resp.UserFriendlyErrorMessage = Messages.WORKFLOW_NOT_ACTIVE;
                resp.IsUserError = true;
                resp.Succeeded = false;
                return resp;
            }

            // For example a snapshot with ApplicationId "A" opened while the workflow's StateName
            // is "B" fails with APPLICATION_ID_NOT_MATCH formatted with "A" and "B".
            if (cached.ApplicationId != ctx.Engine.Workflow.StateName) {
                resp.UserFriendlyErrorMessage = string.Format(CultureInfo.InvariantCulture, Messages.APPLICATION_ID_NOT_MATCH, cached.ApplicationId, ctx.Engine.Workflow.StateName);
                resp.IsUserError = true;
                resp.Succeeded = false;
                return resp;
            }

            // Unlike the other checks, this failure leaves IsUserError at its default.
            if (cached.RegularFormName.IsNullOrWhiteSpace()) {
                resp.UserFriendlyErrorMessage = Messages.NOT_BASED_ON_FORMS;
                resp.Succeeded = false;
                return resp;
            }

            if (cached.RegularFormName == WorkflowEngine.StandardAuthentification) {
                resp.UserFriendlyErrorMessage = Messages.CANNOT_SWITCH_REG_FORM;
                resp.IsUserError = true;
                resp.Succeeded = false;
                return resp;
            }
            return ValidateFormCached(cached, ctx);
        }

        /// <summary>
        /// A name that exists in the definitions but maps to something other than a
        /// FormBaseAbstract is rejected as not found, which is what makes the cast in
        /// LoadValidatedForm hold.
        /// </summary>
        private static IWorkflowResponse ValidateFormCached(State cached, WorkflowContext ctx) {
            if (!(ctx.Screen.GetDefinitions().ContainsKey(cached.RegularFormName) &&
                (ctx.Screen.GetDefinitions()[cached.RegularFormName] as FormBaseAbstract != null))) {
                return new WorkflowResponse {
                    UserFriendlyErrorMessage = string.Format(CultureInfo.InvariantCulture, Messages.REG_FORM_NOT_FOUND, cached.RegularFormName),
                    Succeeded = false
                };
            }
            return new WorkflowResponse {
                Succeeded = true
            };
        }

        /// <summary>
        /// Relies on ValidateFormCached having passed; the regular form and contexts are switched
        /// before workers load, so a worker failure returns with the screen already changed.
        /// </summary>
        private static WorkflowResponse<Forms.FormBaseAbstract> LoadValidatedForm(State cached, WorkflowContext ctx) {
            ctx.Screen.RegularForm = (TorreRix.Engine.Forms.FormBaseAbstract)ctx.Screen.GetDefinitions()[cached.RegularFormName];

            SetupContext(cached, ctx);

            var backgoundWorkerResp = LoadMoreBackgroundWorkers(cached, ctx);
            if (!backgoundWorkerResp.Succeeded) {
                return new WorkflowResponse<Forms.FormBaseAbstract>(backgoundWorkerResp);
            }

            ctx.Screen.MarkIdle();
            return new WorkflowResponse<Forms.FormBaseAbstract> {
                Data = ctx.Screen.RegularForm,
                Succeeded = true
            };
        }

        private static void SetupContext(State cached, WorkflowContext ctx) {
            ctx.Screen.WorkflowContexts = cached.ApplicationContext;

            // A snapshot with no frames gets a fresh one built for the context, and a null popup
            // list becomes empty so later code can add to it.
            if (ctx.Screen.WorkflowContexts.Frames.IsCollectionNullOrEmpty())
                ctx.Screen.BuildFrame(ctx);
            if (ctx.Screen.WorkflowContexts.Popups == null)
                ctx.Screen.WorkflowContexts.Popups = new List<Actions.ShowPopup>();

            // Session entries are applied only when the snapshot carries some; otherwise the
            // localization service keeps its current items.
            if (cached.SessionCacheContextEntries != null) {
                ctx.Engine.GetLocalizationService().ApplyItems(cached.SessionCacheContextEntries);
            }
        }

        private static IWorkflowResponse LoadMoreBackgroundWorkers(State cached, WorkflowContext ctx) {
            // A null or empty worker list counts as success with nothing to resume.
            if (cached.BackgroundWorkers.IsCollectionNullOrEmpty()) {
                return new WorkflowResponse {
                    Succeeded = true
                };
            }
            foreach (var bgWorkerName in cached.BackgroundWorkers) {
                // A definition that is not a BackgroundWorker yields null here and fails the whole
                // load with BG_WORKER_NOT_FOUND.
                var bgWorker = ctx.Screen.GetDefinitions()[bgWorkerName] as BackgroundWorker;
                if (bgWorker == null) {
                    return new WorkflowResponse {
                        UserFriendlyErrorMessage = string.Format(CultureInfo.InvariantCulture, Messages.BG_WORKER_NOT_FOUND, bgWorkerName),
                        Succeeded = false
                    };
                }
                // Every listed worker is bound to this context, but only those currently idle are
                // resolved; the loop stops at the first failing response, leaving later workers
                // unbound.
                bgWorker.BindEngine(ctx);
                if (bgWorker.IsIdle) {
                    var resp = WorkflowStates.ResolveWorkerResponse(bgWorker, ctx);
                    if (!resp.Succeeded) {
                        return resp;
                    }
                }
            }
            return new WorkflowResponse {
                Succeeded = true
            };
        }

        #endregion Methods
    }
}
