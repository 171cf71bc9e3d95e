/*
 * Plain data carrier for a customer reference, holding an integer id, its text value and a level.
 */
namespace TorreRix.Engine.API.DispatchOrderer.Customers
{
    // See CustomerReference.
    public class CustomerReferenceV1Dto : IDispatchApiDto
    {
        public int Id { get; set; }
        public string Value { get; set; }
        public int Level { get; set; }
    }
}
