/*
 * Defines a named container of FlowControl children that validates itself and then each child.
 * ValidateChildren first resolves a response for the container through
 * WorkflowStates.ResolveResponse and stops if that fails. It then checks the children in list
 * order and returns the first failure, after prefixing its message with the child's runtime type
 * name. The constructor starts Contenu as an empty list, and Name is serialized as an XML
 * attribute.
 */
using TorreRix.Engine.Controls;
using TorreRix.Engine.Core.Interfaces;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Serialization;

namespace TorreRix.Engine
{
    public sealed class UserControl : INamed
    {
        List<FlowControl> _Contenu;
        string _Name;

        public UserControl()
        {
            Contenu = new List<FlowControl>();
        }

        internal IWorkflowResponse ValidateChildren(WorkflowContext workflowContext)
        {
            var workflowResponse = WorkflowStates.ResolveResponse(this, workflowContext);
            if (!workflowResponse.Succeeded)
                return workflowResponse;
            foreach (var content in Contenu)
            {
                // Validation stops at the first failing child, so later children are not checked.
                workflowResponse = content.Check(workflowContext);
                if (!workflowResponse.Succeeded)
                {
                    // For example, a failing child of type TextBox with the message "Required"
                    // produces "TextBox : Required".
                    workflowResponse.UserFriendlyErrorMessage =
                        content is IGenericContainer
                        ? string.Format(CultureInfo.InvariantCulture, "{0} : {1}", ReflectionExtensions.GetRuntimeType(content).Name, workflowResponse.UserFriendlyErrorMessage)
                        : string.Format(CultureInfo.InvariantCulture, "{0} : {1}", ReflectionExtensions.GetRuntimeType(content).Name, workflowResponse.UserFriendlyErrorMessage);
                    return workflowResponse;
                }
            }
            // An empty Contenu succeeds as long as the container's own check passed.
            return new WorkflowResponse { Succeeded = true };
        }

        public List<FlowControl> Contenu
        {
            get
            {
                return _Contenu;
            }
            set
            {
                _Contenu = value;
            }
        }

        [XmlAttribute]
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
            }
        }
    }

}
