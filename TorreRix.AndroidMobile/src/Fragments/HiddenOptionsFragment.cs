using System;
using Android.Runtime;
using TorreRix.AndroidMobile.Tools;
using TorreRix.Engine;

namespace TorreRix.AndroidMobile.Fragments
{
    /// <summary>
    /// Hidden menu: the account screen in its hidden-menu mode (the licence, credentials and device
    /// options of the current workflow). Leaving it saves those options into the workflow file,
    /// which restarts the engine on them.
    /// </summary>
    internal class HiddenOptionsFragment : CreateAccountFragment, IBackPressed
    {
        public HiddenOptionsFragment(WorkflowEngine workflowEngine) : base(workflowEngine, DisplayModeEnum.HiddenMenu)
        {
        }

        public HiddenOptionsFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public new void OnBackPressed()
        {
            MiscTools.RunTask(() =>
            {
                var workflowContext = this.Engine.CreateWorkflowContext();
                var response = Workflow.UpdateWorkflowOptions(this.Engine.Workflow.Path, SaveWorkflowOptions, null, workflowContext);
                if (!response.Succeeded)
                    response.LogAsError(workflowContext);
            }, nameof(HiddenOptionsFragment));
        }
    }
}
