using System;
using System.Globalization;
using TorreRix.Engine.Core.ExtensionMethods;

namespace TorreRix.Engine.Controls
{
    /// <summary>
    /// The business object an input control is bound to: its BusinessObjectValue, whose tags are
    /// replaced against the control's data source, names a member of ElementMetierEnum.
    /// </summary>
    internal static class BusinessObjectHelper
    {
        /// <summary>
        /// NonDefini when the control is bound to nothing or to a name that is no business object.
        /// </summary>
        internal static ElementMetierEnum GetDefaultProxiedElementType(IXmlAttributedSettings control, object dataSource, WorkflowContext workflowContext)
        {
            ElementMetierEnum businessObject;
            return TryResolve(control, dataSource, workflowContext, out businessObject) ? businessObject : ElementMetierEnum.NonDefini;
        }

        internal static ElementMetierEnum GetBusinessObject<T>(this T control, WorkflowContext workflowContext) where T : FlowControl, IXmlAttributedSettings
        {
            return GetDefaultProxiedElementType(control, control.DataSource, workflowContext);
        }

        internal static ElementMetierEnum GetBoundBusinessObject<T>(this T control, WorkflowContext workflowContext) where T : FlowControl, IXmlAttributedSettings
        {
            return control.GetBusinessObject(workflowContext);
        }

        internal static ElementMetierEnum GetBusinessObjectFromTag<T>(this T control, WorkflowContext workflowContext) where T : FlowControl, IXmlAttributedSettings
        {
            return control.GetBusinessObject(workflowContext);
        }

        internal static ElementMetierEnum GetWorkflowControlCompatibleBusinessObject<T>(T control, WorkflowContext workflowContext) where T : FlowControl, IXmlAttributedSettings
        {
            return control.GetBusinessObject(workflowContext);
        }

        /// <summary>
        /// A control bound to nothing is shown; a bound control is shown only when its binding
        /// names a business object once its tags are replaced.
        /// </summary>
        internal static bool IsBusinessObjectDisplayable<T>(T control, WorkflowContext workflowContext) where T : FlowControl, IXmlAttributedSettings
        {
            ElementMetierEnum businessObject;
            return control.BusinessObjectValue.IsNullOrWhiteSpace() || TryResolve(control, control.DataSource, workflowContext, out businessObject);
        }

        internal static bool IsInputDisplayable<T>(T control, WorkflowContext workflowContext) where T : FlowControl, IXmlAttributedSettings
        {
            return IsBusinessObjectDisplayable(control, workflowContext);
        }

        internal static bool IsMetierCompliant<T>(T control, WorkflowContext workflowContext) where T : FlowControl, IXmlAttributedSettings
        {
            return IsBusinessObjectDisplayable(control, workflowContext);
        }

        internal static bool CanDisplay<T>(this T control, WorkflowContext workflowContext) where T : FlowControl, IXmlAttributedSettings
        {
            return IsBusinessObjectDisplayable(control, workflowContext);
        }

        internal static bool ValidControlIfNeeded<T>(this T control, WorkflowContext workflowContext) where T : FlowControl, IXmlAttributedSettings
        {
            return IsBusinessObjectDisplayable(control, workflowContext);
        }

        internal static bool IsViewModelSelectedForDisplay<T>(this T control, WorkflowContext workflowContext) where T : FlowControl, IXmlAttributedSettings
        {
            return IsBusinessObjectDisplayable(control, workflowContext);
        }

        internal static bool IsDateTimePickerForQrCode<T>(this T control, WorkflowContext workflowContext) where T : FlowControl, IXmlAttributedSettings
        {
            return IsBusinessObjectDisplayable(control, workflowContext);
        }

        internal static IWorkflowResponse CheckMandatoryBindedBusinessObjectCompliant(this IXmlAttributedSettings control)
        {
            return ValidateBusinessObject(control);
        }

        internal static IWorkflowResponse CheckMandatoryAttributes(this IXmlAttributedSettings control)
        {
            return ValidateBusinessObject(control);
        }

        /// <summary>
        /// The binding must be valid, and a free initial value without tags must be a date.
        /// </summary>
        internal static IWorkflowResponse CheckInitialDateValue(this DateTimePickerAbstract control)
        {
            IWorkflowResponse response = ValidateBusinessObject(control);
            if (!response.Succeeded || control.TypeInitialisation != TypeInitialisationEnum.Libre
                || control.ValeurInitiale.IsNullOrWhiteSpace() || control.ValeurInitiale.Contains("{"))
            {
                return response;
            }

            DateTime date;
            if (DateTime.TryParse(control.ValeurInitiale, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
            {
                return response;
            }

            return new WorkflowResponse
            {
                Succeeded = false,
                UserFriendlyErrorMessage = string.Format(CultureInfo.InvariantCulture, "'{0}' is not a date.", control.ValeurInitiale)
            };
        }

        /// <summary>
        /// Checks the binding when the workflow is compiled: a binding without tags must name a
        /// business object; a binding with tags is only known at run time.
        /// </summary>
        internal static IWorkflowResponse ValidateBusinessObject(IXmlAttributedSettings control)
        {
            string value = control.BusinessObjectValue;
            ElementMetierEnum businessObject;
            if (value.IsNullOrWhiteSpace() || value.Contains("{") || TryParse(value, out businessObject))
            {
                return new WorkflowResponse { Succeeded = true };
            }

            return new WorkflowResponse
            {
                Succeeded = false,
                UserFriendlyErrorMessage = string.Format(CultureInfo.InvariantCulture, "'{0}' is not a business object.", value)
            };
        }

        internal static IWorkflowResponse CheckInputDisplayability(IXmlAttributedSettings control)
        {
            return ValidateBusinessObject(control);
        }

        private static bool TryResolve(IXmlAttributedSettings control, object dataSource, WorkflowContext workflowContext, out ElementMetierEnum businessObject)
        {
            businessObject = ElementMetierEnum.NonDefini;
            string value = control.BusinessObjectValue;
            if (value.IsNullOrWhiteSpace())
            {
                return false;
            }

            return TryParse(WorkflowEngine.ReplaceTagsInternal(workflowContext, value, dataSource), out businessObject);
        }

        private static bool TryParse(string value, out ElementMetierEnum businessObject)
        {
            return Enum.TryParse(value?.Trim(), false, out businessObject)
                && Enum.IsDefined(typeof(ElementMetierEnum), businessObject)
                && businessObject != ElementMetierEnum.NonDefini;
        }
    }
}

namespace TorreRix.Engine.Controls
{
    internal static class ControlResponseExtensions
    {
        /// <summary>
        /// The response reports a failure.
        /// </summary>
        internal static bool Failed(this IWorkflowResponse response)
        {
            return !response.Succeeded;
        }
    }
}
