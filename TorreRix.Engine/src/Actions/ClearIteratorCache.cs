/*
 * Defines a screen action that clears the view-model cache of each item on the current screen and
 * always reports success.
 */
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using System.Xml.Serialization;

namespace TorreRix.Engine.Actions
{
    [XmlRoot(ElementName = nameof(ClearIteratorCache), Namespace = "", IsNullable = false)]
    public sealed class ClearIteratorCache : ProcessAction, IScreenAction
    {

        internal override IWorkflowResponse RunCore(WorkflowContext workflowContext)
        {
            // The typed foreach casts each item to IDataSourceSettings, so every item in AllItems
            // must implement it.
            foreach(IDataSourceSettings item in workflowContext.Screen.AllItems)
            {
                item.ViewModelsCache = null;
            }

            return new WorkflowResponse
            {
                Succeeded = true,
            };
        }
    }
}
