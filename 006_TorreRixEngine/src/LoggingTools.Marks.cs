namespace TorreRix.Engine
{
    public static partial class LoggingTools
    {
        /// <summary>
        /// The separator of the menu buttons' texts ("Quitter | Retour au menu global").
        /// </summary>
        public const string UnClickableChar = "|";
    }
}
