internal static partial class ViewModelFactories
{
    internal delegate void ViewModelAction(IDataSourceProxy proxy);

    /// <summary>
    /// TViewModel must derive from ViewModelBase, convert to itself, and have a public
    /// parameterless constructor.
    /// </summary>
    internal delegate void ViewModelCallback<TViewModel>(TViewModel viewModel) where TViewModel : TorreRix.Engine.ViewModels.ViewModelBase, TorreRix.Engine.ViewModels.IViewModelConverter<TViewModel>, new();
}
