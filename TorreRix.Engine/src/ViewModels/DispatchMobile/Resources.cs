namespace TorreRix.Engine.ViewModels.DispatchMobile
{
    /// <summary>
    /// Texts of the DispatchMobile view models. Keys passed to EmbeddedLocalization stand for
    /// their own text.
    /// </summary>
    internal static class Resources
    {
        /// <summary>Code of the break among the values of a working-time declaration.</summary>
        internal const string DeclarationBreak = "PAUSE";

        internal const string DeclarationBreakNotStarted = "DeclarationBreakNotStarted";

        /// <summary>{0}: declaration label.</summary>
        internal const string BreakEnded = "BreakEnded";

        /// <summary>{0}: declaration label.</summary>
        internal const string BreakStarted = "BreakStarted";

        internal const string ImageSeparatorAndSpace = "| ";

        internal static class Resource
        {
            internal const string MissionNull = "mission";

            /// <summary>{0}: comment label, {1}: comment.</summary>
            internal const string CommentFormat = "{0} : {1}";

            /// <summary>{0}: buying price, {1}: currency symbol.</summary>
            internal const string ServiceBuyingAmountWithCurrency = "{0} {1}";
        }
    }
}
