using TorreRix.Engine.Controllers;

namespace TorreRix.Engine
{
    internal static partial class PackageStorage
    {
        private static bool futureAutoRegisterDisabled;

        /// <summary>
        /// A terminal with no device on the geolocation server registers one itself when the
        /// workflow forces the creation of a GPS box (DispatchGeoloc.ForcerCreationBoitierGps), once.
        /// </summary>
        internal static bool IsAutoRegisterEnabled(bool speedometerDevice, WorkflowContext context)
        {
            return !futureAutoRegisterDisabled && context.Engine.Options.DispatchGeoloc.ForcerCreationBoitierGps;
        }

        internal static void DisableFutureAutoRegister(WorkflowContext context)
        {
            futureAutoRegisterDisabled = true;
        }

        /// <summary>
        /// The terminal's constructor id as the geolocation server knows it (forced, or prefixed
        /// by the licence, per the options).
        /// </summary>
        internal static string GetDeviceIdentifier(bool speedometerDevice, WorkflowContext context)
        {
            return GlobalPositioningSystemController.ResolveConstructorId(WorkflowEngine.ConstructorId, context);
        }
    }
}
