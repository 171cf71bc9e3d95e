using System;
using System.Globalization;

namespace TorreRix.Engine.Controls
{
    /// <summary>
    /// The text a control starts with (its text, initial value, watermark ...), by the kind of
    /// initialisation chosen for it: its own text with the tags replaced (Libre), the value the
    /// business object holds in the current context (Contexte, ObjetMetier) or the name of the
    /// business object (NomObjetMetier).
    /// </summary>
    internal static class InitialValueResolver
    {
        internal static IWorkflowResponse<string> CommonGetControlValueAsString(WorkflowContext workflowContext, ElementMetierEnum businessObject, TypeInitialisationEnum initialisation, string text, object dataSource)
        {
            switch (initialisation)
            {
                case TypeInitialisationEnum.Contexte:
                case TypeInitialisationEnum.ObjetMetier:
                    var frame = workflowContext.GetCurrentFrame();
                    if (frame == null || businessObject == ElementMetierEnum.NonDefini)
                    {
                        return new WorkflowResponse<string> { Succeeded = true };
                    }

                    var value = frame.GetValue(workflowContext, businessObject);
                    if (!value.Succeeded)
                    {
                        return new WorkflowResponse<string>(value);
                    }

                    return new WorkflowResponse<string> { Succeeded = true, Data = Convert.ToString(value.Data, CultureInfo.InvariantCulture) };

                case TypeInitialisationEnum.NomObjetMetier:
                    return new WorkflowResponse<string> { Succeeded = true, Data = EmbeddedLocalization.GetBusinessObjectTranslation(businessObject, workflowContext) };

                default:
                    return new WorkflowResponse<string> { Succeeded = true, Data = WorkflowEngine.ReplaceTagsInternal(workflowContext, text, dataSource) };
            }
        }

        internal static IWorkflowResponse<string> GetStringValueFromTypeInitialisationEnum(WorkflowContext workflowContext, ElementMetierEnum businessObject, TypeInitialisationEnum initialisation, string text, object dataSource)
        {
            return CommonGetControlValueAsString(workflowContext, businessObject, initialisation, text, dataSource);
        }

        internal static IWorkflowResponse<string> GetTextToDisplay(WorkflowContext workflowContext, ElementMetierEnum businessObject, TypeInitialisationEnum initialisation, string text, object dataSource)
        {
            return CommonGetControlValueAsString(workflowContext, businessObject, initialisation, text, dataSource);
        }

        internal static IWorkflowResponse<string> GetWatermarkText(WorkflowContext workflowContext, ElementMetierEnum businessObject, TypeInitialisationEnum initialisation, string text, object dataSource)
        {
            return CommonGetControlValueAsString(workflowContext, businessObject, initialisation, text, dataSource);
        }
    }
}
