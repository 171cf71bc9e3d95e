/*
 * Maps the SQLite table DriverContext, one row per driver, holding login details and a serialized
 * driver context string.
 */
using SQLite;

using System.Globalization;

namespace TorreRix.CommonModern.DataBase
{
    [Table("DriverContext")]
    internal class SqlDriverContext
    {
        public SqlDriverContext()
        {
        }

        /// <summary>
        /// Key is derived and its setter ignored: license "AB12" with id 7 gives "AB12-7", with the
        /// invariant culture keeping the number's format fixed.
        /// </summary>
        [PrimaryKey]
        public string Key { get { return string.Format(CultureInfo.InvariantCulture, "{0}-{1}", DriverLicense, DriverId); } set { } }
        public string DriverLicense { get; set; }
        public int DriverId { get; set; }
        public string DriverLogin { get; set; }
        public string DriverPassword { get; set; }
        public string SerializedDriverContext { get; set; }
    }
}
