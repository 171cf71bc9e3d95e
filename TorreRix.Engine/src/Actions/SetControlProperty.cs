/*
 * Sets one named property on one or more screen controls from a workflow rule. RunCore replaces
 * tags in the Id attribute, or in the Group attribute when Id yields nothing, and hands each
 * resulting control to the SetControlPropertyValue overloads. The id overload looks the control up
 * on the context's screen. The control overload finds the property named Field by reflection. The
 * typed overload converts Value to that property's type and assigns it. After each assignment a
 * RefreshControl action runs for the control, and the first failing response ends the whole run.
 */
using TorreRix.Engine.Controls;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Tools;
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Xml.Serialization;

namespace TorreRix.Engine.Actions
{
    [XmlRoot("SetControlProperty", Namespace = "", IsNullable = false)]
    public sealed partial class SetControlProperty : ProcessAction
    {
        internal override IWorkflowResponse RunCore(WorkflowContext workflowContext)
        {
            // When environment swapping is on and the context belongs to an engine other than the
            // current one, no control is touched; a warning is logged and success is returned, so
            // the rest of the workflow keeps running.
            if (WorkflowWalletManager.AllowEnvironmentSwapping && workflowContext.Engine != WorkflowManager.CurrentEngine)
            {
                LoggingTools.LogWarn("RESSOURCE NON DISPONIBLE ?!?", workflowContext);
                return new WorkflowResponse
                {
                    Succeeded = true,
                };
            }

            // Id takes precedence: Group is only read when the Id list, after tag replacement and
            // splitting, is null or empty.
            var list = WorkflowEngine.ReplaceTagsInternal(workflowContext, Id, DataSource).SplitStrings();
            if (list.IsListNullOrEmpty())
            {
                var groups = WorkflowEngine.ReplaceTagsInternal(workflowContext, Group, DataSource).SplitStrings();
                // Tags may resolve to nothing even though Validate saw a non-blank attribute; with
                // no ids and no groups the action changes nothing and still succeeds.
                if (groups.IsCollectionNullOrEmpty())
                {
                    return new WorkflowResponse
                    {
                        Succeeded = true,
                    };
                }

                var controlsByGroupIds = WorkflowManager.GetControlsByGroupIds(workflowContext.Screen, groups);
                // Controls are changed one at a time in the order returned; a failure returns at
                // once, so controls already changed keep their new value and later ones stay as
                // they were.
                foreach (var item in controlsByGroupIds)
                {
                    var workflowResponse = SetControlPropertyValue(workflowContext, item);
                    if (!workflowResponse.Succeeded)
                    {
                        return workflowResponse;
                    }
                }
            }
            else
            {
                // Example: if Id resolves to two ids and the first control has no Field property,
                // that error is returned and the second id is never looked up.
                foreach (var item2 in list)
                {
                    var workflowResponse2 = SetControlPropertyValue(workflowContext, item2);
                    if (!workflowResponse2.Succeeded)
                    {
                        return workflowResponse2;
                    }
                }
            }

            return new WorkflowResponse
            {
                Succeeded = true,
            };
        }

        private IWorkflowResponse SetControlPropertyValue(WorkflowContext workflowContext, string controlId)
        {
            // Controls are searched on the context's current screen only.
            var controlById = WorkflowManager.GetControlById(workflowContext.Screen, controlId);
            if (controlById == null)
            {
                // An unknown id is reported as a user error, with SendLogForced set on the
                // response.
                return new WorkflowResponse
                {
                    Succeeded = false,
                    SendLogForced = true,
                    IsUserError = true,
                    UserFriendlyErrorMessage = string.Format(CultureInfo.InvariantCulture, "Oups, impossible de trouver le contrôle \"{0}\". Merci de prévenir le support technique.", controlId)
                };
            }

            return SetControlPropertyValue(workflowContext, controlById);
        }

        // propete "value"
        private void SetControlPropertyValue(System.Reflection.PropertyInfo propInfo, FlowControl control, WorkflowContext workflowContext)
        {
            // A bool property named isactive, in any case, is not assigned directly: the
            // tag-replaced Value, converted to FlowBoolean, goes to the control's
            // ActiveStateHandling and nothing else is done here.
            if (propInfo.PropertyType == typeof(bool) && propInfo.Name.SafeToLower() == "isactive")
            {
                control.ActiveStateHandling(workflowContext, (FlowBoolean)WorkflowEngine.ReplaceTagsInternal(workflowContext, Value, DataSource));
                return;
            }

            // Every branch but the object one tag-replaces Value and converts it to the property
            // type; types are compared exactly, so any type not listed reaches the final branch.
            if (propInfo.PropertyType == typeof(string))
            {
                propInfo.SetValue(control, WorkflowEngine.ReplaceTagsInternal(workflowContext, Value, DataSource), null);
            }
            else if (propInfo.PropertyType == typeof(bool))
            {
                propInfo.SetValue(control, (bool)(FlowBoolean)WorkflowEngine.ReplaceTagsInternal(workflowContext, Value, DataSource), null);
            }
            else if (propInfo.PropertyType == typeof(DateTime?))
            {
                // A null result of ToDateTime is stored as is, clearing the property.
                var dateTime = WorkflowEngine.ReplaceTagsInternal(workflowContext, Value, DataSource).ToDateTime(workflowContext);
                propInfo.SetValue(control, dateTime, null);
            }
            else if (propInfo.PropertyType == typeof(DateTime))
            {
                var dateTime2 = WorkflowEngine.ReplaceTagsInternal(workflowContext, Value, DataSource).ToDateTime(workflowContext);
                // A non-nullable DateTime cannot hold null, so a null conversion falls back to
                // DateTimeTools.GetLocal for this context.
                propInfo.SetValue(control, dateTime2 ?? DateTimeTools.GetLocal(workflowContext), null);
            }
            else if (propInfo.PropertyType == typeof(int))
            {
                // All numeric types go through ToFlowNumeric with the same arguments and are then
                // cast, so an int or float property receives the FlowNumeric value converted by
                // that cast.
                propInfo.SetValue(control, (int)WorkflowEngine.ReplaceTagsInternal(workflowContext, Value, DataSource).ToFlowNumeric(true, workflowContext), null);
            }
            else if (propInfo.PropertyType == typeof(int?))
            {
                propInfo.SetValue(control, (int?)WorkflowEngine.ReplaceTagsInternal(workflowContext, Value, DataSource).ToFlowNumeric(true, workflowContext), null);
            }
            else if (propInfo.PropertyType == typeof(float))
            {
                propInfo.SetValue(control, (float)WorkflowEngine.ReplaceTagsInternal(workflowContext, Value, DataSource).ToFlowNumeric(true, workflowContext), null);
            }
            else if (propInfo.PropertyType == typeof(float?))
            {
                propInfo.SetValue(control, (float?)WorkflowEngine.ReplaceTagsInternal(workflowContext, Value, DataSource).ToFlowNumeric(true, workflowContext), null);
            }
            else if (propInfo.PropertyType == typeof(double))
            {
                propInfo.SetValue(control, (double)WorkflowEngine.ReplaceTagsInternal(workflowContext, Value, DataSource).ToFlowNumeric(true, workflowContext), null);
            }
            else if (propInfo.PropertyType == typeof(double?))
            {
                propInfo.SetValue(control, (double?)WorkflowEngine.ReplaceTagsInternal(workflowContext, Value, DataSource).ToFlowNumeric(true, workflowContext), null);
            }
            else if (propInfo.PropertyType == typeof(decimal))
            {
                propInfo.SetValue(control, (decimal)WorkflowEngine.ReplaceTagsInternal(workflowContext, Value, DataSource).ToFlowNumeric(true, workflowContext), null);
            }
            else if (propInfo.PropertyType == typeof(decimal?))
            {
                propInfo.SetValue(control, (decimal?)WorkflowEngine.ReplaceTagsInternal(workflowContext, Value, DataSource).ToFlowNumeric(true, workflowContext), null);
            }
            else if (propInfo.PropertyType == typeof(FlowNumeric))
            {
                // A FlowNumeric property receives the converted value with no cast.
                propInfo.SetValue(control, WorkflowEngine.ReplaceTagsInternal(workflowContext, Value, DataSource).ToFlowNumeric(true, workflowContext), null);
            }
            else
            {
                // Any other property type that is not exactly object raises NotSupportedException
                // carrying the type's full name; it is not turned into a workflow response.
                if (!(propInfo.PropertyType == typeof(object)))
                {
                    throw new NotSupportedException(propInfo.PropertyType.FullName);
                }

                object obj = null;
                if (!Value.IsNullOrWhiteSpace())
                {
                    // For object properties Value is not tag-replaced: it is used as a path
                    // resolved against DataSource, and a blank Value leaves obj null.
                    obj = DelimiterTables.ResolvePath(DataSource, Value, workflowContext);
                }

                // An empty string result is stored as null, so the property ends up null or
                // holding a non-empty value.
                if (obj is string s && s.Length <= 0)
                {
                    obj = null;
                }

                propInfo.SetValue(control, obj, null);
            }
        }

        /// <summary>
        /// Either Id or Group must be non-blank, and Field must be non-blank; further checks are
        /// left to the base class.
        /// </summary>
        internal override IWorkflowResponse Validate(WorkflowContext workflowContext)
        {
            if (Id.IsNullOrWhiteSpace())
            {
                if (Group.IsNullOrWhiteSpace())
                {
                    return new WorkflowResponse
                    {
                        Succeeded = false,
                        UserFriendlyErrorMessage = "L'action de règle \"SetControlProperty\" requière un attribut \"Id\" ou \"Group\"."
                    };
                }
            }

            if (Field.IsNullOrWhiteSpace())
            {
                return new WorkflowResponse
                {
                    Succeeded = false,
                    UserFriendlyErrorMessage = "L'action de règle \"SetControlProperty\" requière un attribut \"Field\"."
                };
            }

            return base.Validate(workflowContext);
        }

        /// <summary>
        /// Id d'un contrôle à modifier.
        /// </summary>
        [XmlAttribute]
        public string Id { get; set; }

        [XmlAttribute]
        public string Group { get; set; }

        [XmlAttribute]
        public string Field { get; set; }

        [XmlAttribute]
        public string Value { get; set; }

        [DefaultValue(false)]
        [XmlAttribute]
        public bool DisableFormAutoRefresh { get; set; }

        [DefaultValue(false)]
        [XmlAttribute]
        public bool IncludeHiddenControls { get; set; }

        /// <summary>
        /// The control's public property named Field (any case) takes Value; a control without that
        /// property is a user-facing error.
        /// </summary>
        private IWorkflowResponse SetControlPropertyValue(WorkflowContext workflowContext, FlowControl control)
        {
            // Only public instance properties count and the name match ignores case; if two such
            // properties differ only by case, GetProperty throws AmbiguousMatchException.
            System.Reflection.PropertyInfo propInfo = control.GetType().GetProperty(Field, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.IgnoreCase);
            // A read-only property is reported the same way as a missing one.
            if (propInfo == null || !propInfo.CanWrite)
            {
                return new WorkflowResponse
                {
                    Succeeded = false,
                    IsUserError = true,
                    UserFriendlyErrorMessage = string.Format(CultureInfo.InvariantCulture, "The control \"{0}\" has no property \"{1}\".", control.Id, Field)
                };
            }

            // Exceptions from the typed overload propagate from here, and the refresh below only
            // runs after the assignment has succeeded.
            SetControlPropertyValue(propInfo, control, workflowContext);

            // As ResetControl does, the changed control is refreshed so the display shows the new value.
            return new RefreshControl { Id = control.Id }.Do(workflowContext);
        }
    }
}
