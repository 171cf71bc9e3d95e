/*
 * Maps the SQLite table DeviceContext: device-wide session values such as last login, system
 * variables, current workflow, credential type, geolocation environment and relay keys.
 */
using SQLite;

using TorreRix.Engine;

namespace TorreRix.CommonModern.DataBase
{
    [Table("DeviceContext")]
    internal class SqlDeviceContext
    {
        public SqlDeviceContext()
        {
        }

        /// <summary>
        /// Index always reads 1 and discards writes, so every stored row gets key 1 and the table
        /// holds at most one row.
        /// </summary>
        [PrimaryKey]
        public int Index { get { return 1; } set { } }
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
}
