/*
 * Resolves DataSourcePath against the action's DataSource to find a view model and asks it to
 * update itself, returning the view model's own response.
 */
using System.Xml.Serialization;
using TorreRix.Engine.Core;
using TorreRix.Engine.Actions;
using TorreRix.Engine.Controls;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Forms;
using TorreRix.Engine.Controls.ButtonGrid;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Converters;
using TorreRix.Engine.ViewModels;

namespace TorreRix.Engine.Actions
{
    [XmlRoot("RefreshViewModel", Namespace = "", IsNullable = false)]
    public sealed class RefreshViewModel : ProcessAction, IActionLogger, IExecutableAction
    {
        #region Props

        [XmlAttribute]
        public string DataSourcePath { get; set; }

        #endregion


        #region Pipelines.

        internal override IWorkflowResponse RunCore(WorkflowContext workflowContext)
        {

            ViewModelBase viewModel = 
                DelimiterTables.ResolvePath(DataSource, DataSourcePath, workflowContext) as ViewModelBase;

            // A path that resolves to nothing, or to an object that is not a ViewModelBase, fails
            // with a user-friendly message instead of throwing.
            if (viewModel == null)
            {
                return new WorkflowResponse()
                {
                    Succeeded                    = false,
                    UserFriendlyErrorMessage     = MessageConsts.NoDataSourceDefinedInRefreshVielModel
                };
            }

            // The context is stored for the view model before Update runs on it.
            StackHelpers.SetCurrentWorkflowContextInSafeCallContextForViewModel(viewModel, workflowContext);

            return viewModel.Update(workflowContext);

        }
        
        #endregion
    }

}
