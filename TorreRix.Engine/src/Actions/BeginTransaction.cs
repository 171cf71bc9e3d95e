using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Diagnostic;
using TorreRix.Engine.Core.Exceptions;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Xml.Serialization;
using TorreRix.Engine.Core.Interfaces;

namespace TorreRix.Engine.Actions
{
  /// <summary>
  /// Action : ouverture de transaction.
  /// </summary>
  [XmlRoot(Namespace = "", IsNullable = false)]
  public sealed class BeginTransaction : ProcessAction, ITransactionHolder, IAuthenticationAction
  {
    #region Ctors

    /// <summary>
    /// Constructeur.
    /// </summary>
    public BeginTransaction()
    {
      // These defaults match the DefaultValue attributes below, so an attribute left out of the
      // XML gives the same values as a freshly built action.
      ApplyOn = SensActionARealiserEnum.Courant;
      Action = ActionARealiserEnum.NonDefini;
    }

    #endregion
    
    #region Private logic

    /// <summary>
    /// Every guard runs before base.InternalDo, so a rejected configuration returns a failed
    /// response and RunCore is never reached.
    /// </summary>
    internal override IWorkflowResponse Validate(WorkflowContext workflowContext)
    {
      if (DoNotChangeLocalData)
      {
        return new WorkflowResponse { Succeeded = false, UserFriendlyErrorMessage = $"Le paramètre {nameof(DoNotChangeLocalData)} a deux reprises en tant que false interdit l'exécution de cette action, " + "il faut voir avec l'éditeur d'TorreRix."};
      }

      // The Action/ApplyOn pairing is checked before the background-job and CreateEntity checks,
      // so a wrong pairing is reported first.
      IWorkflowResponse applyOnValideResponse = ApplyOnValide();
      if (!applyOnValideResponse.Succeeded)
      {
        return applyOnValideResponse;
      }

      if (BackgroundJob)
      {
        return new WorkflowResponse { Succeeded = false, UserFriendlyErrorMessage = $"Cette action est interdit dans les Background Jobs, "  + "il faut voir avec l'éditeur d'TorreRix."};
      }

      //On vérifie que si l'utilisateur à activer la propriété "CreateEntityInDestinationSoftwareIfNotFound", on spécifié une bonne action à faire.
      if (CreateEntityInDestinationSoftwareIfNotFound && !Action.Any(ActionARealiserEnum.EnleverColis, ActionARealiserEnum.LivrerColis,
                                                                    ActionARealiserEnum.ChangerEtatColis, ActionARealiserEnum.AccepterOrdre,
                                                                    ActionARealiserEnum.RefuserOrdre, ActionARealiserEnum.EnleverOrdre,
                                                                    ActionARealiserEnum.LivrerOrdre, ActionARealiserEnum.ChangerSousEtatOrdre))
      {
        return new WorkflowResponse { Succeeded = false, UserFriendlyErrorMessage = string.Format(CultureInfo.InvariantCulture,$"Le paramètre {nameof(CreateEntityInDestinationSoftwareIfNotFound)} ne peut être à true que si l'action à réaliser fait appelle à une action Ordre ou figurant, donc l'action néquivaut plus à \"{{0}}\". Il faut voir avec l'éditeur d'TorreRix.", Action)};
      }
      
      // Reached only when the action may change local data, runs outside a background job, and has
      // a valid Action/ApplyOn pairing.
      return base.Validate(workflowContext);
    }

    /// <summary>
    /// Checks that ApplyOn is allowed for the chosen Action; any Action not listed here accepts
    /// every ApplyOn.
    /// </summary>
    private IWorkflowResponse ApplyOnValide()
    {
      // Cancellation scans must be applied retroactively to one parent context or to all parent
      // contexts; any other direction is rejected.
      if (Action == ActionARealiserEnum.ScanAnnulation)
      {
        if (!ApplyOn.Any(SensActionARealiserEnum.RetroactifSurLeContexteParent, SensActionARealiserEnum.RetroactifSurLesContexteParents))
        {
          return new WorkflowResponse { Succeeded = false, UserFriendlyErrorMessage = $"Impossible de terminer tous les scans d'annulation avec le sens d'action demandé, il faut voir avec l'éditeur d'TorreRix." };
        }
      }

      // Declaring a round event or a round value is accepted only as a single action.
      if (Action == ActionARealiserEnum.DeclarerEvenementTDS && ApplyOn != SensActionARealiserEnum.ActionUnique)
      {
        return new WorkflowResponse { Succeeded = false, UserFriendlyErrorMessage = $"Pour déclarer un évènement de tournée, le paramètre {nameof(ApplyOn)} doit être à {SensActionARealiserEnum.ActionUnique:G}, il faut voir avec l'éditeur d'TorreRix." };
      }

      if (Action == ActionARealiserEnum.DeclarerValeurTDS && ApplyOn != SensActionARealiserEnum.ActionUnique)
      {
        return new WorkflowResponse { Succeeded = false, UserFriendlyErrorMessage = $"Pour déclarer une valeur d'une tournée, le paramètre {nameof(ApplyOn)} doit être à {SensActionARealiserEnum.ActionUnique:G}, il faut voir avec l'éditeur d'TorreRix." };
      }

      return new WorkflowResponse { Succeeded = true };
    }

    /// <summary>
    /// Closes open transactions if requested, then opens a new action frame, makes it current,
    /// copies this action's settings onto it and updates the checkpoint if asked.
    /// </summary>
    internal override IWorkflowResponse RunCore(WorkflowContext workflowContext)
    {
      // On termine toutes les transactions.
      if (CloseAllTransactions)
      {
        // Each EndTransaction closes one transaction, so the loop runs until none is open; the
        // first failure is returned and stops the loop and the rest of RunCore.
        while (workflowContext.Screen.TransactionInProcess)
        {
          IWorkflowResponse endActionResult = new EndTransaction { DataSource = DataSource }.Do(workflowContext);
          if (!endActionResult.Succeeded)
          {
            return endActionResult;
          }
        }
      }

      // Stays null unless HardcoreSlowdownFinder is on, so the finally block only measures when
      // diagnostics ask for it.
      Stopwatch hardcoreSlowdownChrono = null;

      if (workflowContext.Engine.Options.Diagnostic.HardcoreSlowdownFinder)
      {
        hardcoreSlowdownChrono = new Stopwatch();
        hardcoreSlowdownChrono.Start();
      }

      // The timing sits in finally so slow runs are logged even when frame creation fails and
      // returns early.
      try
      {
        // SortIndex orders the operations processed inside the new transaction.
        IWorkflowResponse<Frame> actionFrameResponse = FrameInitializer.CreateFrameFromBeginAction(workflowContext, Action, ApplyOn, DisableInheritance, SortIndex);

        if (!actionFrameResponse.Succeeded)
        {
          return actionFrameResponse;
        }

        // Without this the new frame starts with no last entities; with it, it reuses the entities
        // of the frame that was current before propagation.
        if (KeepParentLastEntities)
        {
          // Si je précise à true ce paramètre, on reprend les dernières entités du parent, sinon on ne fait rien et on repart sur de nouvelles entités sur la nouvelle trame.
          actionFrameResponse.Data.SetEntities(workflowContext.GetCurrentFrame().GetEntities());
        }

        // From here on the current frame is the new one, so the debug line below describes the
        // action just opened.
        workflowContext.PropagateFrame(actionFrameResponse.Data);

        if (workflowContext.Engine.Options.Diagnostic.Debug)
        {
          string actionFrameDebugInfo = $"Nouvelle Action {workflowContext.GetCurrentFrame().ActionARealiser} sur {workflowContext.GetCurrentFrame().SensAction}";
          LoggingTools.LogDebug(actionFrameDebugInfo, workflowContext);
        }

        // These assignments happen after propagation on the same frame object, so the propagated
        // frame receives them.
        actionFrameResponse.Data.DelegateActionToAssignedPerson = DelegateActionToAssignedUser;
        actionFrameResponse.Data.CreateEntityInDispatchIfNotFound = CreateEntityInDestinationSoftwareIfNotFound;
        actionFrameResponse.Data.UseActionClosingDate = UseTransactionCloseDateAsActionDate;
        actionFrameResponse.Data.UseLocalCredentials = UseLocalCredentials;
        actionFrameResponse.Data.SendTransactionImmediately = SendOperationsImmediately;
        // Tags in the callback names are resolved now, against the current context and DataSource,
        // not when the request is sent.
        actionFrameResponse.Data.ActionBeforeSendingRequest = WorkflowEngine.ReplaceTagsInternal(workflowContext, OnBeforeRequestSending, DataSource);
        actionFrameResponse.Data.ActionAfterSendingRequest = WorkflowEngine.ReplaceTagsInternal(workflowContext, OnRequestSent, DataSource);

        // Mise à jour du checkpoint en fonction de l'ordre
        if (CreateCheckpoint)
        {
          // NonDefini sets both checkpoints; a waypoint action sets only the tour checkpoint; any
          // other action sets only the order checkpoint.
          bool checkpointOrderSet = (Action == ActionARealiserEnum.NonDefini || !Action.IsWaypointAction());
          bool checkpointTourSet = (Action == ActionARealiserEnum.NonDefini || Action.IsWaypointAction());
          DriverContext.SetCheckpoint(workflowContext, checkpointOrderSet, checkpointTourSet);
        }

        return actionFrameResponse;    
      }
      finally
      {
        if (hardcoreSlowdownChrono != null)
        {
          hardcoreSlowdownChrono.Stop();
          // Only runs longer than 250 ms are logged.
          if (hardcoreSlowdownChrono.ElapsedMilliseconds > 250)
          {
            string hardcoreSlowLock = "Trèèèèèèèèès lent \"{this}\"=%{1234}";
            LoggingTools.LogDebug($"{hardcoreSlowLock} {hardcoreSlowdownChrono.ElapsedMilliseconds}ms", workflowContext);
          }
        }
      }
    }

    /// <summary>
    /// Copies every ITransactionHolder property from source to destination, so a property added to
    /// that interface is copied without changing this method.
    /// </summary>
    internal static void CopySettings(ITransactionHolder source, ITransactionHolder destination, WorkflowContext workflowContext)
    {
      ReflectionExtensions.CopyAllProperties<ITransactionHolder>(source, destination, workflowContext);
    }

    #endregion

    #region Public properties

    /// <summary>
    /// Termine toutes les transactions en cours, s'il y a.
    /// </summary>
    [XmlAttribute]
    [DefaultValue(false)]
    public bool CloseAllTransactions { get; set; }

    /// <summary>
    /// Action à effectuer sur les entités.
    /// </summary>
    [XmlAttribute]
    [DefaultValue(ActionARealiserEnum.NonDefini)]
    public ActionARealiserEnum Action { get; set; }

    /// <summary>
    /// Sens de l'application de l'action.
    /// </summary>
    [XmlAttribute]
    [DefaultValue(SensActionARealiserEnum.Courant)]
    public SensActionARealiserEnum ApplyOn { get; set; }

    /// <summary>
    /// Indique si on désactive l'héritage lors de l'application de l'action.
    /// </summary>
    [XmlAttribute]
    [DefaultValue(false)]
    public bool DisableInheritance { get; set; }
    
    /// <summary>
    /// Indique si on crée l'entité dans le Dispatcher si elle n'existe pas.
    /// </summary>
    [XmlAttribute]
    [DefaultValue(false)]
    public bool CreateEntityInDestinationSoftwareIfNotFound { get; set; }

    /// <summary>
    /// Transfert automatiquement l'action à l'utilisateur associé à l'action.
    /// </summary>
    [XmlAttribute]
    [DefaultValue(false)]
    public bool DelegateActionToAssignedUser { get; set; }

    /// <summary>
    /// Met à jour le checkpoint de lecture.
    /// </summary>
    [XmlAttribute]
    [DefaultValue(false)]
    public bool CreateCheckpoint { get; set; }

    /// <summary>
    /// Indice de tri des opérations processées dans la transaction.
    /// </summary>
    [XmlAttribute]
    [DefaultValue(0)]
    public int SortIndex { get; set; }

    /// <summary>
    /// Indique si on utilise l'heure de terminaison (clôture) de transaction en tant que datetime de réalisation de l'action demandée.
    /// </summary>
    [XmlAttribute]
    [DefaultValue(false)]
    public bool UseTransactionCloseDateAsActionDate { get; set; }

    /// <summary>
    /// Active l'utilisation des credentials du compte particuliers du logiciel pour exécuter la requête à distance.
    /// </summary>
    [XmlAttribute]
    [DefaultValue(false)]
    public bool UseLocalCredentials { get; set; }

    /// <summary>
    /// Force l'envoi des opérations (sans attente de fin de scan ou autre).
    /// </summary>
    [DefaultValue(false)]
    [XmlAttribute]
    public bool SendOperationsImmediately { get; set; }

    /// <summary>
    /// Nom de l'action avant l'envoi d'une requête.
    /// </summary>
    [XmlAttribute]
    public string OnBeforeRequestSending { get; set; }

    /// <summary>
    /// Nom de l'action après l'envoi d'une requête.
    /// </summary>
    [XmlAttribute]
    public string OnRequestSent { get; set; }

    /// <summary>
    /// Indique si on hérite des dernières entités que l'on avait pour JoinDispatchOrder et BackToDispatchOrder.
    /// </summary>
    [DefaultValue(false)]
    [XmlAttribute]
    public bool KeepParentLastEntities { get; set; }

    #endregion
  }
}
