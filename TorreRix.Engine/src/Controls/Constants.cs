namespace TorreRix.Engine
{
    /// <summary>
    /// Fixed values and messages shared by controls and templates.
    /// </summary>
    internal static class Constants
    {
        /// <summary>
        /// The text of a true flow boolean in the workflow XML.
        /// </summary>
        internal const string ExtendedTrue = "true";

        internal const string CNST_ER_MSG_ERREUR_CHAMP_OBLIGATOIRE_CHIPS = "With a data source as source, the chips need a data source path or an iterator action.";

        internal const string CNST_ER_MSG_ERREUR_SOURCE_ET_SOURCEMETIER_SPECIFIES = "Source and SourceMetier cannot both be set.";
    }
}
