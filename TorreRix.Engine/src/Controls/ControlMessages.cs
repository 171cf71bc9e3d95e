namespace TorreRix.Engine.Controls
{
    /// <summary>
    /// Messages of the label's checks and rules; the formatted ones take the values the callers give.
    /// </summary>
    internal static class FlowErrorLocalization
    {
        /// <summary>{0}: form, {1}: data source.</summary>
        internal const string RuleEmpty = "No rule is defined for this event (form {0}, data source {1}).";
        internal const string OnClickNonImplementeOnDoubleClick = "A label cannot have both OnClick and OnDoubleClick.";
        internal const string LabelDefinitionIncorrect = "A label initialised from a business object name needs its business object.";
        /// <summary>{0}: the colour given.</summary>
        internal const string ParameterBackgroundColorNotSet = "The background colour '{0}' is not valid.";
        /// <summary>{0}: the colour given.</summary>
        internal const string ParameterTextColorNotSet = "The text colour '{0}' is not valid.";
    }

    /// <summary>
    /// Messages of the autocomplete text box's checks.
    /// </summary>
    internal static class ErrorCulture
    {
        internal const string AUTOCOMPLETE_MISSING_BUSINESS_SOURCE = "The autocomplete needs a business object source, an iterator source or OnGetSuggestions.";
        internal const string AUTOCOMPLETE_INCOMPATIBLE_BUSINESS_SOURCE = "The autocomplete takes only one of business object source, iterator source and OnGetSuggestions.";
        internal const string AUTOCOMPLETE_MISSING_VALUE_PATH = "The autocomplete needs a ValuePath.";
        /// <summary>{0}: business object.</summary>
        internal const string AUTOCOMPLETE_UNKNOWN_ELEMENT_METIER = "The autocomplete cannot list the business object '{0}'.";
        internal const string AUTOCOMPLETE_MISSING_WORKFLOW_CONTEXT = "workflowContext";
    }
}

namespace TorreRix.Engine.Controls
{
    /// <summary>
    /// Localization keys of the list box; a key stands for its own text.
    /// </summary>
    internal static class BuiltinResources
    {
        /// <summary>{0}: the name of the input.</summary>
        internal const string Error_EmptyMandatoryInput = "Please, fill in \"{0}\" to continue";
    }

    /// <summary>
    /// How a workflow revision string is turned into an identifier: every character other than a
    /// letter or a digit is dropped.
    /// </summary>
    internal static class WorkflowXmlDeserializer
    {
        internal const string DocumentRevisionIdRegexTest = "[^A-Za-z0-9]";
        internal const string DocumentRevisionIdRegexReplace = "";
    }

    internal static class ScriptTextConstants
    {
        internal const string ScriptErrorMessageTitle = "Script error";
    }

    /// <summary>
    /// Localization keys of the input controls' messages; a key stands for its own text.
    /// </summary>
    internal static class FlowController
    {
        internal static class ControlMessages
        {
            /// <summary>{0}: the name of the input.</summary>
            internal const string BeforeValidationMessage = "Please, fill in \"{0}\" to continue";
            internal const string DefaultInputName = "this field";
        }
    }
}

namespace Souple
{
    /// <summary>
    /// Messages of the conditional stack panel.
    /// </summary>
    internal static class TorreRixEngineCorePropertiesResources
    {
        internal const string Compute_A_Or_B_Is_Nothing = "The condition has not been evaluated.";
        internal const string InvalidVirtualContainer = "The container of the conditional stack panel is not valid.";
        internal const string Missing_A_And_B_Value_For_Conidtional_StackPanel = "A conditional stack panel needs the values A and B to compare.";
        internal const string Failed_To_Evaluate_Conditional_Container = "The condition of the conditional stack panel could not be evaluated.";
        internal const string Condition_In_Not_First_Position = "An else-if or else panel must follow an if panel.";
    }
}

namespace TorreRix.Engine.Controls.DispatchMobile
{
    /// <summary>
    /// Localization keys of the transport list; a key stands for its own text.
    /// </summary>
    internal static class DispatchMobileLocalizationKeys
    {
        internal const string ERROR_OBLIGATION_DE_SELECTION_POUR_CONTROLE = "Please, select a transport to continue";
        internal const string Point_Libre = "Point libre";
    }
}
