/*
 * Runs a named, XML-serialized list of ProcessAction items in order against a workflow context.
 * ExecuteActions first checks WorkflowStates.ResolveResponse, then invokes each action and stops
 * at the first failure. Unknown XML elements and attributes are kept in the two array fields and
 * used to build the final response.
 */
using TorreRix.Engine.Core.Interfaces;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Serialization;

namespace TorreRix.Engine
{
    /// <summary>
    /// Represent a function
    /// </summary>
    [XmlRoot("Function", Namespace = "", IsNullable = false)]
    public sealed partial class Function : INamed, IActionsHolder
    {
        #region object Implementation
        public override string ToString()
        {
            return Name;
        }
        #endregion object Implementation

        #region Name (xml: Name)
        /// <summary>
        /// Name of the function
        /// </summary>
        [XmlAttribute]
        public string Name { get; set; }
        #endregion Name

        #region Actions (xml: Actions)
        /// <summary>
        /// List of ProcessAction
        /// </summary>
        public List<ProcessAction> Actions { get; set; }

        #endregion Actions

        internal IWorkflowResponse ExecuteActions(WorkflowContext context)
        {
            // A failed state response returns before any action runs.
            var result = WorkflowStates.ResolveResponse(this, context);
            if (!result.Succeeded)
            {
                return result;
            }

            if (!Actions.IsCollectionNullOrEmpty())
            {
                foreach (ProcessAction currentAction in Actions)
                {
                    result = currentAction.Invoke(context);
                    if (result.Succeeded)
                    {
                        continue;
                    }

                    // The action is named by DeveloperHint when set, otherwise by its runtime type
                    // name, followed by the original error text.
                    result.UserFriendlyErrorMessage = string.Format(CultureInfo.InvariantCulture, StreamStateHolder.GetString(-2037972948), currentAction.DeveloperHint ?? ReflectionExtensions.GetRuntimeType(currentAction).Name, result.GetErrorMessage(context));
                    return result;
                }
            }

            // When no action fails, the returned response is built by Error from the captured
            // unknown XML content, not taken from the last action.
            return depreacatedFields.Error(depreacatedAttributes);
        }

        [XmlAnyElement]
        public object[] depreacatedFields;
        [XmlAnyAttribute]
        public System.Xml.XmlAttribute[] depreacatedAttributes;

        public Function()
        {
            // Actions starts empty, but its setter is public, so ExecuteActions still allows for
            // null.
            Actions = new List<ProcessAction>();
        }
    }
}
