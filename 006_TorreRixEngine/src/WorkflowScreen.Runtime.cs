using System.Collections.Concurrent;
using System.Collections.Generic;
using TorreRix.Engine.Controllers;

namespace TorreRix.Engine
{
    public partial class WorkflowScreen
    {
        private readonly ConcurrentDictionary<Frame, long> _entityCorrelationIds = new ConcurrentDictionary<Frame, long>();
        private readonly List<IDataSourceSettings> _foreachPagers = new List<IDataSourceSettings>();

        /// <summary>
        /// The contexts of the screen's forms (see SerializableWorkflowContexts).
        /// </summary>
        internal SerializableWorkflowContexts FormContexts => WorkflowContexts;

        /// <summary>
        /// Scans are not taken while the screen is busy running a user action.
        /// </summary>
        internal bool IsOfflineScan() => IsBusy();

        /// <summary>
        /// A dialog holds the screen: user actions wait until it is closed.
        /// </summary>
        internal void Block() => MarkBusy();

        internal void Unblock() => MarkIdle();

        /// <summary>
        /// True while a value is entered by the device (a scan) rather than typed.
        /// </summary>
        internal bool IsAutoEntry { get; set; }

        /// <summary>
        /// True while the form's controls are filled from their data.
        /// </summary>
        internal bool IsFillingData { get; set; }

        /// <summary>
        /// The title of the form shown.
        /// </summary>
        internal string FormCaption => Form == null ? null : Form.GetFormTitle();

        internal List<BackgroundWorker> BackgroundWorkers() => GetBackgroundWorkers();

        /// <summary>
        /// The suspended process of the form shown (modal first), or null.
        /// </summary>
        internal FlowControlState GetCurrentFormInstruction() => GetModalWorker() ?? GetRegularWorker();

        /// <summary>
        /// The suspended process a cancelled transaction goes back to, or null.
        /// </summary>
        internal FlowControlState GetTransactionCancelledInstruction() => GetDefaultWorker();

        /// <summary>
        /// The correlation id each frame's entities were committed under.
        /// </summary>
        internal ConcurrentDictionary<Frame, long> EntityCorrelationIds => _entityCorrelationIds;

        /// <summary>
        /// The paged Foreach loops of the screen.
        /// </summary>
        internal List<IDataSourceSettings> ZForeachPagers => _foreachPagers;
    }
}

namespace TorreRix.Engine.Controllers
{
    public partial class WorkflowScreenController
    {
        /// <summary>
        /// The screen the engine shows (the id a new context is made for).
        /// </summary>
        internal string FormManager => CurrentScreenId;

        internal string zkn => CurrentScreenId;

        /// <summary>
        /// Every screen leaves its forms (the application closes).
        /// </summary>
        internal void HideForms()
        {
            ForEachScreen((screenId, screen) =>
            {
                screen.ModalFormName = null;
                screen.ModalForm = null;
                screen.RegularForm = null;
            });
        }
    }
}
