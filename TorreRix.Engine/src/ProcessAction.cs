/*
 * Defines the abstract base for workflow actions: Do validates the context and hands the action to
 * TypeHolder.Run, subclasses supply RunCore, RunInBackground flags the instruction as a background
 * job and reports success, and ApplyWith resolves a response and, on success, lets
 * context-patching actions update the context.
 */
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using System;
using System.Xml.Serialization;

namespace TorreRix.Engine
{
    [XmlType(Namespace = "")]
    public abstract partial class ProcessAction : Instruction
    {

        internal abstract IWorkflowResponse RunCore(WorkflowContext context);

        internal virtual IWorkflowResponse RunInBackground(WorkflowContext context)
        {
            base.BackgroundJob = true;
            return new WorkflowResponse
            {
                Succeeded = true,
            };
        }

        internal virtual IWorkflowResponse ApplyWith(WorkflowContext context)
        {
            IContextPatcher patcher;
            IWorkflowResponse applyWith = WorkflowStates.ResolveResponse(this, context);
            // A failed response is returned unchanged, so the context is never patched when
            // resolution fails.
            if (!applyWith.Succeeded)
            {
                return applyWith;
            }
            patcher = this as IContextPatcher;
            if (patcher != null)
            {
                patcher.Patch(context);
            }
            return applyWith;
        }

        public IWorkflowResponse Do(IWorkflowContext workflowContext)
        {
            if (workflowContext is null)
            {
                throw new ArgumentNullException("workflowContext");
            }
            // The cast throws InvalidCastException if the caller passes any other IWorkflowContext
            // implementation.
            return TypeHolder.Run(this, (WorkflowContext)workflowContext);
        }

        /// <summary>
        /// Creates and returns a string representation of this process action.
        /// </summary>
        /// <returns>A string that represents this process action.</returns>
        [System.Diagnostics.DebuggerHidden]
        public override string ToString()
        {
            // Falls back to the runtime type name when no developer hint is set.
            return (base.DeveloperHint.IsNullOrWhiteSpace() ? this.GetType().Name : base.DeveloperHint);
        }
    }
}
