/*
 * Defines an extension property on a view model, a Target and PropertyName pair whose value comes
 * from action nodes, an OnGetValue script, or a BindingRedirect path. Validate checks these
 * settings. ExecuteActions runs the actions first and falls back to the script, logging failures
 * from either path through the workflow context. Helper methods build the dotted path and
 * normalize the redirect. The resolved flag and the target PropertyInfo hold state that other
 * engine code sets and reads through the getter and setter pairs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;

namespace TorreRix.Engine.WorkflowDefinition
{
    [XmlRoot("ViewModelExtension", Namespace = "", IsNullable = false)]
    public sealed class ViewModelExtension : IActionsHolder
    {
        /// <summary>
        /// Characters that GetTrimmedRedirect strips from both ends of BindingRedirect.
        /// </summary>
        private readonly static char[] playWithCharRemoveWhenUsingTargetAndPropertyName = { '$', '.', '{', '}' };

        private string target;
        private string propertyName;
        private string onGetValue;
        private string bindingRedirect;
        private bool keepInCache;
        private bool useDtoCache;
        /// <summary>
        /// These are private fields, so the XML serializer neither writes nor reads them; they
        /// exist only at runtime.
        /// </summary>
        private bool resolved;
        private PropertyInfo targetProperty;

        [XmlAttribute] public string Target { get => target; set => target = value; }

        [XmlAttribute] public string PropertyName { get => propertyName; set => propertyName = value; }

        [XmlAttribute] public string OnGetValue { get => onGetValue; set => onGetValue = value; }

        [XmlAttribute] public string BindingRedirect { get => bindingRedirect; set => bindingRedirect = value; }

        [XmlAttribute]
        public bool KeepInCache
        {
            get
            {
                return keepInCache;
            }
            set
            {
                keepInCache = value;
            }
        }
        [XmlAttribute]
        public bool UseDtoCache
        {
            get
            {
                return useDtoCache;
            }
            set
            {
                useDtoCache = value;
            }
        }

        /// <summary>
        /// These collect child elements and attributes not mapped to members, and Validate hands
        /// them to the deprecation warning check.
        /// </summary>
        [XmlAnyElement]
        public object[] depreacatedFields;

        [XmlAnyAttribute]
        public XmlAttribute[] depreacatedAttributes;

        /// <summary>
        /// This is plain concatenation: Target "Customer" and PropertyName "Name" give
        /// "Customer.Name", and a null part becomes empty, so null and "Name" give ".Name".
        /// </summary>
        internal static string CombinePath(string target, string propertyName)
        {
            return target + "." + propertyName;
        }

        internal string GetFullPath()
        {
            return CombinePath(Target, PropertyName);
        }

        /// <summary>
        /// Counts dots in the raw redirect, before any trimming: "Order.Total" has one and returns
        /// true, while "${Order.Total.Net}" has two and returns false.
        /// </summary>
        internal bool HasSingleSeparator()
        {
            return StringExtensions.CountChar(BindingRedirect, '.') == 1;
        }

        /// <summary>
        /// Trims only leading and trailing characters from the set, so "${Order.Total}" becomes
        /// "Order.Total" while inner dots stay; a null redirect returns null.
        /// </summary>
        internal string GetTrimmedRedirect()
        {
            if (BindingRedirect != null)
            {
                return BindingRedirect.Trim(playWithCharRemoveWhenUsingTargetAndPropertyName);
            }
            return null;
        }

        internal bool IsResolved()
        {
            return resolved;
        }

        internal void SetResolved(bool value)
        {
            resolved = value;
        }

        internal PropertyInfo GetTargetProperty()
        {
            return targetProperty;
        }

        internal void SetTargetProperty(PropertyInfo propertyInfo)
        {
            targetProperty = propertyInfo;
        }

        public List<ProcessAction> Actions { get; set; }

        public ViewModelExtension()
        {
            this.Actions = new List<ProcessAction>();
        }

        /// <summary>
        /// Actions take precedence: when any are present, the OnGetValue script is not run even if
        /// it is set, and with neither nothing happens.
        /// </summary>
        internal void ExecuteActions(WorkflowContext workflowContext, object viewModelInstanceObjectSource)
        {
            if (!this.Actions.IsCollectionNullOrEmpty())
            {
                ActionExec(workflowContext, viewModelInstanceObjectSource);
                return;
            }
            if (!OnGetValue.IsNullOrWhiteSpace())
            {
                var result = WorkflowEngine.Exec(OnGetValue, workflowContext, viewModelInstanceObjectSource);
                // A suspended result is logged as an error, but the failure check below still runs
                // on the same result.
                if (result.SuspendProcess)
                {
                    LoggingTools.LogError(string.Format(System.Globalization.CultureInfo.InvariantCulture, "found blacklisted action call from {0}, will not execute (security hardening): {1}", this, OnGetValue), true, workflowContext);
                }
                // Only failures not classed as network errors, user errors or already handled are
                // logged, so those three kinds pass silently here.
                if (!result.Succeeded && !result.IsNetworkError && !result.IsUserError && !result.Handled)
                {
                    result.LogAsError(workflowContext);
                }
            }
        }

        private void ActionExec(WorkflowContext workflowContext, object value)
        {
            ViewModelExtension localExtension = this;
            WorkflowContext ctx = workflowContext;
            // The action state is built from the workflow's variable bag and receives the view
            // model instance as its argument.
            var actionCtx = new WorkflowStates.FlagState(workflowContext.GetVariableBag());
            actionCtx.AddArgument(value);
            var result = WorkflowStates.ResolveResponse(localExtension, ctx, actionCtx);
            if (result.SuspendProcess)
            {
                LoggingTools.LogError(string.Format(System.Globalization.CultureInfo.InvariantCulture, "found blacklisted action call from {0}, will not execute (security hardening)", this), true, workflowContext);
            }
            if (!result.Succeeded && !result.IsNetworkError && !result.IsUserError && !result.Handled)
            {
                result.LogAsError(workflowContext);
            }
        }

        public override string ToString()
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}.{1}.{2}", Target, PropertyName, OnGetValue);
        }

        /// <summary>
        /// The checks run in a fixed order and return the first failure: required Target and
        /// PropertyName, then each action's own Check, then the exclusive choice between OnGetValue
        /// and actions, then that at least one value source exists, then response resolution, and
        /// finally deprecation warnings. Because actions are checked first, an extension with
        /// OnGetValue and a failing action reports the action error rather than the exclusivity
        /// error.
        /// </summary>
        internal IWorkflowResponse Validate(WorkflowContext workflowContext)
        {
            if (Target.IsNullOrWhiteSpace())
            {
                return new WorkflowResponse() { Succeeded = false, UserFriendlyErrorMessage = $"{nameof(Target)} cannot be null" };
            }
            if (PropertyName.IsNullOrWhiteSpace())
            {
                return new WorkflowResponse() { Succeeded = false, UserFriendlyErrorMessage = $"{nameof(PropertyName)} cannot be null" };
            }
            if (!this.Actions.IsCollectionNullOrEmpty())
            {
                foreach (var item in this.Actions)
                {
                    var result = item.Check(workflowContext);
                    if (!result.Succeeded)
                    {
                        // The failing action is named by its DeveloperHint, or by its runtime type
                        // name when the hint is null.
                        result.UserFriendlyErrorMessage = $"{item.DeveloperHint ?? ReflectionExtensions.GetRuntimeType(item).Name}: {result.GetErrorMessage(workflowContext)}";
                        return result;
                    }
                }
            }
            if (!this.Actions.IsCollectionNullOrEmpty() && !OnGetValue.IsNullOrWhiteSpace())
            {
                return new WorkflowResponse() { Succeeded = false, UserFriendlyErrorMessage = $"{nameof(ViewModelExtension)} cannot have set {nameof(OnGetValue)} attribute and any action nodes. Either use only {nameof(OnGetValue)}, or only actions!" };
            }
            // BindingRedirect alone is enough here, so an extension with only a redirect passes
            // this step.
            if (OnGetValue.IsNullOrWhiteSpace() && this.Actions.IsCollectionNullOrEmpty() && BindingRedirect.IsNullOrWhiteSpace())
            {
                return new WorkflowResponse() { Succeeded = false, UserFriendlyErrorMessage = $"missing atleast one of the attributes {nameof(OnGetValue)}, {nameof(BindingRedirect)} or one or more {nameof(Actions)}" };
            }
            var result2 = WorkflowStates.ResolveResponse(this, workflowContext);
            if (!result2.Succeeded)
            {
                return result2;
            }
            return XmlAttributeFilters.TryWarnElementAttributesDeprecationInternal(depreacatedFields, depreacatedAttributes);
        }
    }
}
