using System.Collections.Generic;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.ViewModels;
using TorreRix.Engine.ViewModels.DispatchMobile;

namespace TorreRix.Engine.Controls.DispatchMobile
{
    public abstract partial class WorkingTimeDeclarationListBoxAbstract
    {
        /// <summary>
        /// The driver's working-time declarations, each under its date; with none, one line that
        /// says the break has not started.
        /// </summary>
        protected IList<ViewModel> GetListToDisplay(WorkflowContext workflowContext)
        {
            var declarations = MobileDispatchHelpers.GetDriverContext(workflowContext)?.Cache?.DeclarationsTempsDeService;
            var viewModels = declarations.IsCollectionNullOrEmpty()
                ? new List<ViewModel> { new ViewModel(null, true, workflowContext) }
                : declarations.SafeConvertAll(item => new ViewModel(item, true, workflowContext));

            ViewModelBase.SetViewModelsFlags(workflowContext, viewModels, DataSource);
            return viewModels;
        }

        /// <summary>
        /// One working-time declaration of the list.
        /// </summary>
        public sealed class ViewModel : DeclarationViewModel
        {
            internal ViewModel(Declaration declaration, bool header, WorkflowContext workflowContext)
                : base(declaration, header, workflowContext)
            {
            }
        }
    }
}
