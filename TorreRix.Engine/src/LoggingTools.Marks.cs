namespace TorreRix.Engine
{
    public static partial class LoggingTools
    {
        /// <summary>
        /// The separator of the menu buttons' texts ("Quitter | Retour au menu global").
        /// </summary>
        public const string UnClickableChar = "|";

        /// <summary>
        /// Logs an error without sending the log (no context).
        /// </summary>
        public static void LogError(string msg)
        {
            LogError(msg, false, null);
        }

        /// <summary>
        /// Logs an error and its exception without sending the log (no context).
        /// </summary>
        public static void LogError(string msg, System.Exception e)
        {
            LogError(msg, e, false, null);
        }
    }
}
