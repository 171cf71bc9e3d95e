/*
 * Store request naming a workflow, its revision number and a file path, alongside license, user,
 * device, Imei and Imsi values.
 */
namespace TorreRix.Engine.API.DispatchStore.Request
{
    class GetWorkflowInformationsRequest : StoreBaseRequest
    {
        public string License { get; set; }
        public string User { get; set; }
        public string Device { get; set; }
        public string WorkflowName { get; set; }
        public int WorkflowRevisionNumber { get; set; }
        public string FilePath { get; set; }
        public string Imei { get; set; }
        public string Imsi { get; set; }
    }
}
