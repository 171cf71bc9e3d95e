/*
 * Update-check reply listing version files plus the new version's numeric id and code.
 */
using System.Collections.Generic;
namespace TorreRix.Engine.API.DispatchStore.Response
{ 
    class CheckUpdateResponse : StoreBaseResponse
    {
        public List<string> ListFilesVersion { get; set; }
        public int NewVersionId { get; set; }
        public string NewVersionCode { get; set; }
    }
}
