using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using TorreRix.Engine.Controls;
using TorreRix.Engine.Core;
using TorreRix.Engine.Forms;

namespace TorreRix.Engine
{
    /// <summary>
    /// The engine's run states and the calls that run a workflow's definitions: a name resolves
    /// to a function of the compiled screen (its actions run in order) or to a form (shown through
    /// the platform). Each run gets a state in the context's variable bag for the time it runs.
    /// </summary>
    public static class WorkflowStates
    {
        /// <summary>
        /// Runs the function or shows the form registered under name on the context's screen. A
        /// blank name does nothing and succeeds.
        /// </summary>
        internal static IWorkflowResponse ResolveResponse(string name, WorkflowContext context, ViewStateBase state)
        {
            if (string.IsNullOrWhiteSpace(name))
                return new WorkflowResponse(true);
            if (context == null)
                throw new ArgumentNullException(nameof(context));

            var definitions = context.Screen == null ? null : context.Screen.GetDefinitions();
            var definition = definitions == null ? null : definitions.Get(name);
            if (definition is IActionsHolder holder)
            {
                context.Screen.ProcessName = name;
                return ResolveResponse((object)holder, context, state);
            }
            if (definition is FormBaseAbstract form)
                return ShowForm(form, context, state);

            return new WorkflowResponse(false)
            {
                UserFriendlyErrorMessage = string.Format(System.Globalization.CultureInfo.InvariantCulture, "No function or form is named \"{0}\".", name)
            };
        }

        /// <summary>
        /// Runs a definition under state: the actions of an actions holder (a function, a branch,
        /// a loop's body) in order, or a single action (a Transaction built by the caller). A
        /// response that must go back to the caller (failure, stop, break, return, suspend) ends
        /// the list; Break and ReturnToParent end here, at the level of a function.
        /// </summary>
        internal static IWorkflowResponse ResolveResponse(object definition, WorkflowContext context, ViewStateBase state)
        {
            if (definition == null)
                return new WorkflowResponse(true);
            var previousBag = context.GetVariableBag();
            if (state != null)
                context.SetVariableBag(state);
            try
            {
                var holder = definition as IActionsHolder;
                if (holder == null)
                    return TypeHolder.Run((ProcessAction)definition, context);

                var check = ResolveResponse(definition, context);
                if (!check.Succeeded)
                    return check;

                if (holder.Actions != null)
                {
                    // An Else / ElseIf runs only when no If / ElseIf before it in its chain was true.
                    bool branchTaken = false;
                    var dataSource = context.GetVariableBag()?.GetDataSource();
                    foreach (var action in holder.Actions)
                    {
                        var condition = action as IConditionEvaluator;
                        if (condition != null && condition.Condition != ConditionEnum.Si && branchTaken)
                            continue;
                        // An action of the workflow works on the data of its run (a function's initial data, a branch's).
                        var lent = action.DataSource == null ? dataSource : null;
                        action.DataSource = action.DataSource ?? lent;
                        IWorkflowResponse response;
                        try
                        {
                            response = TypeHolder.Run(action, context);
                        }
                        finally
                        {
                            if (lent != null)
                                action.DataSource = null;
                        }
                        if (condition != null)
                            branchTaken = condition.LastResult;
                        if (response.ReturnThisResponseToCaller)
                        {
                            if (response.Succeeded && (response.ReturnToParentProcess || response.BreakProcess) && !(holder is ProcessAction))
                            {
                                response.ReturnToParentProcess = false;
                                response.BreakProcess = false;
                            }

                            if (state != null && !response.SuspendProcess)
                                state.SetState(null);
                            return response;
                        }
                    }
                }

                if (state != null)
                    state.SetState(null);
                return new WorkflowResponse(true);
            }
            finally
            {
                context.SetVariableBag(previousBag);
            }
        }

        /// <summary>
        /// Checks a definition before it is used: every definition it holds that can check itself
        /// (IWorkflowChecker) is checked, and the first failure is returned.
        /// </summary>
        internal static IWorkflowResponse ResolveResponse(object definition, WorkflowContext context)
        {
            if (definition == null)
                return new WorkflowResponse(true);

            foreach (var property in definition.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (property.GetIndexParameters().Length != 0 || !property.CanRead)
                    continue;
                if (!typeof(IWorkflowChecker).IsAssignableFrom(property.PropertyType))
                    continue;
                var checker = property.GetValue(definition) as IWorkflowChecker;
                if (checker == null)
                    continue;
                var response = checker.Check(context);
                if (response != null && !response.Succeeded)
                    return response;
            }

            return new WorkflowResponse(true);
        }

        /// <summary>
        /// True when response is a plain success.
        /// </summary>
        internal static FlowBoolean ResolveResponse(IWorkflowResponse response)
        {
            return response != null && response.Succeeded && !response.ReturnThisResponseToCaller;
        }

        /// <summary>
        /// Runs the condition function name on dataSource: true when it succeeds without stopping
        /// (a blank name is true).
        /// </summary>
        internal static FlowBoolean ResolveResponse(string name, object dataSource, WorkflowContext context)
        {
            if (string.IsNullOrWhiteSpace(name))
                return true;
            var state = new LabelState(context.GetVariableBag());
            state.SetDataSource(dataSource);
            return ResolveResponse(ResolveResponse(name, context, state));
        }

        /// <summary>
        /// Runs the event function name of a control or form (sender), under state.
        /// </summary>
        internal static IWorkflowResponse ResolveResponse(string name, bool autoWaitScreen, object sender, WorkflowContext context, ViewStateBase state)
        {
            return RunEvent(name, autoWaitScreen, sender, context, state);
        }

        internal static IWorkflowResponse CallActionFromControl(string name, bool autoWaitScreen, object sender, WorkflowContext context, ViewStateBase state) => RunEvent(name, autoWaitScreen, sender, context, state);

        internal static IWorkflowResponse ExecuteAction(string name, bool autoWaitScreen, object sender, WorkflowContext context, ViewStateBase state) => RunEvent(name, autoWaitScreen, sender, context, state);

        internal static IWorkflowResponse Do(string name, bool autoWaitScreen, object sender, WorkflowContext context, ViewStateBase state) => RunEvent(name, autoWaitScreen, sender, context, state);

        internal static IWorkflowResponse DoAction(string name, bool autoWaitScreen, object sender, WorkflowContext context, ViewStateBase state) => RunEvent(name, autoWaitScreen, sender, context, state);

        internal static IWorkflowResponse CallAction(string name, bool autoWaitScreen, object sender, WorkflowContext context, ViewStateBase state) => RunEvent(name, autoWaitScreen, sender, context, state);

        internal static IWorkflowResponse FireEvent(string name, bool autoWaitScreen, object sender, WorkflowContext context, ViewStateBase state) => RunEvent(name, autoWaitScreen, sender, context, state);

        internal static IWorkflowResponse ExecuteSubWorkflow(string name, bool autoWaitScreen, object sender, WorkflowContext context, ViewStateBase state) => RunEvent(name, autoWaitScreen, sender, context, state);

        internal static IWorkflowResponse AddMoveToAction(string name, bool autoWaitScreen, object sender, WorkflowContext context, ViewStateBase state) => RunEvent(name, autoWaitScreen, sender, context, state);

        internal static IWorkflowResponse ExecuteControlAction(string name, bool autoWaitScreen, object sender, WorkflowContext context, ViewStateBase state) => RunEvent(name, autoWaitScreen, sender, context, state);

        internal static IWorkflowResponse ExecuteActionWithOptionalManagementOfWaitScreen(string name, bool autoWaitScreen, object sender, WorkflowContext context, ViewStateBase state) => RunEvent(name, autoWaitScreen, sender, context, state);

        internal static IWorkflowResponse ExecuteScriptAsync(string name, bool autoWaitScreen, object sender, WorkflowContext context, ViewStateBase state) => RunEvent(name, autoWaitScreen, sender, context, state);

        internal static IWorkflowResponse ExecuteProcess(string name, bool autoWaitScreen, object sender, WorkflowContext context, ViewStateBase state) => RunEvent(name, autoWaitScreen, sender, context, state);

        /// <summary>
        /// Stops a background worker (StopBackgroundWorker, a screen being removed).
        /// </summary>
        internal static IWorkflowResponse ResolveResponse(BackgroundWorker worker, WorkflowContext context)
        {
            return worker.Stop(context);
        }

        /// <summary>
        /// Starts a background worker again (a restored state).
        /// </summary>
        internal static IWorkflowResponse ResolveWorkerResponse(BackgroundWorker worker, WorkflowContext context)
        {
            return worker.Start(context);
        }

        /// <summary>
        /// Shows the context's current form again, so the screen reflects what changed.
        /// </summary>
        internal static IWorkflowResponse ResolveResponse(WorkflowContext context)
        {
            return ShowCurrentForm(context);
        }

        /// <summary>
        /// Shows the context's current form again; dataSource, when given, becomes its data.
        /// </summary>
        internal static IWorkflowResponse ResolveResponse(WorkflowContext context, object dataSource)
        {
            var form = context.Screen == null ? null : context.Screen.Form;
            if (form != null && dataSource != null)
                form.DataSource = dataSource;
            return ShowCurrentForm(context);
        }

        /// <summary>
        /// Runs the current form's process again (its form is shown again).
        /// </summary>
        internal static IWorkflowResponse ExecuteProcess(WorkflowContext context)
        {
            return ShowCurrentForm(context);
        }

        /// <summary>
        /// Shows the main form again, its tags evaluated anew (a form reload).
        /// </summary>
        internal static IWorkflowResponse Core_InterpolateExpressionsAndRefreshMainForm(WorkflowContext context)
        {
            return ShowCurrentForm(context);
        }

        /// <summary>
        /// Shows the current form of the context's screen again.
        /// </summary>
        internal static IWorkflowResponse ShowCurrentForm(WorkflowContext context)
        {
            var form = context.Screen == null ? null : context.Screen.Form;
            if (form == null)
                return new WorkflowResponse(true);
            return ShowForm(form, context, null);
        }

        /// <summary>
        /// Shows form through the platform, as the screen's modal or regular form.
        /// </summary>
        internal static IWorkflowResponse ShowForm(FormBaseAbstract form, WorkflowContext context, ViewStateBase state)
        {
            if (form.Modal)
                (context.Screen.ModalFormName, context.Screen.ModalForm) = (form.Name, form);
            else
                (context.Screen.RegularFormName, context.Screen.RegularForm) = (form.Name, form);

            var parameters = new FormBaseAbstract.DisplayFormParameters(context) { Form = form };
            var response = WorkflowEngine.PlatformSpecific.DisplayForm(parameters) ?? new WorkflowResponse(true);
            if (response.Succeeded)
                response.StopUserInterface = true;
            return response;
        }

        private static IWorkflowResponse RunEvent(string name, bool autoWaitScreen, object sender, WorkflowContext context, ViewStateBase state)
        {
            if (string.IsNullOrWhiteSpace(name))
                return new WorkflowResponse(true);

            var runState = state ?? new BusyState(context.GetVariableBag());
            if (runState.GetDataSource() == null && sender is FlowControl control)
                runState.SetDataSource(control.DataSource);
            // A scan event's barcode is the frame's scanned barcode while the event runs.
            var scan = (runState as BusyState)?.GetFrameState();
            if (scan != null && scan.GetBarcode() != null)
                (scan.GetFrame() ?? context.GetCurrentFrame()).SetText(ElementMetierEnum.AttributCodeABarres, scan.GetBarcode());

            IBusySection busySection = autoWaitScreen ? WorkflowEngine.PlatformSpecific.CreateBusySection(context)?.Data : null;
            try
            {
                var response = ResolveResponse(name, context, runState);
                if (!response.Succeeded && !response.Handled)
                    response.LogAsError(context);
                return response;
            }
            finally
            {
                busySection?.Close();
            }
        }

        /// <summary>
        /// The state of a function run by name: its data, its initial data source and the form it
        /// shows, if any.
        /// </summary>
        public sealed class LabelState : ViewStateBase
        {
            private object data;
            private object initialDataSource;
            private string formName;
            private object writableContracts;

            public LabelState()
            {
            }

            public LabelState(ViewStateBase parent) : base(parent)
            {
            }

            internal object GetData() => data;

            internal void SetData(object value) => data = value;

            internal object GetInitialDataSource() => initialDataSource;

            internal void SetInitialDataSource(object value)
            {
                initialDataSource = value;
                if (GetDataSource() == null)
                    SetDataSource(value);
            }

            internal string GetFormName() => formName;

            internal void SetFormName(string value) => formName = value;

            internal void AllowOverrideWritableContracts(object value) => writableContracts = value;
        }

        /// <summary>
        /// The state of a list of actions run under a flag (a condition's branch, an event).
        /// </summary>
        public sealed class FlagState : ViewStateBase
        {
            private bool flag;
            private object assemblyDataSet;
            private object writableContracts;
            private readonly List<object> arguments = new List<object>();

            public FlagState()
            {
            }

            public FlagState(ViewStateBase parent) : base(parent)
            {
            }

            internal bool GetFlag() => flag;

            internal void SetFlag(bool value) => flag = value;

            internal void SetAssemblyDataSet(object value) => assemblyDataSet = value;

            internal void AllowOverrideWritableContracts(object value) => writableContracts = value;

            internal void AddArgument(object value) => arguments.Add(value);

            internal IList<object> GetArguments() => arguments;
        }

        /// <summary>
        /// The state of an event run from a control or form (a click, a scan).
        /// </summary>
        public sealed class BusyState : ViewStateBase
        {
            private object customDataSource;
            private object data;
            private object parameter;
            private FrameState frameState;
            private readonly List<object> viewModels = new List<object>();

            public BusyState(ViewStateBase parent) : base(parent)
            {
            }

            /// <summary>
            /// The data source the event's tags are evaluated on.
            /// </summary>
            public object EvaluateDataSource
            {
                get { return GetDataSource(); }
                set { SetDataSource(value); }
            }

            internal void SetCustomDataSource(object value) => customDataSource = value;

            internal void SetData(object value) => data = value;

            internal void SetParameter(object value) => parameter = value;

            internal void Add(object value) => viewModels.Add(value);

            internal void PushViewModel(object value) => viewModels.Add(value);

            internal void SetFrameState(FrameState value) => frameState = value;

            internal FrameState GetFrameState() => frameState;

            /// <summary>
            /// The frame, the barcode and the form context an event (a scan) was raised in.
            /// </summary>
            public sealed class FrameState
            {
                private Frame frame;
                private string barcode;
                private FormBaseAbstract.FormContextClass formContext;

                internal void SetFrame(Frame value) => frame = value;

                internal Frame GetFrame() => frame;

                internal void SetBarcode(string value) => barcode = value;

                internal string GetBarcode() => barcode;

                internal void SetFormContext(FormBaseAbstract.FormContextClass value) => formContext = value;

                internal FormBaseAbstract.FormContextClass GetFormContext() => formContext;
            }
        }

        /// <summary>
        /// The state of an action run on behalf of another one (the vehicle transaction of a
        /// sign-in).
        /// </summary>
        public sealed class ResponseStateBase : ViewStateBase
        {
            public ResponseStateBase(ViewStateBase parent) : base(parent)
            {
            }
        }

        /// <summary>
        /// The response of a task run in parallel, set once when the task ends.
        /// </summary>
        public sealed class ResponseHolder
        {
            private readonly ManualResetEventSlim done = new ManualResetEventSlim(false);
            private IWorkflowResponse response;

            internal void SetResponse(IWorkflowResponse value)
            {
                response = value;
                done.Set();
            }

            internal void Wait() => done.Wait();

            internal bool Wait(int millisecondsTimeout) => done.Wait(millisecondsTimeout);

            internal IWorkflowResponse GetResponse() => response;
        }
    }
}
