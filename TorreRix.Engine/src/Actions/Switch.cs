/*
 * Compares a tag-replaced Key with each case's Value in list order, and the first equal case wins.
 * A matched case that has Actions runs them under a FlagState nested in a SwitchState. If that run
 * suspends, the state stays in the variable bag, and the next run resumes that case instead of
 * evaluating the key again. A matched case without actions puts its ReturnValue into the context's
 * extra state and resolves "SwitchChildren". No match succeeds with LastResult false. Validate
 * requires a key and validates every case's actions.
 */
namespace TorreRix.Engine.Actions
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Xml;
    using System.Xml.Serialization;
    using Core;
    using Core.ExtensionMethods;
    using Core.Interfaces;
    using Newtonsoft.Json;

    [XmlRoot("Switch", Namespace = "", IsNullable = false)]
    public sealed partial class Switch : ProcessAction, IScreenAction, IConditionEvaluator, IAuthenticationAction
    {

        /// <summary>
        /// Cleared to null when a fresh evaluation starts, set true on a match and false on no
        /// match. A resumed run leaves it as the earlier run set it.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        private FlowBoolean lastResult;

        [XmlElement]
        public List<SwitchCase> Case { get; set; }

        [XmlAttribute]
        public string Key { get; set; }

        [XmlIgnore]
        [JsonIgnore]
        public FlowBoolean LastResult => this.lastResult;

        /// <summary>
        /// Always Si, whatever the cases contain.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        public ConditionEnum Condition
        {
            get
            {
                return ConditionEnum.Si;
            }
        }

        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            // A SwitchState as the current state means an earlier run suspended inside a case. It
            // must carry both the matched case and an inner FlagState, or the action throws.
            var condEval = context.GetVariableBag().GetCurrentState() as SwitchState;
            if (condEval != null)
            {
                if (condEval.GetCase() == null)
                {
                    throw new InvalidOperationException("The switch state has no matched case to resume.");
                }

                var resumedState = condEval.GetCurrentState() as WorkflowStates.FlagState;
                if (resumedState == null)
                {
                    throw new InvalidOperationException("The switch state has no inner state to resume.");
                }

                var resumedResponse = WorkflowStates.ResolveResponse(condEval.GetCase(), context, resumedState);
                // The bag's state is cleared unless the resumed case suspends again, in which case
                // it is kept for another resume.
                if (!resumedResponse.SuspendProcess)
                    context.GetVariableBag().SetState(null);
                return resumedResponse;
            }

            this.lastResult = null;
            condEval = new SwitchState(context.GetVariableBag());
            condEval.SetDataSource(DataSource);

            // La clé de l'instruction
            condEval.SetKey(WorkflowEngine.ReplaceTagsInternal(context, this.Key, DataSource));

            if (Case != null)
            {
                foreach (var switchCase in Case)
                {
                    string parsedValue;
                    // First branch: a value cached by an earlier run is reused when
                    // ParseValueOnlyOnce is set. Second branch: with ParseTagInValue, tags are
                    // replaced on each run until the once flag and a cached value are both
                    // present. Third branch: otherwise the raw Value is used and
                    // ParseValueOnlyOnce is switched on, so later runs take the cached raw text.
                    // For example, Value "{x}" without ParseTagInValue is always compared
                    // literally as "{x}".
                    if (switchCase.ParseValueOnlyOnce && switchCase.parsedValue != null)
                    {
                        parsedValue = switchCase.parsedValue;
                    }
                    else if (switchCase.ParseTagInValue)
                    {
                        parsedValue = WorkflowEngine.ReplaceTagsInternal(context, switchCase.Value, DataSource);
                    }
                    else
                    {
                        parsedValue = switchCase.Value;
                        switchCase.ParseValueOnlyOnce = true;
                    }

                    // The cache is written for every case examined, matching or not. Cases after
                    // the first match are never examined, so their caches keep older values.
                    switchCase.parsedValue = parsedValue;

                    // On trouve un cas ok.
                    if (parsedValue == condEval.GetKey())
                    {
                        // Matching is plain string equality, case-sensitive, and the first
                        // matching case ends the loop. Duplicate values therefore never reach any
                        // case but the first.
                        condEval.SetCase(switchCase);
                        this.lastResult = true;

                        // A case with actions runs them under a new flag state below the switch
                        // state, and its ReturnValue is not used. The switch state stays in the bag
                        // only while the case is suspended, so the next switch starts afresh.
                        if (!switchCase.Actions.IsCollectionNullOrEmpty())
                        {
                            var caseState = new WorkflowStates.FlagState(condEval);
                            caseState.SetDataSource(DataSource);
                            var caseResponse = WorkflowStates.ResolveResponse(switchCase, context, caseState);
                            if (!caseResponse.SuspendProcess)
                                context.GetVariableBag().SetState(null);
                            return caseResponse;
                        }

                        string parsedReturnValue;
                        // ReturnValue follows the same three-way caching as Value: cached,
                        // tag-replaced, or raw with the once flag switched on.
                        if (switchCase.ParseReturnValueOnlyOnce && switchCase.parsedReturnValue != null)
                        {
                            parsedReturnValue = switchCase.parsedReturnValue;
                        }
                        else if (switchCase.ParseTagInReturnValue)
                        {
                            parsedReturnValue = WorkflowEngine.ReplaceTagsInternal(context, switchCase.ReturnValue, DataSource);
                        }
                        else
                        {
                            parsedReturnValue = switchCase.ReturnValue;
                            switchCase.ParseReturnValueOnlyOnce = true;
                        }

                        // Children resolved through "SwitchChildren" see the return value as the
                        // context's extra state.
                        context.SetExtraState(parsedReturnValue);
                        switchCase.parsedReturnValue = parsedReturnValue;
                        context.GetVariableBag().SetState(null);
                        return WorkflowStates.ResolveResponse("SwitchChildren", context);
                    }
                }
            }

            // Reached when Case is null, empty, or has no value equal to the key.
            this.lastResult = false;
            context.GetVariableBag().SetState(null);
            return new WorkflowResponse()
            {
                Succeeded = true,
            };
        }

        /// <summary>
        /// Fails on a blank key, then validates the actions of every case in order and returns the
        /// first failure. Case values themselves are not checked, so duplicates or empty values
        /// pass.
        /// </summary>
        internal override IWorkflowResponse Validate(WorkflowContext context)
        {
            if (this.Key.IsNullOrWhiteSpace())
            {
                return new WorkflowResponse()
                {
                    Succeeded = false,
                    UserFriendlyErrorMessage = "The gefined key in switch action is either null or empty."
                };
            }

            if (!Case.IsCollectionNullOrEmpty())
            {
                foreach (var switchCase in Case)
                {
                    var caseRes = switchCase.RunCaseActions(context);
                    if (!caseRes.Succeeded)
                    {
                        return caseRes;
                    }
                }
            }

            return base.Validate(context);
        }

        /// <summary>
        /// One branch of the switch. The two internal fields cache the parsed value and return
        /// value across runs of the same action instance, and they are not serialized.
        /// </summary>
        public sealed class SwitchCase : IActionsHolder
        {

            [XmlAttribute]
            public string Value { get; set; }

            [XmlAttribute]
            [DefaultValue(false)]
            public bool ParseTagInValue { get; set; }

            [XmlAttribute]
            [DefaultValue(false)]
            public bool ParseValueOnlyOnce { get; set; }

            [XmlIgnore]
            [JsonIgnore]
            internal string parsedValue;

            [XmlAttribute]
            public string ReturnValue { get; set; }

            [XmlAttribute]
            [DefaultValue(false)]
            public bool ParseTagInReturnValue { get; set; }

            [XmlAttribute]
            [DefaultValue(false)]
            public bool ParseReturnValueOnlyOnce { get; set; }

            [JsonIgnore]
            [XmlIgnore]
            internal string parsedReturnValue;

            public List<ProcessAction> Actions
            {
                get; set;
            }

            public SwitchCase()
            {
                this.Actions = new List<ProcessAction>();
            }

            /// <summary>
            /// Despite its name, this only calls Validate on each action and stops at the first
            /// failure. No action is run here.
            /// </summary>
            internal IWorkflowResponse RunCaseActions(WorkflowContext context)
            {
                if (!this.Actions.IsCollectionNullOrEmpty())
                {
                    foreach (var action in this.Actions)
                    {
                        var act = action.Validate(context);
                        if (!act.Succeeded)
                        {
                            return act;
                        }
                    }
                }

                return new WorkflowResponse()
                {
                    Succeeded = true,
                };
            }

            /// <summary>
            /// Unknown XML elements and attributes are collected in these two arrays instead of
            /// failing deserialization. They are hidden from the editor.
            /// </summary>
            [XmlAnyElement]
            [EditorBrowsable(EditorBrowsableState.Never)]
            public object[] depreacatedFields;
            [XmlAnyAttribute]
            [EditorBrowsable(EditorBrowsableState.Never)]
            public XmlAttribute[] depreacatedAttributes;

        }

        internal sealed partial class SwitchState : ViewStateBase
        {
            private string key;
            private SwitchCase matchedCase;
        }
    }
}
