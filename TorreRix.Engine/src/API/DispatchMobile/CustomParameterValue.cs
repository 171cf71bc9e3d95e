/*
 * One value for a custom parameter, keyed by ParameterId and carrying a comment.
 */
namespace TorreRix.Engine.API.DispatchMobile
{
    public class CustomParameterValue
    {
        public int ParameterId { get; set; }
        public string Value { get; set; }
        public string Comment { get; set; }
    }
}
