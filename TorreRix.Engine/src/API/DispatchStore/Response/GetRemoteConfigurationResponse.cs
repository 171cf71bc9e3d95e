/*
 * Reply carrying the remote configuration as a list of code and value parameters.
 */
using System.Collections.Generic;

namespace TorreRix.Engine.API.DispatchStore.Response
{ 
    class GetRemoteConfigurationResponse : StoreBaseResponse
    { 
        public List<ConfigurationParameter> ConfigurationParameters { get; set; }
    }
}
