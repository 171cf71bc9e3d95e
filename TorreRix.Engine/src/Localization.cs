namespace TorreRix.Engine
{
    /// <summary>
    /// Texts of the engine's own messages (templates, geolocation device setup). Files that
    /// import it with a using directive read it as a static class.
    /// </summary>
    internal static class Localization
    {
        internal const string FillDeviceId = "Enter the identifier of the geolocation device.";

        internal const string ErrorWrongFormat = "The identifier is not in the expected format.";

        internal const string NoChanges = "The identifier was not changed.";

        internal const string DeviceUpdated = "The geolocation device was updated.";

        internal const string ErrorOperation = "The operation failed.";

        internal const string ProcessTemplateCodeName = "Process {0}";

        internal const string PortalModuleName0 = "Module {0}";

        internal const string PortalVariableName = "Variable {0}";

        internal const string PortalParameters = "Parameters";

        internal const string PortalParameter = "{0} = {1}";

        internal const string BarcodeScannerOrInputDisabled = "The barcode can be neither scanned nor typed: scanning and manual entry are both disabled.";

        internal const string ProcessNameCannotBeEmpty = "The process name cannot be empty.";

        internal const string IfActionMenuParentSetThenYouMustKeepBackButton = "With a parent menu action, the back button or the navigation bar must stay visible.";

        /// <summary>
        /// The message boxes of the planning actions.
        /// </summary>
        internal static class ExtraMessageBox
        {
        }
    }
}
