/*
 * Refreshes controls on the current screen, picked by Id or, when Id resolves to no entries, by
 * Group. RunCore first skips the whole action if environment swapping is on and the context's
 * engine is not the current one. For each id it looks the control up, marks the form as changed,
 * makes the control the context's current control and calls InternalUpdateAndRefresh, stopping at
 * the first failed refresh. Validate requires at least one of Id or Group.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Globalization;
using TorreRix.Engine.Actions;
using TorreRix.Engine.Controls;
using TorreRix.Engine.Controls.ButtonGrid;
using TorreRix.Engine.Controls.Interfaces;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Forms;
using TorreRix.Engine.Core.ExtensionMethods;
using Newtonsoft.Json;


namespace TorreRix.Engine.Actions
{
    [XmlRoot("RefreshControl", Namespace = "", IsNullable = false)]
    public sealed class RefreshControl : ProcessAction, IActionLogger, IExecutableAction
    {


        #region Props

        /// <summary>
        /// Tags are replaced and the result is split into several ids by
        /// StringExtensions.SplitStrings; Id takes priority over Group.
        /// </summary>
        [XmlAttribute]
        public string Id { get; set; }

        /// <summary>
        /// When set, ids with no matching control are skipped quietly, and the swapped-engine
        /// warning is not logged.
        /// </summary>
        [DefaultValue(false)]
        [XmlAttribute]
        public bool OnlyIfVisible { get; set; }

        [XmlAttribute]
        public string Group { get; set; }


        #endregion

        #region Actions Pipeline.

        internal override IWorkflowResponse RunCore(WorkflowContext workflowContext)
        {
            // Controls of a screen run by another engine are not refreshed: the action reports
            // success without touching any control.
            if (WorkflowWalletManager.AllowEnvironmentSwapping && !object.ReferenceEquals(workflowContext.Engine, WorkflowManager.CurrentEngine))
            {
                if (!OnlyIfVisible)
                {
                    LoggingTools.LogWarn(MessageConsts.OriginalRefreshControlWarningShouldIgnored, workflowContext);

                }

                return new WorkflowResponse()
                {
                    Succeeded = true
                };
            }

            var strIds = StringExtensions.SplitStrings(WorkflowEngine.ReplaceTagsInternal(workflowContext, Id, DataSource));

            // Group is only consulted when Id yields nothing; the ids of the controls found in
            // those groups are added to strIds, so the loop below handles both cases.
            if (CollectionExtensions.IsCollectionNullOrEmpty(strIds))
            {

                var strGroup = StringExtensions.SplitStrings(WorkflowEngine.ReplaceTagsInternal(workflowContext, Group, DataSource));


                if (CollectionExtensions.IsCollectionNullOrEmpty(strGroup))
                {
                    return new WorkflowResponse()
                    {
                        Succeeded = true
                    };
                }

                foreach (var control in WorkflowManager.GetControlsByGroupIds(workflowContext.Screen, strGroup))
                {
                    strIds.Add(control.Id);
                }
            }

            // Covers groups that matched no controls.
            if (CollectionExtensions.IsCollectionNullOrEmpty(strIds))
            {
                return new WorkflowResponse()
                {
                    Succeeded = true
                };
            }

            foreach (var id in strIds) 
            {

                var flowDto = WorkflowManager.GetControlById(workflowContext.Screen, id);

                if (OnlyIfVisible && flowDto == null)
                {
                    continue;
                }

                // A missing control in an async run, or in a context already flagged for refresh,
                // only logs a warning; otherwise an error is logged and the caller is asked to
                // stop the UI and reload the form. Either way the response succeeds and the
                // remaining ids are not processed.
                if (flowDto == null)
                {

                    if (workflowContext.Async || workflowContext.GetShouldRefresh())
                    {
                        LoggingTools.LogWarn(string.Format(CultureInfo.InvariantCulture, MessageConsts.ControlIdNotFoundWarning, id), workflowContext);

                        return new WorkflowResponse()
                        {
                            Succeeded = true
                        };
                    }

                    LoggingTools.LogError(string.Format(CultureInfo.InvariantCulture, MessageConsts.ControlIdNotFoundWarning, id), true, workflowContext);
                  
                    return new WorkflowResponse()
                    {
                        StopUserInterface = true,
                        ReloadCurrentForm = true,
                        Succeeded         = true
                    };

                    
                }

                // Set before the refresh, so the flag stays set even when this control's refresh
                // fails.
                workflowContext.GetRunOptions().SetFormChanged(true);

                // The context's current control points at each control in turn before the refresh
                // parameters are built from that context.
                workflowContext.CurrentControl = flowDto;

				var parameters = new FlowControl.UpdateAndRefreshParameters(workflowContext);

				var response = flowDto.InternalUpdateAndRefresh(parameters);

                if (!response.Succeeded)
                {
                    return response;
                }
            }

            return new WorkflowResponse()
            {
                Succeeded = true
            };
          

        }

        internal override IWorkflowResponse Validate(WorkflowContext context)
        {
            // If both are blank, validation fails with a user-friendly message; otherwise the base
            // checks decide.
            if (Id.IsNullOrWhiteSpace() && Group.IsNullOrWhiteSpace())
            {
                return new WorkflowResponse()
                {
                    Succeeded                        = false,
                    UserFriendlyErrorMessage         = MessageConsts.NoControlIdNotDefinedInRefreshControl
                };
            }

            return base.Validate(context);
        }

        #endregion

    }
}
