/*
 * Holds shared pieces for workflow code: a base background worker, a set of plain record classes
 * for stored device, driver, orderer, user, request, position, state, id and wallet data, a table
 * of string constants, and a process-wide correlation-id accessor. The record classes only carry
 * values, except that three of them build a user key through string.Format.
 * StaticAmbientContextAccessor exposes one shared instance whose correlation id comes from a
 * delegate installed through SetErkCorrelationIdAccessor, so that call must come before reads that
 * expect a value.
 */
using TorreRix.CommonModern;
using TorreRix.CommonModern.DataBase;
using TorreRix.Engine;
using System;
using System.Globalization;
using System.Net.Http;

namespace TorreRix.CommonModern
{
    /// <summary>
    /// Derives from WorkflowBackgroundWorker and overrides StopWorker with an empty body, so
    /// subclasses inherit a stop step that does nothing unless they override it again.
    /// </summary>
    public abstract class CommonModernWorkflowBackgroundWorker : WorkflowBackgroundWorker
    {
        protected CommonModernWorkflowBackgroundWorker()
        {
        }

        protected override void StopWorker()
        {
        }
    }
}
namespace TorreRix.CommonModern.DataBase
{
    /// <summary>
    /// Plain property bag with no logic; every property starts at its default until assigned.
    /// </summary>
    internal class DeviceContextDb
    {
        public DeviceContextDb()
        {
        }

        public string LastLogin { get; set; }
        public string SystemVar1 { get; set; }
        public string SystemVar2 { get; set; }
        public string SystemVar3 { get; set; }
        public string CurrentWorkflowName { get; set; }
        public CredentialTypeEnum CredentialType { get; set; }
        public string GeoLocationEnvironment { get; set; }
        public string AzureRelayDispatchMobilePrimarySharedAccessKey { get; set; }
        public string AzureRelayDispatchMobileSecondarySharedAccessKey { get; set; }
    }
    internal class DeviceInfosDb
    {
        public DeviceInfosDb()
        {
        }

        /// <summary>
        /// Nullable, so an unset device id stays distinguishable from zero.
        /// </summary>
        public int? DeviceId { get; set; }
        public string ConstructorId { get; set; }
        public string Imei { get; set; }
    }
    internal class DriverContextDb
    {
        public DriverContextDb()
        {
        }

        /// <summary>
        /// Fills the format string from LookupTables.df with DriverLicense then DriverId; the
        /// invariant culture keeps the integer id's text the same whatever the current culture.
        /// </summary>
        internal string GetUserKey()
        {
            return string.Format(CultureInfo.InvariantCulture, LookupTables.df(-185941646), DriverLicense, DriverId);
        }

        public string DriverLicense { get; set; }
        public int DriverId { get; set; }
        public string DriverLogin { get; set; }
        public string DriverPassword { get; set; }
        public string SerializedDriverContext { get; set; }
    }
    internal class OrdererContextDb
    {
        public OrdererContextDb()
        {
        }

        internal string GetUserKey()
        {
            // Uses the same lookup code as DriverContextDb.GetUserKey, passing LicenseCode then
            // OrdererCode, so both keys share one layout.
            return string.Format(CultureInfo.InvariantCulture, LookupTables.df(-185941646), LicenseCode, OrdererCode);
        }

        public string OrdererCode { get; set; }
        public string LicenseCode { get; set; }
        public string SerializedUserContext { get; set; }
    }
    internal class PendingRequestDb
    {
        public PendingRequestDb()
        {
        }

        public string License { get; set; }
        public string WorkflowName { get; set; }
        public string SerializedRequest { get; set; }
    }
    internal class PositionDb
    {
        public PositionDb()
        {
        }

        public string SerializedGeodata { get; set; }
    }
    internal class SaveStateDb
    {
        public SaveStateDb()
        {
        }

        public string SerializedState { get; set; }
    }
    internal class TemporaryUniqueIdDb
    {
        public TemporaryUniqueIdDb()
        {
        }

        /// <summary>
        /// NewId is an int, so an unassigned record reads as 0.
        /// </summary>
        public int NewId { get; set; }
        public string EngineGuid { get; set; }
    }
    internal class UserContextDb
    {
        public UserContextDb()
        {
        }

        internal string GetUserKey()
        {
            // Uses a different lookup code from the other two keys and passes three values:
            // UserId, SessionToken, LicenseCode; a null string argument formats as empty text.
            return string.Format(CultureInfo.InvariantCulture, LookupTables.df(-185941696), UserId, SessionToken, LicenseCode);
        }

        public int UserId { get; set; }
        public string SessionToken { get; set; }
        public string LicenseCode { get; set; }
        public string SerializedUserContext { get; set; }
    }
    internal class WalletAccountDb
    {
        public WalletAccountDb()
        {
        }

        public string WorkflowLicenseCode { get; set; }
        public string LicenseCode { get; set; }
        public string Login { get; set; }
        public string Password { get; set; }
        public string WorkFlowFilesSubDirectoryName { get; set; }
        public bool IsDefault { get; set; }
    }
}
namespace TorreRix.CommonModern
{
    public static class KnownHeaders
    {
        /// <summary>
        /// Each field is computed once, when the class is first initialized, and then reused.
        /// </summary>
        public static readonly string Authorization = LookupTables.df(-185940633);
        public static readonly string ErkLicenseSubdomain = LookupTables.df(-185941728);
        public static readonly string ErkLicenseCode = LookupTables.df(-185941702);
        public static readonly string ErkAppAlias = LookupTables.df(-185941737);
        public static readonly string ErkResponseOrigin = LookupTables.df(-185941791);
        public static readonly string ErkCorrelationId = LookupTables.df(-185941767);
    }
}
namespace TorreRix.CommonModern
{
    public interface IAmbientContextAccessor
    {
        string ErkCorrelationId { get; }
    }
}
namespace TorreRix.CommonModern
{
    public class StaticAmbientContextAccessor : IAmbientContextAccessor
    {
        private StaticAmbientContextAccessor() { }

        /// <summary>
        /// Created eagerly; the private constructor leaves this as the only instance.
        /// </summary>
        private static readonly StaticAmbientContextAccessor instance = new StaticAmbientContextAccessor();
        public static IAmbientContextAccessor Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Stays null until SetErkCorrelationIdAccessor runs.
        /// </summary>
        private Func<string> getCorrelationId;

        public string ErkCorrelationId
        {
            // Yields null when no delegate is set; otherwise the delegate runs on every read, so
            // the value is fetched fresh each time rather than cached.
            get { return getCorrelationId?.Invoke(); }
        }

        public static void SetErkCorrelationIdAccessor(Func<string> correlationIdAccessor)
        {
            // Replaces any earlier delegate on the shared instance; passing null makes
            // ErkCorrelationId return null again.
            instance.getCorrelationId = correlationIdAccessor;
        }
    }
}
