namespace TorreRix.Engine.Controls
{
    public abstract partial class ImageAbstract
    {
        /// <summary>
        /// Messages of the image control (private, so it hides no other Resources type).
        /// </summary>
        private static class Resources
        {
            internal const string CannotUseGeneratedIdsForControlsWhenTheyAreDisabled_InternalError = "Generated control ids are turned off, so no id can be built for this image.";
            internal const string ButtonDoesNotHaveAValidTarget = "An image cannot have both OnClick and OnDoubleClick.";
            /// <summary>{0}: the image type given.</summary>
            internal const string ImageTypeNotRecognized_Name = "The image type '{0}' is not known.";
        }
    }
}

namespace TorreRix.Engine.Resources
{
    /// <summary>
    /// Texts of the planning control.
    /// </summary>
    internal static class PlanningStrings
    {
        /// <summary>{0}: places taken, {1}: places available.</summary>
        internal const string Planning_RendezVous_Label_Pattern = "{0} / {1}";
    }

    internal static class ErrorMessages_Strings
    {
        /// <summary>{0}: number of appointments found.</summary>
        internal const string Planning_UniqueRendezVousExpected = "One appointment was expected, {0} were found.";
    }
}
