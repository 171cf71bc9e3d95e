/*
 * Holds a transport's total bulk size: a decimal value, its unit code and whether it was
 * auto-computed.
 */
using TorreRix.Engine.API.DispatchUser.Packages;

namespace TorreRix.Engine.API.DispatchUser.Packages
{
    public class PackagesTotalBulkSizeDto : IDispatchApiDto
    {
        public int TransportId { get; set; }
        public string UnitCode { get; set; }
        public bool IsAutoComputed { get; set; }
        public decimal Value { get; set; }
    }
}
