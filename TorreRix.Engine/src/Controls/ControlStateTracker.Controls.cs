using TorreRix.Engine.Controls;
using TorreRix.Engine.Tools;
using TorreRix.Engine.ViewModels;

namespace TorreRix.Engine
{
    internal static partial class ControlStateTracker
    {
        /// <summary>
        /// An autocomplete control whose data source came back as JSON text (the selected item
        /// as it was stored) gets that item back as its view model value before it is attached
        /// again. Any other data source stays as it is.
        /// </summary>
        internal static void FillViewModelValueFromJsonExtendedData(AutocompleteTextBoxAbstract control)
        {
            string json = (control.DataSource as string)?.Trim();
            if (json == null || !json.StartsWith("{"))
            {
                return;
            }
            WorkflowContext workflowContext = control.CreateWorkflowContext();
            AutocompleteViewModel viewModel = JsonTools.Deserialize<AutocompleteViewModel>(json, workflowContext);
            if (viewModel != null)
            {
                ViewModelBase.SetViewModelFlags(workflowContext, viewModel, null);
                control.DataSource = viewModel;
            }
        }
    }
}
