using System.Collections;
using System.Collections.Generic;
using TorreRix.Engine;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Interfaces.Actions;
using TorreRix.Engine.ViewModels;

/// <summary>
/// What a download action does with its result: the API models become view models, which replace
/// the iterator's items (or are added to them with AppendResultsOnIterator); then OnNoResult runs
/// when nothing came back, and OnDownloadSucceeded, as HttpRequest does with its own result.
/// </summary>
internal static partial class ViewModelFactories
{
    /// <summary>
    /// A single model (not a list) counts as a one-item result; prepare, when given, runs on the
    /// iterator once its items are set.
    /// </summary>
    internal static IWorkflowResponse OnDownloadSucceeded<TModel, TViewModel>(IDownloadDataAction action, object models, WorkflowContext context, ViewModelAction prepare = null)
        where TViewModel : ViewModelBase, IViewModelConverter<TViewModel>, new()
    {
        IList list = models as IList ?? (models == null ? new List<TModel>() : new List<object> { models });
        List<TViewModel> viewModels = ViewModelBase.ToViewModels<TModel, TViewModel>(list, ((ProcessAction)action).DataSource, context);
        return OnViewModelsDownloaded(action, viewModels, context, prepare);
    }

    internal static IWorkflowResponse OnViewModelsDownloaded<TViewModel>(IDownloadDataAction action, List<TViewModel> viewModels, WorkflowContext context, ViewModelAction prepare = null)
        where TViewModel : ViewModelBase
    {
        object dataSource = ((ProcessAction)action).DataSource;
        IDataSourceProxy iterator = context.GetScreenHistory();
        if (iterator != null)
        {
            if (!action.AppendResultsOnIterator || iterator.ViewModels.IsListNullOrEmpty())
            {
                iterator.ViewModels = viewModels;
            }
            else
            {
                foreach (TViewModel viewModel in viewModels)
                {
                    iterator.ViewModels.Add(viewModel);
                }
            }

            if (prepare != null)
            {
                prepare(iterator);
            }
        }

        if (viewModels.Count == 0 && !action.OnNoResult.IsNullOrWhiteSpace())
        {
            IWorkflowResponse noResult = WorkflowEngine.Exec(action.OnNoResult, context, dataSource);
            if (noResult.ReturnThisResponseToCaller)
            {
                return noResult;
            }
        }

        if (!action.OnDownloadSucceeded.IsNullOrWhiteSpace())
        {
            IWorkflowResponse succeeded = WorkflowEngine.Exec(action.OnDownloadSucceeded, context, dataSource);
            if (succeeded.ReturnThisResponseToCaller)
            {
                return succeeded;
            }
        }

        return new WorkflowResponse { Succeeded = true };
    }
}
