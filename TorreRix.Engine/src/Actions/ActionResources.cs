// Texts of the actions' messages and the translation keys they use ({n} is filled by the caller).
// A translation key stands for its own text (EmbeddedLocalization), so each key's value is its name.
namespace TorreRix.Engine.Resources
{
    internal static class Language
    {
        internal const string LocalTransactionBadValueException = "LocalTransaction: ApplyOn '{0}' is not allowed.";
        internal const string LocalTransactionStatusActionOnlyUnique = "LocalTransaction: only one action can be set.";
        internal const string LocalTransactionStatusValueOnlyUnique = "LocalTransaction: only one value can be set.";
        internal const string LocalTransactionDoNotChangeLocalDataBlocked = "LocalTransaction cannot run when local data must not change.";
    }

    internal static class StringResources
    {
        internal const string DownloadCircuitAddressSet_NoCircuitAddressCodeError = "DownloadCircuitAddressSet: no circuit address code is given.";
        internal const string DownloadCircuitAddressSet_NoAgencyCodeError = "DownloadCircuitAddressSet: no agency code is given.";
    }

    internal static class Resources
    {
        internal const string ServerError = "The server sent transports that were not notified.";
        internal const string RostersMobileServiceConfigurationError = "Alerting cannot run when local data must not change.";
        internal const string DispatchMobileNoServiceConfigured = "Alerting: no alerting (transports, tracked points, instant messages) is enabled.";

        // NewPackageEntity imports this namespace, so there Resources.Language names this class.
        internal static class Language
        {
            internal const string NewPackageEntityCreatePackageLinesAndForcedTemporaryPackageIdCanntNotBothBeSet = "NewPackageEntity: CreatePackageLines and ForcedTemporaryPackageId cannot both be set.";
            internal const string NewPackageEntityBackgroundJobCanNotBeCompleteByMobileApplication = "NewPackageEntity cannot run as a background job in the mobile application.";
        }
    }

    internal static class Actions
    {
        internal static class RedirectFromBarcodeFormat
        {
            internal const string CannotApplyFurtherProcessActionsFromBarcodeDecoding = "No further action can be run from this barcode.";
            internal const string Barcode_Type_0_Found_But_No_On_Decoding_Failed_Process_Actions_Exist_To_Handle_1_2 = "A barcode of type {0} was found, but no action handles {1} ({2}).";
            internal const string Unknown_Dispatch_Target_Requirement_Type_0 = "Unknown barcode target: {0}.";
            internal const string Cannot_Execute_From_Background_Job = "RedirectFromBarcodeFormat cannot run as a background job.";
        }
    }
}

namespace TorreRix.Engine.Actions
{
    internal static class KnownStrings
    {
        internal const string InvalidAttributeValueEciFormat = "The image resource '{0}' is not valid.";
        internal const string TheCurrentEngineHasBeenReleased = "The engine has been released.";
        internal const string TheEmbeddedMediaRadialDoesNotHaveaFlow = "The radial menu has no items.";
        internal const string ImageResourceMissingForEmbeddedMedia = "An image resource is missing for the radial menu.";
    }

    internal static class SmsKeys
    {
        internal const string AUCUN_NUMERO_DE_TELEPHONE_n_CONTENT = "AUCUN_NUMERO_DE_TELEPHONE_n_CONTENT";
        internal const string MESSAGE_ERROR = "MESSAGE_ERROR";
        internal const string n_COLIS_TROP = "n_COLIS_TROP";
        internal const string FORMAT_INVALIDE = "FORMAT_INVALIDE";
    }

    internal static class WorkflowResources
    {
        internal const string SourceGeocodageIndefiniePourAction = "Geocode: no source is defined.";
        internal const string DestinationGeocodageIndefiniePourAction = "Geocode: no destination is defined.";
        internal const string ProprieteIneligibleSoumissionArriereplan = "Geocode cannot run as a background job.";
    }

    internal static class ELocalization
    {
        internal static class Key
        {
            internal const string msgErrorDefaultSetVehicle = "msgErrorDefaultSetVehicle";
        }
    }

    internal static class WorkflowEngineResource
    {
        /// <summary>{0}: the round id.</summary>
        internal const string RoundTransportsReportDefaultFilenameFormat = "round_report_{0}.rtf";
    }
}
