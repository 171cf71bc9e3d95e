using System;
using System.Collections.Generic;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;

namespace TorreRix.Engine.Actions
{
    public partial class Foreach
    {
        /// <summary>
        /// Runs the loop's actions on one item: a copy of each action, with the item as its data
        /// source, runs in order; a response the caller must see (failure, break, continue, return,
        /// suspend) ends the item's run and goes back to the loop.
        /// </summary>
        internal static IWorkflowResponse RunActionsOnItem(IActionsHolder loop, object item, WorkflowContext context)
        {
            ViewStateBase previousBag = context.GetVariableBag();
            WorkflowStates.LabelState state = new WorkflowStates.LabelState(previousBag);
            state.SetInitialDataSource(item);
            context.SetVariableBag(state);
            try
            {
                foreach (ProcessAction action in loop.Actions ?? new List<ProcessAction>())
                {
                    ProcessAction copy = action.CloneWithRetry(context);
                    copy.DataSource = item;
                    IWorkflowResponse response = TypeHolder.Run(copy, context);
                    if (response.ReturnThisResponseToCaller)
                    {
                        return response;
                    }
                }

                return new WorkflowResponse(true);
            }
            finally
            {
                context.SetVariableBag(previousBag);
            }
        }

        private sealed partial class IterationState
        {
            /// <summary>
            /// One pass of the loop; the item joins the collected results when the loop feeds the
            /// iterator and its run went through.
            /// </summary>
            internal IWorkflowResponse HandleItem(object viewModel, int totalIterationCountAttendu)
            {
                IWorkflowResponse response = RunActionsOnItem(owner, viewModel, context);
                lastResultIndex++;
                if (collectedItems != null && response.Succeeded && !response.ReturnThisResponseToCaller)
                {
                    collectedItems.Add(viewModel);
                }

                return response;
            }
        }
    }

    public sealed partial class ParallelForeach
    {
        private sealed partial class ForeachRunState
        {
            /// <summary>
            /// A source with fewer items than MinimumElementsForParallelization runs each item in
            /// turn; a larger one starts one task an item, whose responses RunCore then waits for.
            /// The collector gets an item run in turn once it went through, and a started one at
            /// once (RunCore publishes it only when every task went through).
            /// </summary>
            internal IWorkflowResponse HandleItem(object viewModel, int totalIterationCountAttendu)
            {
                currentIndex++;
                if (totalIterationCountAttendu < owner.MinimumElementsForParallelization)
                {
                    IWorkflowResponse response = RunActionsOnItem(owner, viewModel, context);
                    if (collectedItems != null && response.Succeeded && !response.ReturnThisResponseToCaller)
                    {
                        collectedItems.Add(viewModel);
                    }

                    return response;
                }

                collectedItems?.Add(viewModel);

                if (elements == null)
                {
                    elements = new WorkflowStates.ResponseHolder[totalIterationCountAttendu];
                }

                elements[currentIndex] = new WorkflowStates.ResponseHolder();
                StartElement(new ForeachActionsHolder { Actions = owner.Actions }, elements, currentIndex, context, viewModel);
                return new WorkflowResponse(true);
            }
        }

        private sealed partial class ElementRunState
        {
            /// <summary>
            /// The task of one item: an exception becomes its failed response, so RunCore never
            /// waits on a response that is not coming.
            /// </summary>
            internal void Run()
            {
                try
                {
                    elements[index].SetResponse(RunActionsOnItem(holder, state, context));
                }
                catch (Exception ex)
                {
                    elements[index].SetResponse(new WorkflowResponse(ex, ex.Message));
                }
            }
        }
    }

    public sealed partial class ParallelTask
    {
        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            // Every action starts in its own task. Unless DoNotWaitForResponse, the first failure
            // is returned once all answered; past TimeoutMs (tags replaced) OnNoResponse runs.
            WorkflowStates.ResponseHolder[] elements = new WorkflowStates.ResponseHolder[this.Actions.Count];
            for (int index = 0; index < elements.Length; index++)
            {
                elements[index] = new WorkflowStates.ResponseHolder();
                StartAction(this.Actions[index], elements, index, context);
            }

            if (this.DoNotWaitForResponse)
            {
                return new WorkflowResponse(true);
            }

            int? timeoutMs = StringExtensions.ToNullableInt32(WorkflowEngine.ReplaceTagsInternal(context, this.TimeoutMs, this.DataSource), context);
            DateTime deadline = DateTime.UtcNow.AddMilliseconds(timeoutMs.GetValueOrDefault());
            IWorkflowResponse failed = null;
            foreach (WorkflowStates.ResponseHolder element in elements)
            {
                bool answered = timeoutMs.HasValue ? element.Wait((int)Math.Max(0, (deadline - DateTime.UtcNow).TotalMilliseconds)) : element.Wait(-1);
                if (!answered)
                {
                    return this.OnNoResponse.IsNullOrWhiteSpace()
                        ? new WorkflowResponse(false) { UserFriendlyErrorMessage = EmbeddedLocalization.GetTranslation("ParallelTaskNoResponse", context) }
                        : WorkflowEngine.Exec(this.OnNoResponse, context, this.DataSource);
                }

                if (failed == null && !element.GetResponse().Succeeded)
                {
                    failed = element.GetResponse();
                }
            }

            return failed ?? new WorkflowResponse(true);
        }

        private sealed partial class ActionTaskState
        {
            internal void Run()
            {
                try
                {
                    elements[index].SetResponse(action.Do(context));
                }
                catch (Exception ex)
                {
                    elements[index].SetResponse(new WorkflowResponse(ex, ex.Message));
                }
            }
        }
    }
}
