/*
 * Maps the SQLite table DeviceInfos; its Index is fixed at 1, so it stores at most one row of
 * device id, constructor id and IMEI.
 */
using SQLite;

namespace TorreRix.CommonModern.DataBase
{
    [Table("DeviceInfos")]
    internal class SqlDeviceInfos
    {
        public SqlDeviceInfos()
        {
        }

        [PrimaryKey]
        public int Index { get { return 1; } set { } }
        public int? DeviceId { get; set; }
        public string ConstructorId { get; set; }
        public string Imei { get; set; }
    }
}
