/*
 * Records a working-time event for the driver. The event code from the workflow is resolved,
 * looked up to find its time-management type, and sent to the server as a declaration. The code
 * counts as ending the activity when it equals the type's CodeEnd, and that flag goes both to the
 * web call and to the local activity tracking. After a successful call, the OnDeclarationSucceeded
 * action runs with the returned declaration as its data. Validate only requires the attribute to
 * be present; an attribute whose tags resolve to blank is handled at run time.
 */
using System;
using System.Xml.Serialization;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.API.DispatchMobile.Request;
using TorreRix.Engine.API.DispatchMobile.Response;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.ViewModels.DispatchMobile;
using TorreRix.Engine.API.DispatchMobile.Logging;
using TorreRix.Engine.ViewModels;
using System.Globalization;

namespace TorreRix.Engine.Actions.DispatchMobile
{
    [XmlRoot(ElementName = "CreateWorkingTimeDeclaration", Namespace = "", IsNullable = false)]
    public sealed class CreateWorkingTimeDeclaration : ProcessAction
    {
        #region Properties

        [XmlAttribute]
        public string WorkingTimeEventCode { get; set; }

        [XmlAttribute]
        [System.ComponentModel.DefaultValue(false)]
        public bool AutoWaitScreen { get; set; }

        [XmlAttribute]
        public string OnDeclarationSucceeded { get; set; }
        
        #endregion Properties

        #region Methods


        internal override IWorkflowResponse RunCore(WorkflowContext ctx)
        {
            var codeEvenement = WorkflowEngine.ReplaceTagsInternal(ctx, WorkingTimeEventCode, DataSource);
            // A code that resolves to blank is logged and ends with a success that stops the user
            // interface and reloads the current form, so no request is sent.
            if (codeEvenement.IsNullOrWhiteSpace())
            {
                LoggingTools.LogError(
                    string.Format(
                        CultureInfo.InvariantCulture,
                        "CreateWorkingTimeDeclarationNullEventCode",
                        WorkingTimeEventCode,
                        DataSource
                    ),
                    true,
                    ctx
                );
                return new WorkflowResponse { StopUserInterface = true, ReloadCurrentForm = true, Succeeded = true };
            }

            var typeEvent = DeclarationFilters.GetTimeManagementTypebyLabel(codeEvenement, ctx);
            // A failed lookup is returned as it is; a successful lookup that finds no type becomes
            // a failure naming the resolved code.
            if (!typeEvent.Succeeded) return typeEvent;

            if (typeEvent.Data == null)
            {
                return new WorkflowResponse
                {
                    Succeeded = false,
                    Error = new InvalidOperationException(
                        string.Format(
                            CultureInfo.InvariantCulture,
                            "Unable to find Working Time Event '{0}'",
                            codeEvenement
                        )
                    )
                };
            }

            var reponsePersoWork = MobileDispatchHelpers.MarshalSetWorkingTimesDeclarationWebCall(
                AutoWaitScreen,
                typeEvent.Data,
                typeEvent.Data.CodeEnd == codeEvenement,
                ctx);

            if (reponsePersoWork.Succeeded)
            {
                // The local activity tracking is updated only when the frame is not running under
                // local credentials.
                if (!ctx.GetCurrentFrame().UseLocalCredentials)
                {
                    DeclarationFilters.ManageNewActivityDeclaration(
                        typeEvent.Data,
                        typeEvent.Data.CodeEnd == codeEvenement,
                        reponsePersoWork.Data.Declaration,
                        ctx);
                }

                if (!OnDeclarationSucceeded.IsNullOrWhiteSpace())
                {
                    var declarationViewModel = new DeclarationViewModel(reponsePersoWork.Data.Declaration, false, ctx);
                    ViewModelBase.SetViewModelFlags(ctx, declarationViewModel, DataSource);
                    // The callback gets the declaration view model as its data source instead of
                    // this action's DataSource, and only a failure of the callback replaces the
                    // result.
                    var onDeclarationSucceededResult = WorkflowEngine.Exec(OnDeclarationSucceeded, ctx, declarationViewModel);
                    if (!onDeclarationSucceededResult.Succeeded)
                    {
                        return onDeclarationSucceededResult;
                    }
                }
            }

            // This is returned both on success and when the web call failed, so a failed
            // declaration skips the local tracking and the callback.
            return reponsePersoWork;
        }
#endregion

        #region Validation

        internal override IWorkflowResponse Validate(WorkflowContext ctx)
        {
            if (WorkingTimeEventCode.IsNullOrWhiteSpace())
            {
                return new WorkflowResponse
                {
                    Succeeded = false,
                    UserFriendlyErrorMessage = "CreateWorkingTimeDeclaration no WorkingTimeEventCode"
                };
            }
            return base.Validate(ctx);
        }

        #endregion
    }
}
