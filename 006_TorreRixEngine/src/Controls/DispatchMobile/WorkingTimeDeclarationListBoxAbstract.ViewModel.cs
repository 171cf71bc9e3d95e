using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.ViewModels.DispatchMobile;

namespace TorreRix.Engine.Controls.DispatchMobile
{
    public abstract partial class WorkingTimeDeclarationListBoxAbstract
    {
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
