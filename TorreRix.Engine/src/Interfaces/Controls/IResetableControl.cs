using TorreRix.Engine.Core.Interfaces; 
using TorreRix.Engine.Core.Responses; 
 
namespace TorreRix.Engine.Interfaces.Controls 
{
    /// <summary>
    /// In charge of providing ResetControl method called as a callback called on "reset control" method called from workflow
    /// </summary>
    public interface IResetableControl
    {
        /// <summary>
        /// Returns a workflow response so a reset can itself change what the screen shows.
        /// </summary>
        IWorkflowResponse ResetControl(WorkflowContext workflowContext);
    }
}
