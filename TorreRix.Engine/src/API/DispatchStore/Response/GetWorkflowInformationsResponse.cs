/*
 * Reply giving only a last modification time; unset, it is DateTime.MinValue.
 */
using System;
namespace TorreRix.Engine.API.DispatchStore.Response
{ 
    class GetWorkflowInformationsResponse : StoreBaseResponse
    { 
        public DateTime LastModificationTime { get; set; }
    }
}
