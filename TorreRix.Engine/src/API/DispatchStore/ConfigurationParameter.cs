/*
 * One code and value pair, held as strings, from remote configuration.
 */
using TorreRix.Engine.API.DispatchStore;
namespace TorreRix.Engine.API.DispatchStore
{
    class ConfigurationParameter
    {
        public string ParameterCode { get; set; }
        public string ParameterValue { get; set; }
    }
}
