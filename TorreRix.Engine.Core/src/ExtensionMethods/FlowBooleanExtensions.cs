namespace TorreRix.Engine.Core.ExtensionMethods
{
    public static class FlowBooleanExtensions
    {
        /// <summary>
        /// "true" or "false", as English query strings and documents expect; null gives "false".
        /// </summary>
        public static string ToBooleanEnglishName(this FlowBoolean value)
        {
            return (bool)value ? "true" : "false";
        }
    }
}
