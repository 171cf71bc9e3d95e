using System.Xml.Serialization;
using System.ComponentModel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using TorreRix.Engine.Core.Interfaces;

using TorreRix.Engine.Core.ExtensionMethods;
using System.Globalization;

namespace TorreRix.Engine.Actions
{
    /// <summary>
    /// Exécute une action en parallèle sur tous les éléments d'une collection d'éléments en prenant garde aux accès concurrents
    /// </summary>
    [XmlRoot("ParallelForeach", Namespace = "", IsNullable = false)]
    public sealed partial class ParallelForeach : Foreach
    {
        public ParallelForeach()
        {
            // Two is the lowest accepted value; the validation below rejects anything smaller.
            this.MinimumElementsForParallelization = 2;
        }

        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            // lastElementIndex begins at MinimumElementsForParallelization - 1, so with the
            // default of 2 it begins at 1. The timeout defaults to 120000 ms, two minutes, when
            // TimeoutMs is empty or does not convert.
            var runState = new ForeachRunState { currentIndex = -1, elements = null, lastElementIndex = MinimumElementsForParallelization - 1, owner = this, context = context, timeoutMilliseconds = StringExtensions.ToNullableInt32(WorkflowEngine.ReplaceTagsInternal(context, TimeoutMs, DataSource), context) ?? 120000 };

            IWorkflowResponse result;
            // The collector is created only when UseAsIteratorSource is set; the item handler fills
            // it, and it is what gets stored in Items2 below.
            runState.collectedItems = UseAsIteratorSource ? new List<object>() : null;

            result = Foreach.IterateSourceItems(runState.context, this, DataSource, new Foreach.ItemHandler(runState.HandleItem));
            if (runState.elements != null)
            {
                // The elements are awaited in array order. The first unfilled slot, which is null,
                // ends the wait.
                foreach (var item in runState.elements)
                {
                    if (item == null)
                    {
                        break;
                    }
                    item.Wait();
                    var itemResponse = item.GetResponse();
                    if (!itemResponse.Succeeded)
                    {
                        // The first failed element is returned at once. Elements after it are not
                        // awaited, and the screen history is left unchanged.
                        return itemResponse;
                    }
                }
            }

            if (UseAsIteratorSource)
            {
                runState.context.GetScreenHistory().ViewModels = runState.collectedItems;
                // When the collector is used, HasMore is set and TotalCount is cleared, which
                // leaves the total count unknown.
                runState.context.GetScreenHistory().EndOfPaginatedViewModels = true;
                runState.context.GetScreenHistory().NextViewModelsPageIndex = null;
            }

            return result;
        }

        private static void StartElement(ForeachActionsHolder holder, WorkflowStates.ResponseHolder[] elements, int index, WorkflowContext context, object state)
        {
            var elementState = new ElementRunState { elements = elements, index = index, holder = holder, context = context, state = state };
            // Each element gets its own task, named from its index.
            MiscTools.RunTask(new Action(elementState.Run), string.Format(CultureInfo.InvariantCulture, StreamStateHolder.GetString(-2037960620), elementState.index));
        }

        /// <summary>
        /// Spécifiez true si vous savez ce que vous faites
        /// </summary>
        [DefaultValue(false)]
        [XmlAttribute]
        public bool Unsafe { get; set; }

        /// <summary>
        /// Valeur de temporisation en ms
        /// </summary>
        [XmlAttribute]
        public string TimeoutMs { get; set; }

        /// <summary>
        /// Valeur minimum pour envoyer une entité dans un thread alternatif
        /// </summary>
        [DefaultValue(2)]
        [XmlAttribute]
        public int MinimumElementsForParallelization { get; set; }

        /// <summary>
        /// Virtualise le foreach pour le stocker dans un fichier temporaire de manière indéterminée avec une action finale Wait lors du parcourt de celle-ci.
        /// </summary>
        [JsonIgnore]
        [XmlIgnore]
        public bool Virtualize { get; set; }

        internal override IWorkflowResponse Validate(WorkflowContext context)
        {
            // Values below 2 are refused during validation, which keeps the default of 2 as the
            // floor.
            if (this.MinimumElementsForParallelization < 2)
            {
                return new WorkflowResponse { Succeeded = false, UserFriendlyErrorMessage = StreamStateHolder.GetString(-2037960588) };
            }

            // Virtualize cannot be used in combination with parallel execution.
            if (Virtualize)
            {
                return new WorkflowResponse { Succeeded = false, UserFriendlyErrorMessage = StreamStateHolder.GetString(-2037960654) };
            }

            return base.Validate(context);
        }

        private sealed class ForeachActionsHolder : IActionsHolder
        {
            /// <summary>
            /// Actions à exécuter
            /// </summary>
            public List<ProcessAction> Actions { get; set; }
        }

        private sealed partial class ForeachRunState
        {
            /// <summary>
            /// currentIndex begins at -1 in RunCore, so it has not yet pointed at any element.
            /// </summary>
            public int currentIndex;
            public WorkflowStates.ResponseHolder[] elements;
            public int lastElementIndex;
            public ParallelForeach owner;
            public WorkflowContext context;
            public int timeoutMilliseconds;
            public CollectionExtensions.GenericCollectionConverter<ProcessAction, ProcessAction> iteratorConverter;
            public List<object> collectedItems;
        }

        private sealed partial class ElementRunState
        {
            public WorkflowStates.ResponseHolder[] elements;
            public int index;
            public ForeachActionsHolder holder;
            public WorkflowContext context;
            public object state;
        }
    }
}
