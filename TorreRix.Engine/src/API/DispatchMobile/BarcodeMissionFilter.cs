/*
 * Holds a single customer code that serves as a barcode mission filter.
 */
using System.Xml.Serialization;
namespace TorreRix.Engine.API.DispatchMobile
{
    public class BarcodeMissionFilter
    {
        public string CustomerCode { get; set; }
    }
}
