using System;
using System.Collections.Generic;
using TorreRix.Engine.ViewModels;

namespace TorreRix.Engine
{
    public static partial class WorkflowManager
    {
        /// <summary>
        /// The tests and actions applied to each engine session (key: the session's key).
        /// </summary>
        private sealed partial class DelegateCache
        {
            private static bool HasWorkflow(KeyValuePair<string, EngineSession> pair) => pair.Value != null && pair.Value.Engine != null && pair.Value.Engine.Workflow != null;

            internal bool CanDeleteState(KeyValuePair<string, EngineSession> pair) => HasWorkflow(pair);

            internal bool CanValidateState(KeyValuePair<string, EngineSession> pair) => HasWorkflow(pair) && pair.Value.Engine.IsRunning;

            internal bool FilterGpsRequired(KeyValuePair<string, EngineSession> pair) => HasWorkflow(pair) && pair.Value.Engine.Options != null;

            internal bool TestGpsRequired(KeyValuePair<string, EngineSession> pair) => pair.Value.Engine.Options.DispatchGeoloc.ActiverGPS;

            internal bool FilterRfidRequired(KeyValuePair<string, EngineSession> pair) => HasWorkflow(pair) && pair.Value.Engine.Options != null;

            internal bool TestRfidRequired(KeyValuePair<string, EngineSession> pair) => pair.Value.Engine.Options.RfidTagReader.EnableRfidTagReader;

            internal bool FilterGpsPermission(KeyValuePair<string, EngineSession> pair) => HasWorkflow(pair);

            internal bool FilterPowerSaving(KeyValuePair<string, EngineSession> pair) => HasWorkflow(pair);

            internal Core.FlowNumeric CountRunningSessions(KeyValuePair<string, EngineSession> pair) => HasWorkflow(pair) && pair.Value.Engine.IsRunning ? 1 : 0;

            internal Core.FlowNumeric CountScreens(KeyValuePair<string, EngineSession> pair) => pair.Value.Engine == null ? 0 : pair.Value.Engine.ScreenController.ScreenCount();

            internal Core.FlowNumeric CountBackgroundWorkers(KeyValuePair<string, EngineSession> pair) => pair.Value.Engine == null ? 0 : pair.Value.Engine.ScreenController.SumScreens();

            internal Core.FlowNumeric CountBackgroundActions(KeyValuePair<string, EngineSession> pair)
            {
                var engine = pair.Value.Engine;
                if (engine == null || engine.Worker == null)
                    return 0;
                return WorkflowBackgroundWorker.CountActions(Extension.CreateWorkflowContext(engine, false, (string)null));
            }

            internal Core.FlowNumeric CountPendingRequests(KeyValuePair<string, EngineSession> pair)
            {
                var engine = pair.Value.Engine;
                if (engine == null || engine.Worker == null)
                    return 0;
                return engine.Worker.CountRequests(Extension.CreateWorkflowContext(engine, false, (string)null));
            }

            /// <summary>
            /// The day changed: each running workflow runs its Evenements.ActionChangementJour.
            /// </summary>
            internal void OnDayChanged() => RunEvent(e => e.ActionChangementJour);

            /// <summary>
            /// The device was put on its cradle: Evenements.ActionDockConnecte.
            /// </summary>
            internal void OnCraddleConnected() => RunEvent(e => e.ActionDockConnecte);

            /// <summary>
            /// The device left its cradle: Evenements.ActionDockDeconnecte.
            /// </summary>
            internal void OnCraddleDisconnected() => RunEvent(e => e.ActionDockDeconnecte);

            private static void RunEvent(Func<Evenements, string> select)
            {
                foreach (var pair in GetSessionsSnapshot())
                {
                    if (!HasWorkflow(pair) || pair.Value.Engine.Workflow.Evenements == null)
                        continue;
                    var process = select(pair.Value.Engine.Workflow.Evenements);
                    if (string.IsNullOrWhiteSpace(process))
                        continue;
                    var context = Extension.CreateWorkflowContext(pair.Value.Engine, true, pair.Value.Engine.ScreenController.CurrentScreenId);
                    var response = WorkflowEngine.Exec(process, context);
                    if (!response.Succeeded)
                        response.LogAsError(context);
                }
            }
        }

        private sealed partial class AutoLoginState
        {
            /// <summary>
            /// A link is for the session of its key (the session's own key, or its licence code).
            /// </summary>
            internal bool MatchesSession(KeyValuePair<string, EngineSession> pair)
            {
                var key = TokenEntry.Key;
                if (string.Equals(pair.Key, key, StringComparison.OrdinalIgnoreCase))
                    return true;
                var engine = pair.Value == null ? null : pair.Value.Engine;
                return engine != null && engine.Options != null && string.Equals(engine.Options.CodeLicence, key, StringComparison.OrdinalIgnoreCase);
            }
        }

        private sealed partial class TokenLoginContext
        {
            /// <summary>
            /// Hands the link to the session's auto-login process (run on a task of its own).
            /// </summary>
            internal void LoginWithToken()
            {
                var engine = Session.Engine;
                if (engine == null || engine.Workflow == null || string.IsNullOrWhiteSpace(engine.Workflow.OnAutoLoginThroughUrlTokens))
                    return;
                var context = Extension.CreateWorkflowContext(engine, true, engine.ScreenController.CurrentScreenId);
                var labelState = new WorkflowStates.LabelState();
                labelState.SetData(Token.Parameter);
                var response = WorkflowStates.ResolveResponse(engine.Workflow.OnAutoLoginThroughUrlTokens, context, labelState);
                if (!response.Succeeded)
                    response.LogAsError(context);
            }
        }

        private sealed partial class ExternalCallState
        {
            internal KeyValueViewModel ToKeyValueViewModel(KeyValuePair<string, string> pair) => new KeyValueViewModel(pair.Key, pair.Value, Context);
        }
    }
}
