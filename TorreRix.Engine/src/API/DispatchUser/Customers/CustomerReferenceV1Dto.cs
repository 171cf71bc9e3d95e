/*
 * Holds one customer reference value with its id and an integer level.
 */
namespace TorreRix.Engine.API.DispatchUser.Customers
{
    public class CustomerReferenceV1Dto : IDispatchApiDto
    {
        public int Id { get; set; }
        public string Value { get; set; }
        public int Level { get; set; }
    }
}
