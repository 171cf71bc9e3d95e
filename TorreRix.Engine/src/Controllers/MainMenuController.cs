using System;

namespace TorreRix.Engine.Controllers
{
    /// <summary>
    /// Tells the screen's main menu that the workflow was replaced, so it rebuilds its entries.
    /// </summary>
    public class MainMenuController
    {
        /// <summary>
        /// Raised after a new workflow was applied to the engine.
        /// </summary>
        public event EventHandler WorkflowChanged;

        /// <summary>
        /// Raises WorkflowChanged.
        /// </summary>
        public void NotifyWorkflowChanged()
        {
            WorkflowChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
