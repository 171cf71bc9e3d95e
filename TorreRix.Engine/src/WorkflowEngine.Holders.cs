using TorreRix.Engine.Core;

namespace TorreRix.Engine
{
    public sealed partial class WorkflowEngine
    {
        /// <summary>
        /// The engine's API sessions (GetApi(destination).IsLogged).
        /// </summary>
        internal SessionCacheContextStore GetRequestApis() => GetLocalizationService();

        private sealed partial class WorkflowHolder
        {
            /// <summary>
            /// A screen drops the definitions of the workflow it had; the next compile fills it
            /// from the new one.
            /// </summary>
            internal void ApplyWorkflow(string screenId, WorkflowScreen screen)
            {
                screen.SetDefinitions(new FlowDictionary<string, INamed>());
            }
        }

        private sealed partial class HandlerCache
        {
            /// <summary>
            /// Marks a screen to be drawn again.
            /// </summary>
            internal void RefreshScreen(string screenId, WorkflowScreen screen)
            {
                screen.ShouldRefresh = true;
            }

            /// <summary>
            /// Sends a screen back to its start after a change of state (sign-in, account).
            /// </summary>
            internal void RestoreScreen(string screenId, WorkflowScreen screen)
            {
                screen.ResetScreen();
            }

            /// <summary>
            /// Stops the work of a screen when the engine is disposed.
            /// </summary>
            internal void CloseScreen(string screenId, WorkflowScreen screen)
            {
                foreach (var worker in screen.GetBackgroundWorkers())
                    worker.StopCurrent();
                screen.ClearWorkers();
            }
        }

        private sealed partial class ResumeClosure
        {
            /// <summary>
            /// Resumes the suspended process: its form is shown again in the resumed context.
            /// </summary>
            internal void Continue()
            {
                WorkflowStates.ShowCurrentForm(context);
            }
        }
    }
}
