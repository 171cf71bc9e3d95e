/*
 * Holds an agency suggestion as a Code and a Label string.
 */
namespace TorreRix.Engine.API.DispatchUser.Agencies
{
    public class AgencySuggestionV1Dto : IDispatchApiDto
    {
        public string Code { get; set; }
        public string Label { get; set; }
    }
}
