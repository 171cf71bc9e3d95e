/*
 * Resets controls to their initial state and then refreshes them, picked by Id or, when Id
 * resolves to no entries, by Group. Each control is reset through IResetableControl.ResetControl
 * and then refreshed by running a new RefreshControl action with that control's id. Processing
 * stops at the first failure, and a hidden control is skipped unless IncludeHiddenControls is set.
 * When environment swapping is on and the context belongs to another engine, the whole action is
 * skipped with a warning.
 */
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Interfaces.Controls;
using TorreRix.Engine.Services.Extentions;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Xml.Serialization;
using TorreRix.Engine.Controls;

namespace TorreRix.Engine.Actions
{
    [XmlRoot("ResetControl", Namespace = "", IsNullable = false)]
    public sealed class ResetControl : ProcessAction
    {

        #region Props

        [XmlAttribute]
        public string Id { get; set; }

        [XmlAttribute]
        public string Group { get; set; }

        /// <summary>
        /// When false, each successful refresh is followed by SetFormChanged(false) on the run
        /// options; when true, that call is skipped.
        /// </summary>
        [DefaultValue(false)]
        [XmlAttribute]
        public bool DisableFormAutoRefresh { get; set; }

        /// <summary>
        /// When false, controls whose ControlVisible is false are passed over as successes without
        /// being reset.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool IncludeHiddenControls { get; set; }

        #endregion

        #region Actions Pipeline

        internal override IWorkflowResponse RunCore(WorkflowContext workflowContext)
        {
            if (WorkflowWalletManager.AllowEnvironmentSwapping && !object.ReferenceEquals(workflowContext.Engine, WorkflowManager.CurrentEngine))
            {
                LoggingTools.LogWarn(MessageConsts.OriginalRefreshControlWarningShouldIgnored, workflowContext);

                return new WorkflowResponse()
                {
                    Succeeded = true,
                };
            }

            var strIds = StringExtensions.SplitStrings(WorkflowEngine.ReplaceTagsInternal(workflowContext, Id, DataSource));

            // Id has priority: Group is split and looked up only when Id yields no entries.
            if (CollectionExtensions.IsListNullOrEmpty(strIds))
            {

                var strGroup = StringExtensions.SplitStrings(WorkflowEngine.ReplaceTagsInternal(workflowContext, Group, DataSource));

                if (CollectionExtensions.IsCollectionNullOrEmpty(strGroup))
                {
                    return new WorkflowResponse
                    {
                        Succeeded = true
                    };
                }

                // Group members arrive as FlowControl objects and go straight to the FlowControl
                // overload, so CurrentControl is not set for them as it is for ids.
                foreach (var currentControl in WorkflowManager.GetControlsByGroupIds(workflowContext.Screen, strGroup))
                {
                    var r = ResetTheControl(workflowContext, currentControl);

                    if (!r.Succeeded)
                    {
                        return r;
                    }
                }
            }

            
            else
            {
                foreach (var strId in strIds)
                {
                    var resetResult = ResetTheControl(workflowContext, strId);
                    if (!resetResult.Succeeded)
                    {
                        return resetResult;
                    }
                }
            }

            return new WorkflowResponse()
            {
                Succeeded = true
            };
        }


        /// <summary>
        /// An unknown id is a failure marked as a user error with a forced log, and it stops the
        /// loop in RunCore.
        /// </summary>
        private IWorkflowResponse ResetTheControl(WorkflowContext workflowContext, string controlId)
        {
            var control = WorkflowManager.GetControlById(workflowContext.Screen, controlId);
            if (control == null)
            {
                return new WorkflowResponse()
                {
                    Succeeded                = false,
                    SendLogForced            = true,
                    IsUserError              = true,
                    UserFriendlyErrorMessage = string.Format(CultureInfo.InvariantCulture, MessageConsts.ControlIdNotFoundWarning, controlId)
                };
            }

            workflowContext.CurrentControl = control;

            return ResetTheControl(workflowContext, control);
        }

        private IWorkflowResponse ResetTheControl(WorkflowContext workflowContext, FlowControl flowControl)
        {
            // Skipped hidden controls count as success, so they never stop the loop.
            if (!IncludeHiddenControls && !flowControl.ControlVisible)
            {
                return new WorkflowResponse
                {
                    Succeeded = true
                };
            }

            // A control that does not implement IResetableControl fails with a user-error message
            // that names its id.
            var control = flowControl as IResetableControl;

            if (control == null)
            {
                return new WorkflowResponse()
                {
                    Succeeded = false,
                    SendLogForced = true,
                    IsUserError = true,
                    UserFriendlyErrorMessage = string.Format(CultureInfo.InvariantCulture, MessageConsts.HLPResetControlAction, flowControl.Id)
                };
            }

            var responseReset = control.ResetControl(workflowContext);
            if (!responseReset.Succeeded)
                return responseReset;

            // Only Id is set on the new action, so its Group is unused and OnlyIfVisible keeps the
            // default of false.
            var refreshAction = new RefreshControl();
            refreshAction.Id = flowControl.Id;

            var responseRefresh = refreshAction.Do(workflowContext);

            if (responseRefresh.Succeeded && !DisableFormAutoRefresh)
            {
                workflowContext.GetRunOptions().SetFormChanged(false);
            }

            // The caller receives the result of the refresh, not of the reset.
            return responseRefresh;
        }


        internal override IWorkflowResponse Validate(WorkflowContext context)
        {
            // If both are blank, validation fails with the same message RefreshControl uses;
            // otherwise the base checks decide.
            if (Id.IsNullOrWhiteSpace() && Group.IsNullOrWhiteSpace())
            {
                return new WorkflowResponse()
                {
                    Succeeded                    = false,
                    UserFriendlyErrorMessage     = MessageConsts.NoControlIdNotDefinedInRefreshControl
                };
            }

            return base.Validate(context);
        }

        #endregion
    }
}
