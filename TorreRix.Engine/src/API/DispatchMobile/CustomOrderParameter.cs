/*
 * Plain data holder pairing a parameter id and an order id with a string value and label.
 */
namespace TorreRix.Engine.API.DispatchMobile
{
    public class CustomOrderParameter
    {
        public int ParameterId { get; set; }
        public int InternalOrderId { get; set; }
        public string Value { get; set; }
        public string Label { get; set; }
    }
}
