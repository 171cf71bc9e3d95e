namespace TorreRix.Engine.Base
{
    /// <summary>
    /// Messages of the engine's checks (screens, address autocompletion).
    /// </summary>
    internal static class Resource
    {
        internal const string YouMustCreateAScreenBeforeGettingIt = "No screen exists yet: the default screen must be created before a screen is asked for.";

        internal const string CantAutocompleteWithDrarenoMapsWithoutMutualization = "Address autocompletion with DrarenoMaps needs a mutualized login.";

        internal const string CartographerForAutocompletionMustBeDefine = "The cartographer used for address autocompletion must be set.";

        internal const string GeocodingOutputMustBeDefine = "The geocoding output must be set.";

        internal const string _checkFailed = "Check failed: {0}";
    }
}
