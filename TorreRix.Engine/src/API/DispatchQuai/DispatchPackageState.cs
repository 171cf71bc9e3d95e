/*
 * Pairs a package state code with its label.
 */
namespace TorreRix.Engine.API.DispatchQuai
{
    public class DispatchPackageState
    {
        public string Code { get; set; }
        public string Label { get; set; }
    }
}
