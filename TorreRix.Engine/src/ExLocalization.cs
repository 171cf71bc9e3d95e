namespace TorreRix.Engine
{
    /// <summary>
    /// Messages of the reflection helpers (property paths, value formatting).
    /// </summary>
    internal static class ExLocalization
    {
        internal static class CorporateCultureInfo
        {
            internal const string STRINGTYPENOTSUPPORTED = "The type {0} cannot be written as text.";

            internal const string PROPERTYCOULDNOTBEFOUND = "The property \"{0}\" could not be found on {1}.";

            internal const string PROPERTYVALUEISNULL = "The property \"{0}\" of {1} is null.";
        }
    }
}
