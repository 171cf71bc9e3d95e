using System.Collections;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Forms;

// The state that an action keeps in the workflow's variable bag while it is suspended (a dialog, a
// busy section, a child run) and finds again when it resumes: each is created on the bag it hangs
// under and holds what the action reads back.
namespace TorreRix.Engine.Actions
{
    public sealed partial class LocalTransaction
    {
        internal sealed partial class TransactionContextHolder
        {
            internal TransactionContextHolder(ViewStateBase parent) : base(parent)
            {
            }

            internal WorkflowContext GetWorkflowContext() => workflowContext;

            internal void SetWorkflowContext(WorkflowContext value)
            {
                workflowContext = value;
            }
        }
    }

    public sealed partial class CloseModalForm
    {
        internal sealed partial class ModalFormStep
        {
            internal ModalFormStep(ViewStateBase parent) : base(parent)
            {
            }

            internal IWorkflowResponse BusySection { get => _BusySection; set => _BusySection = value; }

            internal bool SwitchToNextSectionInsteadOfClosingBusySectionDialog { get => _SwitchToNextSectionInsteadOfClosingBusySectionDialog; set => _SwitchToNextSectionInsteadOfClosingBusySectionDialog = value; }

            internal FormBaseAbstract TargetForm { get => _TargetForm; set => _TargetForm = value; }
        }
    }

    public sealed partial class CloseApplication
    {
        internal sealed partial class ApplicationCloseStep
        {
            internal ApplicationCloseStep(ViewStateBase parent) : base(parent)
            {
            }

            internal IBusySection BusySection { get => _BusySection; set => _BusySection = value; }
        }
    }

    public sealed partial class Execute
    {
        internal sealed partial class ExecutionScope
        {
            internal ExecutionScope(ViewStateBase parent) : base(parent)
            {
            }

            internal IBusySection GetBusySection() => _busySection;

            internal void SetBusySection(IBusySection value)
            {
                _busySection = value;
            }
        }
    }

    public sealed partial class ShowConfirmDialog
    {
        internal sealed partial class ConfirmDialogState
        {
            internal ConfirmDialogState(ViewStateBase parent) : base(parent)
            {
            }

            internal bool GetCompletedStep() => completedStep;

            internal void SetCompletedStep(bool value)
            {
                completedStep = value;
            }
        }
    }

    public sealed partial class Switch
    {
        internal sealed partial class SwitchState
        {
            internal SwitchState(ViewStateBase parent) : base(parent)
            {
            }

            internal string GetKey() => key;

            internal void SetKey(string value)
            {
                key = value;
            }

            internal SwitchCase GetCase() => matchedCase;

            internal void SetCase(SwitchCase value)
            {
                matchedCase = value;
            }
        }
    }

    public partial class Foreach
    {
        internal sealed partial class ItemSource
        {
            /// <summary>
            /// What the loop iterates: the Foreach's data source as it was when the loop started.
            /// </summary>
            private object viewModels;

            internal ItemSource(ViewStateBase parent) : base(parent)
            {
            }

            internal object GetViewModels() => viewModels;

            internal void SetViewModels(object value)
            {
                viewModels = value;
            }

            /// <summary>
            /// Drops the page a virtualized source has loaded, so its proxy loads the next one; the
            /// loop starts again at index.
            /// </summary>
            internal void ClearViewModels(int index)
            {
                currentIndex = index;
                IDataSourceProxy proxy = viewModels as IDataSourceProxy;
                if (proxy != null)
                {
                    proxy.ViewModels = null;
                }
            }
        }
    }

    public sealed partial class Geocode
    {
        internal sealed partial class BusyScreenContext
        {
            internal BusyScreenContext(ViewStateBase parent) : base(parent)
            {
            }
        }
    }
}
