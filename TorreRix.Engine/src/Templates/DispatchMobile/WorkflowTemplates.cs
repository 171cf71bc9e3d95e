namespace TorreRix.Engine.Resources
{
    /// <summary>
    /// Messages of the templates' configuration checks.
    /// </summary>
    internal static class WorkflowTemplates
    {
        /// <summary>{0}: the configured identifier type.</summary>
        internal const string TypeIdentifiantVehiculeInconnue = "The vehicle identifier type '{0}' is unknown.";
    }
}
