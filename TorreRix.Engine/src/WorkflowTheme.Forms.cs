namespace TorreRix.Engine
{
    public sealed partial class WorkflowTheme
    {
        /// <summary>
        /// The forms' background color (ARGB), the fallback of a form's own color.
        /// </summary>
        internal int DefaultBackgroundColorArgb => backgroundFormColor;
    }
}
