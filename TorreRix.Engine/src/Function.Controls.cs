namespace TorreRix.Engine
{
    public sealed partial class Function
    {
        /// <summary>
        /// Localization key of the message shown when a required list has no chosen value; the key
        /// stands for its own text.
        /// </summary>
        internal const string EVALUATE_INVALID_INPUT_LIST = "EVALUATE_INVALID_INPUT_LIST";
    }
}
