/*
 * Plain record of one order parameter: ids, value and label, all settable.
 */
namespace TorreRix.Engine
{
    public class CustomOrderParameterCache
    {
        public int ParameterId { get; set; }
        public int InternalOrderId { get; set; }
        public string Value { get; set; }
        public string Label { get; set; }
    }
}
