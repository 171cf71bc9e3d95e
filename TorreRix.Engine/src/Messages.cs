namespace TorreRix.Engine
{
    /// <summary>
    /// Messages of the saved state (State) and parameter names of the engine's argument checks.
    /// </summary>
    internal static class Messages
    {
        internal const string STRING_BUILDER_NULL = "sb";

        internal const string ARGUMENT_NULL_EXCEPTION = "cached";

        internal const string ERROR_EXECUTION_ENGINE_NOT_INITIALIZED = "The workflow engine is not initialized.";

        internal const string ERROR_SCREEN_NO_FORM_NAME = "The screen shows no form.";

        internal const string WORKFLOW_NOT_ACTIVE = "No workflow is running.";

        internal const string APPLICATION_ID_NOT_MATCH = "The saved state belongs to \"{0}\", not to the running workflow \"{1}\".";

        internal const string NOT_BASED_ON_FORMS = "The saved state holds no form.";

        internal const string CANNOT_SWITCH_REG_FORM = "The saved form cannot be shown while a modal form is open.";

        internal const string REG_FORM_NOT_FOUND = "The saved form \"{0}\" is not in the workflow.";

        internal const string BG_WORKER_NOT_FOUND = "The background worker \"{0}\" is not in the workflow.";

        internal const string INVALID_INPUT = "The embedded resource name is empty.";

        internal const string XML_STREAM_NOTFOUND = "The embedded resource \"{0}\" is not in the engine assembly.";
    }
}
