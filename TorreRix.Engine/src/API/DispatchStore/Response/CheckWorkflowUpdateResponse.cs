/*
 * Workflow update reply listing workflow files with the new revision number and workflow name.
 */
using System.Collections.Generic;
namespace TorreRix.Engine.API.DispatchStore.Response
{
    class CheckWorkflowUpdateResponse : StoreBaseResponse
    {
        public List<string> WorkflowFileList { get; set; }
        public int NewWorkflowRevisionNumber { get; set; }
        public string NewWorkflowName { get; set; }
    }
}
