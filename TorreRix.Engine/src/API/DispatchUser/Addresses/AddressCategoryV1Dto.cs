/*
 * Code and label pair for an address category.
 */
namespace TorreRix.Engine.API.DispatchUser.Addresses
{
    public class AddressCategoryV1Dto : IDispatchApiDto
    {
        public string Code { get; set; }
        public string Label { get; set; }
    }
}
