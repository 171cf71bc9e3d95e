namespace TorreRix.Engine.Resources
{
    /// <summary>
    /// Texts of the messages FlowControl logs or returns; the placeholders are filled by the
    /// callers in the order given.
    /// </summary>
    internal static class LocaleContents
    {
        /// <summary>{0}: the margin limit.</summary>
        internal const string MarginBadPractice = "A margin greater than {0} is a bad practice.";

        /// <summary>{0}: the For of the input, {1}: the id of the label before it.</summary>
        internal const string PlatformSpecificTools_LabelWarning = "The control already refers to the label '{0}'; the label '{1}' before it is not paired with it.";

        /// <summary>{0}: property, {1}: style class, {2}: control type.</summary>
        internal const string PropertyNotFound_StyleClass = "The property '{0}' of the style class '{1}' does not exist on the control '{2}'.";

        /// <summary>{0}: property, {1}: style class, {2}: control type, {3}: error.</summary>
        internal const string GenericFailureWhileApplyingStyleClassValue = "The property '{0}' of the style class '{1}' could not be applied to the control '{2}': {3}";

        /// <summary>{0}: style class name.</summary>
        internal const string FlowControl_CannotFindStyleClassWithName = "The style class '{0}' is not defined.";

        /// <summary>{0}: control type, {1}: the OnUnload function.</summary>
        internal const string WorkflowProcessShouldNotSuspendHere = "The function '{1}' run on unloading the control '{0}' must not wait for the user.";

        internal const string GenericDettachmentFailure = "The control could not be detached.";

        /// <summary>{0}: form, {1}: control type.</summary>
        internal const string StopwatchTime_DettachWarning = "Detaching {1} from the form {0}";

        /// <summary>{0}: form, {1}: control type.</summary>
        internal const string StopwatchTime_AttachWarning = "Attaching {1} to the form {0}";

        /// <summary>{0}: what was timed, {1}: milliseconds.</summary>
        internal const string StopwatchTime_TimeWarning = "{0} took {1} ms";

        /// <summary>{0}: control type.</summary>
        internal const string UpdateCurrentValueNotSupported = "The control '{0}' cannot update its current value.";
    }
}
