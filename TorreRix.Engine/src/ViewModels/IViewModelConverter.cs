/*
 * Converts any source object into a view model of type T within a workflow context.
 */
namespace TorreRix.Engine.ViewModels
{
    internal interface IViewModelConverter<T> where T : ViewModelBase, new()
    {
        T ConvertToViewModel(object source, WorkflowContext workflowContext);
    }
}
