using TorreRix.Engine.Core;
using System;
using System.Xml.Serialization;
using TorreRix.Engine.Core.Diagnostic;
using TorreRix.Engine.Core.Exceptions;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.RequestAndOperation;
using Newtonsoft.Json;

namespace TorreRix.Engine.Actions
{
  /// <summary>
  /// Action : annule les opérations associées aux dernières entités trouvées.
  /// </summary>
  [XmlRoot(Namespace = "", IsNullable = false)]
  public sealed class CancelLastEntities : ProcessAction, IAuthenticationAction
  {
    #region Internal logic

    /// <summary>
    /// Same guards as BeginTransaction: the action is refused when local data must not change or
    /// when it runs as a background job.
    /// </summary>
    internal override IWorkflowResponse Validate(WorkflowContext workflowContext)
    {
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

    /// <summary>
    /// Removes toCancel from every operation of the current frame, drops operations left with no
    /// entity, and clears the frame's last entities if they are toCancel.
    /// </summary>
    private static IWorkflowResponse CancelOpAndRemoveInContext(IEntities toCancel, WorkflowContext workflowContext)
    {
      if (toCancel == null)
      {
        throw new ArgumentNullException(@"toCancel n’est pas positionner !?");
      }

      // Only scanned entities count toward nbScan, so only they lower it; the decrement is atomic
      // on the shared field.
      if (toCancel.IsScan)
      {
        System.Threading.Interlocked.Decrement(ref workflowContext.GetCurrentFrame().nbScan);
      }

      // Iterates the list without changing it; emptied operations are removed only after the loop.
      foreach (Operation o in workflowContext.GetCurrentFrame().Operations)
      {
        // On supprime les Entities dans les liste si elles sont présentes.
        // Only an operation that held toCancel loses its requests and gets its new status.
        if (o.Entities.Contains(toCancel))
        {
          o.Entities.Remove(toCancel);
          o.RemoveEntity(workflowContext, toCancel, workflowContext.GetCurrentFrame().ActionARealiser, o.CalculNewStatus(workflowContext));
        }
      }

      // Si on a plus d'entité sur l'opération, on la supprime.
      workflowContext.GetCurrentFrame().Operations.RemoveAll(op => op.Entities.Count == 0);

      // Si l'entité est aussi l'entité actuellement trackée dans l'état du engine, on la supprime.
      if (toCancel == workflowContext.GetCurrentFrame().GetEntities())
      {
        workflowContext.GetCurrentFrame().SetEntities(null);
      }

      return new WorkflowResponse { Succeeded = true };
    }

    internal override IWorkflowResponse RunCore(WorkflowContext workflowContext)
    {
      // An explicitly given entity takes precedence; otherwise the frame's last entities are used;
      // if there are none, nothing is done and the call succeeds.
      if (entitiesValue != null)
      {
        return CancelOpAndRemoveInContext(entitiesValue, workflowContext);
      }

      if (workflowContext.GetCurrentFrame().GetEntities() != null)
      {
        return CancelOpAndRemoveInContext(workflowContext.GetCurrentFrame().GetEntities(), workflowContext);
      }

      return new WorkflowResponse { Succeeded = true };
    }

    /// <summary>
    /// Builds an internal, non-background cancel action for cancelStrategy and refreshes the screen
    /// only when asked and when the cancel succeeded.
    /// </summary>
    internal static IWorkflowResponse CancelEntitiesAction(WorkflowContext workflowContext, object dataSource, bool updateScreen, IEntities cancelStrategy)
    {
      var cancelEu = new CancelLastEntities
      {
        BackgroundJob = false,
        entitiesValue = cancelStrategy,
        DataSource = dataSource,
        IsInternalAction = true

      };
      var result = cancelEu.Do(workflowContext);

      // On failure the error is returned as is and the screen is not refreshed.
      if (!result.Succeeded || !updateScreen)
      {
        return result;
      }

      return WorkflowStates.ResolveResponse(workflowContext, (object)null);
    }

    #endregion

    #region Internal fields
    
    /// <summary>
    /// Entités dont on annule les opérations ; à défaut, les dernières entités de la trame courante.
    /// </summary>
    [JsonIgnore]
    [XmlIgnore]
    internal IEntities entitiesValue;

    #endregion
  }
}
