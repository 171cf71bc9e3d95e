/*
 * Code-and-label pair marked as a dispatch DTO through IDispatchApiDto.
 */
namespace TorreRix.Engine.API.DispatchOrderer.Addresses
{
    public class AddressCategoryV1Dto : IDispatchApiDto
    {
        public string Code { get; set; }
        public string Label { get; set; }
    }
}
