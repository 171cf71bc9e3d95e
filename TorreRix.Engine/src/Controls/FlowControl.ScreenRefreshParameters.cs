using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using System.Xml.Serialization;

namespace TorreRix.Engine.Controls
{
    public abstract partial class FlowControl
    {
        /// <summary>
        /// The attachment parameters
        /// </summary>
        public sealed class AttachParameters : UpdateAndRefreshParameters
        {
            internal AttachParameters(WorkflowContext from) : base(from) { }

            /// <summary>
            /// Set by the engine for controls generated from virtual content; left null otherwise.
            /// </summary>
            private TorreRix.Engine.Interfaces.Controls.IVirtualControlContents _virtualControlContents;
            internal TorreRix.Engine.Interfaces.Controls.IVirtualControlContents VirtualControlContents { get => _virtualControlContents; set => _virtualControlContents = value; }

            /// <summary>
            /// The parent system dependent control
            /// </summary>
            private object _parentSystemDependentControl;

            /// <summary>
            /// The parent system dependent control
            /// </summary>
            public object ParentSystemDependentControl { get => _parentSystemDependentControl; internal set => _parentSystemDependentControl = value; }

            /// <summary>
            /// The parent workflow control
            /// </summary>
            private FlowControl _parentWorkflowControl;

            /// <summary>
            /// The parent workflow control
            /// </summary>
            public FlowControl ParentWorkflowControl { get => _parentWorkflowControl; internal set => _parentWorkflowControl = value; }

            /// <summary>
            /// Control top
            /// </summary>
            private int _top;

            /// <summary>
            /// Control top
            /// </summary>
            public int Top { get => _top; internal set => _top = value; }

            /// <summary>
            /// The index from the form
            /// </summary>
            private int _indexFromParent;

            /// <summary>
            /// The index from the form
            /// </summary>
            public int IndexFromParent { get => _indexFromParent; internal set => _indexFromParent = value; }
        }
        /// <summary>
        /// Dettachment parameters
        /// </summary>
        public sealed class DettachParameters : WorkflowContext
        {
            internal DettachParameters(WorkflowContext from) : base(from) { }

            /// <summary>
            /// Force remove
            /// </summary>
            private bool _forceRemove;

            /// <summary>
            /// Force remove
            /// </summary>
            public bool ForceRemove { get => _forceRemove; internal set => _forceRemove = value; }
        }
        /// <summary>
        /// Fill data context
        /// </summary>
        internal class FillDataContext : WorkflowContext
        {
            internal FillDataContext(WorkflowContext from) : base(from) { }

            /// <summary>
            /// Disable input validity
            /// </summary>
            private bool _disableInputValidity;
            /// <summary>
            /// Disable input validity
            /// </summary>
            internal bool DisableInputValidity { get => _disableInputValidity; set => _disableInputValidity = value; }
        }
    }
}
