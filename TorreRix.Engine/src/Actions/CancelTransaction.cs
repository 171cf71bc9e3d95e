/*
 * Cancels the current transaction by ending its action frame through
 * FrameInitializer.EndActionFrame and making the returned frame current in this context.
 * Validation refuses the action when DoNotChangeLocalData or BackgroundJob is set, and otherwise
 * defers to the base check. When the screen has a current form instruction or a
 * transaction-cancelled instruction, the returned frame is set in their contexts too, so they work
 * on the same frame as this one.
 */
using System.Xml.Serialization;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Diagnostic;
using TorreRix.Engine.Core.Interfaces;

namespace TorreRix.Engine.Actions
{
  /// <summary>
  /// Action : annulation de transaction.
  /// </summary>
  [XmlRoot(Namespace = "", IsNullable = false)]
  public sealed class CancelTransaction : ProcessAction, IAuthenticationAction
  {
    #region Internal logic

    internal override IWorkflowResponse Validate(WorkflowContext workflowContext)
    {
      // This is checked before BackgroundJob, so when both are set the DoNotChangeLocalData
      // message is returned.
      if (DoNotChangeLocalData)
      {
        return new WorkflowResponse { Succeeded = false, UserFriendlyErrorMessage = $"Le paramètre {nameof(DoNotChangeLocalData)} a deux reprises en tant que false interdit l'exécution de cette action, " + "il faut voir avec l'éditeur d'TorreRix." };
      }

      if (BackgroundJob)
      {
        return new WorkflowResponse { Succeeded = false, UserFriendlyErrorMessage = $"Cette action est interdit dans les Background Jobs, " + "il faut voir avec l'éditeur d'TorreRix." };
      }

      return base.Validate(workflowContext);
    }

    internal override IWorkflowResponse RunCore(WorkflowContext workflowContext)
    {
      IWorkflowResponse<Frame> endResult = FrameInitializer.EndActionFrame(workflowContext);

      // A failure is logged here but still returned unchanged, so the caller sees it.
      if (!endResult.Succeeded)
      {
        endResult.LogAsError(workflowContext);
      }
      else if (endResult.Data != null)
      {
        // A success with null Data leaves every context on its current frame.
        workflowContext.SetCurrentFrame(endResult.Data);

        if (workflowContext.Screen.GetCurrentFormInstruction() != null)
        {
          // On met à jour l'instruction affichée à l'utilisateur, au cas où elle soit encore en cours sur l'écran.
          workflowContext.Screen.GetCurrentFormInstruction().GetWorkflowContext().SetCurrentFrame(endResult.Data);
        }

        if (workflowContext.Screen.GetTransactionCancelledInstruction() != null)
        {
          workflowContext.Screen.GetTransactionCancelledInstruction().GetWorkflowContext().SetCurrentFrame(endResult.Data);
        }
      }

      return endResult;
    }

    #endregion
  }
}
