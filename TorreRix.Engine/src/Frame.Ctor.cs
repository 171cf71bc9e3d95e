namespace TorreRix.Engine
{
    public sealed partial class Frame
    {
        /// <summary>
        /// The first frame of a session: no action (NonDefini), on the current context, index 0.
        /// Also the constructor the serializers use.
        /// </summary>
        public Frame()
            : this(ActionARealiserEnum.NonDefini, SensActionARealiserEnum.Courant, 0)
        {
        }

        /// <summary>
        /// The engine's session for an API: its credentials (Login, Password) and its user's three
        /// global variables (GlobalVar1..3) are the elements the frame reads and writes there.
        /// </summary>
        private static ISessionCacheContext Session(WorkflowContext context, RequestApiDestinationEnum destination)
        {
            return context.Engine.GetLocalizationService().GetSession(destination);
        }
    }
}
