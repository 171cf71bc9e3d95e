/*
 * Evaluates one workflow condition that compares two operand expressions and then branches on the
 * result. RunCore expands tags in LeftOperand and RightOperand. Compare then normalizes both
 * values by OperandType and looks up the predicate for CompareMode in a static table; the
 * token-based modes split values on OperandSeparator. The outcome is stored in LastResult, and
 * InternalExecCondition turns it into a response by running nested Actions, jumping to the OnTrue
 * or OnFalse label, or reporting success or failure. An exception during evaluation goes to
 * InternalExec, which either runs OnOperandFormatError or returns a failure with a user-facing
 * message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Xml.Serialization;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Processes;
using TorreRix.Engine.Tools;
using JsonIgnoreAttribute = Newtonsoft.Json.JsonIgnoreAttribute;
using TorreRix.Engine.Core;
using System.Runtime.CompilerServices;

namespace TorreRix.Engine.Actions
{
    /// <summary>
    /// Serialized under the element name If, with the operands written as attributes A and B; the
    /// XmlInclude tells the serializer about the CompareMode type. An instance is both the
    /// condition and the holder of the actions it guards.
    /// </summary>
    [XmlRoot("If", Namespace = "", IsNullable = false)]
    [XmlType("If")]
    [XmlInclude(typeof(CompareMode))]
    public class TextMatcher : ProcessAction, IActionsHolder, IConditionEvaluator, IAuthenticationAction, IScreenAction, IOperandComparison
    {

        internal static readonly char[] OperatorChars = new[] { '<', '>', '=', '!', '@', '§', '~', '%' };

        /// <summary>
        /// Shared signature of every table entry: left and right are the already normalized operand
        /// strings, separator splits token lists, and context is forwarded to the numeric helpers.
        /// </summary>
        private delegate bool CompareOperation(string left, string right, char separator, WorkflowContext context);
        /// <summary>
        /// Maps each supported mode to its predicate. Token modes split on the separator and
        /// compare tokens ordinally. StartsWith and EndsWith call the single-argument string
        /// overloads, which use the current culture. The ordering and modulo modes parse both sides
        /// with DoubleTools.FromString. Intersect and StringContainsOrEmpty both call
        /// ContainsAnyToken, so they always give the same answer. RunCore rejects a mode with no
        /// entry here before any lookup.
        /// </summary>
        private static readonly Dictionary<CompareMode, CompareOperation> compareOperations = new Dictionary<CompareMode, CompareOperation>()
        {
            {CompareMode.IntersectAll, (a,b,OperandSeparator, context) => { return EvaluateCompareIntersect(a,b,OperandSeparator); }},
            {CompareMode.Intersect, (a,b, OperandSeparator, context) => { return ContainsAnyToken(a,b, OperandSeparator); }},
            {CompareMode.NotIntersect, (a,b, OperandSeparator, context) => { return !ContainsAnyToken(a,b, OperandSeparator); }},
            {CompareMode.Equal, (a,b, OperandSeparator, context) => { return a == b; }},
            {CompareMode.NotEqual, (a,b, OperandSeparator, context) => { return a != b; }},
            {CompareMode.StartsWith, (a,b, OperandSeparator, context) => { return a.StartsWith(b) ; }},
            {CompareMode.NotStartsWith, (a,b, OperandSeparator, context) => { return !a.StartsWith(b) ; }},
            {CompareMode.EndsWith, (a,b, OperandSeparator, context) => { return a.EndsWith(b) ;}},
            {CompareMode.NotEndsWith, (a,b, OperandSeparator, context) => { return !a.EndsWith(b); }},
            {CompareMode.Greater, (a,b, OperandSeparator, context) => { return DoubleTools.FromString(a, context) > DoubleTools.FromString(b, context); }},
            {CompareMode.GreaterOrEqual, (a,b, OperandSeparator, context) => { return DoubleTools.FromString(a, context) >= DoubleTools.FromString(b, context); }},
            {CompareMode.Smaller, (a,b, OperandSeparator, context) => { return DoubleTools.FromString(a, context) < DoubleTools.FromString(b, context); }},
            {CompareMode.SmallerOrEqual, (a,b, OperandSeparator, context) => { return DoubleTools.FromString(a, context) <= DoubleTools.FromString(b, context); }},
            {CompareMode.Modulo, (a,b, OperandSeparator, context) => { return DoubleTools.FromString(a, context) % DoubleTools.FromString(b, context) == 0; }},
            {CompareMode.NotModulo, (a,b, OperandSeparator, context) => { return DoubleTools.FromString(a, context) % DoubleTools.FromString(b, context) != 0; }},
            {CompareMode.IsMultipleOf, (a,b, OperandSeparator, context) => { return StringExtensions.IsMultipleOf(a, b, context); }},
            {CompareMode.IsNotMultipleOf, (a,b, OperandSeparator, context) => { return !StringExtensions.IsMultipleOf(a, b, context); }},
            {CompareMode.StringContains, (a,b, OperandSeparator, context) => { return StringContains(a, b, OperandSeparator); }},
            {CompareMode.StringContainsOrEmpty, (a,b, OperandSeparator, context) => { return ContainsAnyToken(a, b, OperandSeparator); }},
        };

        /// <summary>
        /// These defaults match the DefaultValue attributes and the separator ShouldSerialize
        /// check, so a new condition serializes without OperandSeparator, OperandType or
        /// CompareMode attributes. Actions starts as an empty list, which Validate and
        /// InternalExecCondition treat the same as no actions.
        /// </summary>
        public TextMatcher()
        {
            this.Actions = new List<ProcessAction>();
            OperandSeparator = '¤';
            this.OperandType = OperandType.Text;
            this.CompareMode = CompareMode.Equal;
        }

        /// <summary>
        /// Returns true when the outcome is already known because both resolved operands are the
        /// same string, so RunCore can skip normalization and the table. Example: Equal with A and
        /// B both resolving to 42 gives true without parsing anything. Different strings always
        /// return false, and the full comparison then runs.
        /// </summary>
        internal static bool RequiresComparison(string textA, string textB, CompareMode condition)
        {
            if (textA != textB)
                return false;

            // Two identical blank operands count as a match only for the enum's default mode.
            if (textA.IsNullOrWhiteSpace())
                return condition == default(CompareMode);

            // For identical non-blank operands, only modes that hold when a value is compared with
            // itself qualify. NotEqual, Greater, Smaller and every other mode fall through to the
            // real comparison.
            return Extension.Any(condition, new Enum[]
            {
                CompareMode.Equal,
                CompareMode.GreaterOrEqual,
                CompareMode.SmallerOrEqual,
                CompareMode.StartsWith,
                CompareMode.EndsWith,
                CompareMode.Intersect,
                CompareMode.IntersectAll
            });
        }

        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            string valueFromA = null;
            string valueFromB = null;
            try
            {
                // Evaluation runs only when no result is stored yet or the variable bag has no
                // current state. Otherwise the stored LastResult is reused, so a resumed flow
                // takes the same branch again.
                if ((LastResult == null) || context.GetVariableBag().GetCurrentState() == null)
                {
                    // Tags are expanded against DataSource, and a null expansion becomes an empty
                    // string, so the later Split and string calls always receive a value.
                    valueFromA = WorkflowEngine.ReplaceTagsInternal(context, this.LeftOperand, DataSource) ?? string.Empty;
                    valueFromB = WorkflowEngine.ReplaceTagsInternal(context, this.RightOperand, DataSource) ?? string.Empty;

                    // For identical operands the OperandType conversion is skipped. Two equal
                    // strings that would not parse as numbers therefore still satisfy Equal under
                    // a Numeric type.
                    if (RequiresComparison(valueFromA, valueFromB, CompareMode))
                    {
                        this.LastResult = true;
                        // Logs the raw operand expressions, the resolved values, the mode, the
                        // screen names and the result, but only when condition debugging is
                        // enabled in WorkflowConfiguration.
                        if (WorkflowConfiguration.DebugProcessusCondition)
                            LoggingTools.LogDebug(string.Format(CultureInfo.InvariantCulture, StreamStateHolder.GetString(-2037962584), valueFromA, LeftOperand, CompareMode, valueFromB, RightOperand, context.Screen.FormName, context.Screen.FormCaption, LastResult), context);

                        // Cas particulier
                        return InternalExecCondition(context);
                    }
                    else if (!compareOperations.ContainsKey(CompareMode))
                        return new WorkflowResponse()
                        {
                            Succeeded = false,
                            Error = new NotSupportedException(string.Format(CultureInfo.InvariantCulture, StreamStateHolder.GetString(-2037962636), CompareMode))
                        };

                    // Normal path: Compare normalizes the values and runs the table entry; any
                    // parse error thrown here is handled by the catch.
                    this.LastResult = EvaluateOperands(valueFromA, valueFromB, context);

                    if (WorkflowConfiguration.DebugProcessusCondition)
                        LoggingTools.LogDebug(string.Format(CultureInfo.InvariantCulture, StreamStateHolder.GetString(-2037962584), valueFromA, LeftOperand, CompareMode, valueFromB, RightOperand, context.Screen.FormName, context.Screen.FormCaption, LastResult), context);
                }

                // Reached both after a fresh evaluation and when evaluation was skipped because a
                // result and a current state already exist.
                return InternalExecCondition(context);
            }
            catch (Exception ex)
            {
                // valueFromA and valueFromB can still be null here if the failure happened while
                // tags were being expanded.
                return InternalExec(ex, context, valueFromA, valueFromB);
            }
        }


        internal bool EvaluateOperands(string textA, string textB, WorkflowContext context)
        {
            // Passes this instance's mode, operand type and separator to the static Compare.
            return Compare(CompareMode, OperandType, textA, textB, OperandSeparator, context);
        }

        /// <summary>
        /// Converts both operands to strings of a common form, then applies the table predicate.
        /// Booleans and numbers go through FlowBoolean and FlowNumeric and back to string. Dates
        /// become invariant tick counts, so Greater or Smaller compare instants as numbers. The
        /// dictionary indexer throws KeyNotFoundException for a mode with no entry, which is why
        /// RunCore checks ContainsKey first.
        /// </summary>
        internal static bool Compare(CompareMode condition, OperandType operandType, string valueFromA, string valueFromB, char OperandSeparator, WorkflowContext context)
        {
            if (operandType == OperandType.Boolean)
            {
                valueFromA = (string)FlowBoolean.FromString(valueFromA);
                valueFromB = (string)FlowBoolean.FromString(valueFromB);
            }
            else if (operandType == OperandType.Numeric)
            {
                valueFromA = (string)(FlowNumeric)valueFromA;
                valueFromB = (string)(FlowNumeric)valueFromB;
            }
            else if (operandType == OperandType.DateTime)
            {
                // A value that does not convert to a date is replaced by the current local time,
                // so it compares as now instead of failing.
                valueFromA = (valueFromA.ToDateTime(context) ?? DateTimeTools.GetLocal(context)).Ticks.ToString(CultureInfo.InvariantCulture);
                valueFromB = (valueFromB.ToDateTime(context) ?? DateTimeTools.GetLocal(context)).Ticks.ToString(CultureInfo.InvariantCulture);
            }

            return compareOperations[condition](valueFromA, valueFromB, OperandSeparator, context);
        }

        /// <summary>
        /// Maps an operator string to its mode by testing the candidates in order and returning the
        /// first match. Sixteen modes are covered; IsMultipleOf, IsNotMultipleOf and
        /// StringContainsOrEmpty have no string form here. Any other text throws
        /// NotSupportedException carrying that text.
        /// </summary>
        internal static CompareMode ParseCompareMode(string Condition)
        {
            if (Condition == StreamStateHolder.GetString(-2037962748))
                return CompareMode.Modulo;
            if (Condition == StreamStateHolder.GetString(-2037962692))
                return CompareMode.NotModulo;
            if (Condition == StreamStateHolder.GetString(-2037962697))
                return CompareMode.IntersectAll;
            if (Condition == StreamStateHolder.GetString(-2037962706))
                return CompareMode.Intersect;
            if (Condition == StreamStateHolder.GetString(-2037962714))
                return CompareMode.NotIntersect;
            if (Condition == StreamStateHolder.GetString(-2037962279))
                return CompareMode.Equal;
            if (Condition == StreamStateHolder.GetString(-2037962287))
                return CompareMode.NotEqual;
            if (Condition == StreamStateHolder.GetString(-2037962296))
                return CompareMode.StartsWith;
            if (Condition == StreamStateHolder.GetString(-2037962304))
                return CompareMode.NotStartsWith;
            if (Condition == StreamStateHolder.GetString(-2037962245))
                return CompareMode.EndsWith;
            if (Condition == StreamStateHolder.GetString(-2037962253))
                return CompareMode.NotEndsWith;
            if (Condition == StreamStateHolder.GetString(-2037962262))
                return CompareMode.Greater;
            if (Condition == StreamStateHolder.GetString(-2037962270))
                return CompareMode.GreaterOrEqual;
            if (Condition == StreamStateHolder.GetString(-2037962347))
                return CompareMode.Smaller;
            if (Condition == StreamStateHolder.GetString(-2037962355))
                return CompareMode.SmallerOrEqual;
            if (Condition == StreamStateHolder.GetString(-2037962364))
                return CompareMode.StringContains;

            throw new NotSupportedException(Condition);
        }

        /// <summary>
        /// IntersectAll: true when every non-empty token of b is also a whole token of a. Example
        /// with separator ¤: a 1¤2¤3 with b 3¤1 gives true, and with b 3¤4 gives false. An empty b,
        /// or one made only of separators, gives true because no token is checked.
        /// </summary>
        private static bool EvaluateCompareIntersect(string a, string b, char OperandSeparator)
        {
            // A NUL separator, the char default, falls back to ¤.
            char charToSplit = OperandSeparator == '\0' ? '¤' : OperandSeparator;
            foreach (string currentA in b.Split(charToSplit))
            {
                if (string.IsNullOrEmpty(currentA))
                    continue;

                if (!StringContains(a, currentA, charToSplit))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Splits source on the separator and returns true at the first non-empty token that equals
        /// b ordinally; b itself is not split. Example: source x¤y with b y gives true, but with b
        /// x¤y gives false. The StringContains mode passes OperandSeparator here directly, without
        /// the NUL fallback.
        /// </summary>
        private static bool StringContains(string source, string b, char separator)
        {
            foreach (string currentA in source.Split(separator))
            {
                if (string.IsNullOrEmpty(currentA))
                    continue;

                if (string.Equals(currentA, b, StringComparison.Ordinal))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Intersect: true when at least one non-empty token of source is also a token of value, so
        /// token order does not matter. Example: a¤b and c¤b share b and give true. Either side
        /// empty gives false, unlike IntersectAll with an empty right side.
        /// </summary>
        internal static bool ContainsAnyToken(string source, string value, char OperandSeparator)
        {
            if (string.IsNullOrEmpty(source) || string.IsNullOrEmpty(value))
                return false;

            char charToSplit = OperandSeparator == '\0' ? '¤' : OperandSeparator;
            foreach (string valueToCompare in source.Split(charToSplit))
            {
                if (string.IsNullOrEmpty(valueToCompare))
                    continue;

                if (StringContains(value, valueToCompare, charToSplit))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Turns an evaluation exception into a response. If OnOperandFormatError is set, that
        /// action runs and its response is wrapped as a failed user error carrying the exception,
        /// unless it asks to be returned to the caller unchanged. Otherwise the platform plays its
        /// invalid sound, and the failure carries a message built from both operand expressions,
        /// the mode and the resolved values.
        /// </summary>
        private IWorkflowResponse InternalExec(Exception ex, WorkflowContext context, string valueFromA, string valueFromB)
        {
            if (!OnOperandFormatError.IsNullOrWhiteSpace())
            {
                IWorkflowResponse response = WorkflowEngine.Exec(OnOperandFormatError, context, DataSource);
                if (!response.ReturnThisResponseToCaller)
                {
                    return new WorkflowResponse(response)
                    {
                        Succeeded = false,
                        IsUserError = true,
                        Error = ex
                    };
                }
                else
                    return response;
            }
            else
            {
                WorkflowEngine.PlatformSpecific.PlayInvalidSound(context);
                return new WorkflowResponse()
                {
                    Succeeded = false,
                    Error = ex,
                    UserFriendlyErrorMessage = string.Format(CultureInfo.InvariantCulture, StreamStateHolder.GetString(-2037962305), LeftOperand, CompareMode, RightOperand, valueFromA, valueFromB)
                };
            }
        }

        /// <summary>
        /// Turns LastResult into the next step. When the result is true, nested Actions take
        /// precedence over OnTrue. A false result uses OnFalse. If none of Actions, OnTrue and
        /// OnFalse is set, a false result returns Succeeded false as a user error. When only
        /// true-side branches exist, a false result still succeeds.
        /// </summary>
        private IWorkflowResponse InternalExecCondition(WorkflowContext context)
        {
            if (LastResult)
            {
                // Validate rejects Actions together with OnTrue, so at most one of these true
                // branches is configured.
                if (!Actions.IsCollectionNullOrEmpty())
                {
                    // The current state is reused only when it is already a FlagState. Otherwise a
                    // new one bound to DataSource is created, which lets a resumed run continue
                    // inside the same nested actions.
                    WorkflowStates.FlagState flagState = context.GetVariableBag().GetCurrentState() as WorkflowStates.FlagState;
                    if (flagState == null)
                    {
                        flagState = new WorkflowStates.FlagState(context.GetVariableBag());
                        flagState.SetDataSource(DataSource);
                    }

                    return WorkflowStates.ResolveResponse(this, context, flagState);
                }
                if (!OnTrue.IsNullOrWhiteSpace())
                {
                    // The same reuse rule applies to LabelState for the OnTrue jump.
                    WorkflowStates.LabelState labelState = context.GetVariableBag().GetCurrentState() as WorkflowStates.LabelState;
                    if (labelState == null)
                    {
                        labelState = new WorkflowStates.LabelState(context.GetVariableBag());
                        labelState.SetDataSource(DataSource);
                    }
                    return WorkflowStates.ResolveResponse(OnTrue, context, labelState);
                }
                else
                    return new WorkflowResponse
                    {
                        Succeeded = true
                    };
            }
            else if (!LastResult && !OnFalse.IsNullOrWhiteSpace())
            {
                WorkflowStates.LabelState labelState = context.GetVariableBag().GetCurrentState() as WorkflowStates.LabelState;
                if (labelState == null)
                {
                    labelState = new WorkflowStates.LabelState(context.GetVariableBag());
                    labelState.SetDataSource(DataSource);
                }
                // The label is resolved through the same LabelState reuse as OnTrue.
                return WorkflowStates.ResolveResponse(OnFalse, context, labelState);
            }
            else
            if (OnTrue.IsNullOrWhiteSpace()
                    && OnFalse.IsNullOrWhiteSpace()
                    && Actions.IsCollectionNullOrEmpty())
                return new WorkflowResponse
                { Succeeded = LastResult, IsUserError = true };
            else
                return new WorkflowResponse
                { Succeeded = true };
        }

        internal override IWorkflowResponse Validate(WorkflowContext context)
        {
            // Checks run in order and stop at the first failure. A background job is refused,
            // Actions and OnTrue may not both be set, and each nested action is then validated.
            // Base validation runs only when all of these pass.
            if (BackgroundJob)
                return new WorkflowResponse() { Succeeded = false, UserFriendlyErrorMessage = StreamStateHolder.GetString(-2037961653) };
            else if (!Actions.IsCollectionNullOrEmpty() && !OnTrue.IsNullOrWhiteSpace())
                return new WorkflowResponse() { Succeeded = false, UserFriendlyErrorMessage = StreamStateHolder.GetString(-2037962381) };
            else if (!Actions.IsCollectionNullOrEmpty())
                foreach (ProcessAction action in this.Actions)
                {
                    IWorkflowResponse actionResponse = action.Validate(context);
                    if (actionResponse.Succeeded)
                        continue;
                    else
                        return actionResponse;
                }

            return base.Validate(context);
        }

        /// <summary>Gets or sets the value to evaluate.</summary>
        [XmlAttribute("A")]
        [Newtonsoft.Json.JsonProperty("A")]
        public string LeftOperand { get; set; }
        /// <summary>Determines whether the <see cref="LeftOperand"/> property should be serialized.</summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeLeftOperand()
        {
            // A null or empty operand is left out of XmlSerializer and Json.NET output through the
            // ShouldSerialize naming pattern.
            return !string.IsNullOrEmpty(LeftOperand);
        }

        /// <summary>Gets or sets the comparison mode.</summary>
        [XmlAttribute()]
        [DefaultValue(CompareMode.Equal)]
        public CompareMode CompareMode { get; set; }

        /// <summary>Determines whether the <see cref="RightOperand"/> property should be serialized.</summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeRightOperand()
        {
            // Same rule as for the left operand: a null or empty value is not written.
            return !string.IsNullOrEmpty(RightOperand);
        }

        /// <summary>Gets or sets the value to compare against.</summary>
        [XmlAttribute("B")]
        [Newtonsoft.Json.JsonProperty("B")]
        public string RightOperand { get; set; }

        /// <summary>Gets or sets the name of the <see cref="ProcessAction"/> to execute if the condition is met.</summary>
        [XmlAttribute()]
        public string OnTrue { get; set; }

        /// <summary>Gets or sets the name of the <see cref="ProcessAction"/> to execute if the condition is not met.</summary>
        [XmlAttribute()]
        public string OnFalse { get; set; }

        /// <summary>Gets or sets the name of the <see cref="ProcessAction"/> name to run when an exception is thrown during the processing of the condition.</summary>
        [XmlAttribute()]
        public string OnOperandFormatError { get; set; }

        /// <summary>Determines whether the <see cref="OperandSeparator"/> property should be serialized.</summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeOperandSeparator()
        {
            // The separator is omitted when it equals the constructor default ¤.
            return OperandSeparator != '¤';
        }

        /// <summary>Gets or sets the operand separator</summary>
        [DefaultValue('¤')]
        [XmlAttribute()]
        public char OperandSeparator { get; set; }

        /// <summary>Gets or sets the operand type</summary>
        [DefaultValue(OperandType.Text)]
        [XmlAttribute()]
        public OperandType OperandType { get; set; }

        /// <summary>Gets or sets the list of Actions to execute.</summary>
        public List<ProcessAction> Actions { get; set; }

        /// <summary>Gets the if statement result.</summary>
        [XmlIgnore, JsonIgnore]
        public FlowBoolean LastResult { get; private set; }

        /// <summary>
        /// Fixed to ConditionEnum.Si for this type; because it is virtual, a derived type can
        /// report another value.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        public virtual ConditionEnum Condition => ConditionEnum.Si;
    }
}
