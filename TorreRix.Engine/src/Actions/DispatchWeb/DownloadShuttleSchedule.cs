/*
 * Fetches the best shuttle schedule from DispatchWeb and hands it to the workflow as a view model.
 * RunCore replaces tags in the configured attribute strings, parses them into the ids, dates and
 * search mode of a GetBestShuttleScheduleRequest, and sends it, with EcranAttente deciding whether
 * a wait screen shows. A failed send is returned as is. A successful send without a schedule goes
 * to HandleNoLinkAvailable, which may run a configured workflow action before falling back to a
 * translated error dialog.
 */
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Interfaces.Actions;
using System.ComponentModel;
using System.Xml.Serialization;
using TorreRix.Engine.API.DispatchWeb;
using TorreRix.Engine.API.DispatchWeb.Request;
using TorreRix.Engine.API.DispatchWeb.Response;
using TorreRix.Engine.ViewModels.DispatchWeb;

namespace TorreRix.Engine.Actions.DispatchWeb
{
  /// <summary>
  /// Serialised as a DownloadShuttleSchedule element in no namespace.
  /// </summary>
  [XmlRoot("DownloadShuttleSchedule", Namespace = "", IsNullable = false)]
  public sealed class DownloadShuttleSchedule : ProcessAction, IDownloadDataAction, IWaitScreenAction
  {
    /// <summary>
    /// Called when DispatchWeb answers successfully but sends no schedule. The configured fallback
    /// action, if any, gets the first chance to answer the caller; otherwise the user sees the
    /// generic translated error.
    /// </summary>
    private IWorkflowResponse HandleNoLinkAvailable(WorkflowContext context)
    {
      IWorkflowResponse workflowResponse;
      // A null, empty or whitespace-only action name means no fallback action is configured.
      if (!this.ActionPasDeLiaisonDisponible.IsNullOrWhiteSpace())
      {
        workflowResponse = WorkflowEngine.Exec(this.ActionPasDeLiaisonDisponible, context, base.DataSource);
        // When the fallback action does not ask for its response to be returned, its result is
        // dropped and the error dialog below is still shown.
        if (workflowResponse.ReturnThisResponseToCaller)
        {
          return workflowResponse;
        }
      }
      // The message comes from the embedded translations under the ScheduleUnavailable key,
      // resolved for this context.
      workflowResponse = ShowDialog.ShowErrorDialog(context, EmbeddedLocalization.GetTranslation("ScheduleUnavailable", context));
      return workflowResponse;
    }

    /// <summary>
    /// DefaultValue(false) only tells XmlSerializer to omit the attribute when it is false; the
    /// false start value comes from the bool field itself.
    /// </summary>
    [XmlAttribute]
    [DefaultValue(false)]
    public bool EcranAttente
    {
      get
      {
        return this.ecranAttente;
      }
      set
      {
        this.ecranAttente = value;
      }
    }

    [XmlAttribute]
    [DefaultValue(false)]
    public bool AppendResultsOnIterator
    {
      get
      {
        return this.appendResultsOnIterator;
      }
      set
      {
        this.appendResultsOnIterator = value;
      }
    }

    [XmlAttribute]
    public string OnDownloadSucceeded
    {
      get
      {
        return this.onDownloadSucceeded;
      }
      set
      {
        this.onDownloadSucceeded = value;
      }
    }

    [XmlAttribute]
    public string OnNoResult
    {
      get
      {
        return this.onNoResult;
      }
      set
      {
        this.onNoResult = value;
      }
    }

    [XmlAttribute]
    public string ActionPasDeLiaisonDisponible
    {
      get
      {
        return this.actionPasDeLiaisonDisponible;
      }
      set
      {
        this.actionPasDeLiaisonDisponible = value;
      }
    }

    /// <summary>
    /// Held as a string so it can carry tags; RunCore replaces them and parses the result to an int
    /// group id. The two address ids below follow the same path.
    /// </summary>
    [XmlAttribute]
    public string IdGroupeOrdreRegulier
    {
      get
      {
        return this.idGroupeOrdreRegulier;
      }
      set
      {
        this.idGroupeOrdreRegulier = value;
      }
    }

    [XmlAttribute]
    public string IdAdresseEnlevement
    {
      get
      {
        return this.idAdresseEnlevement;
      }
      set
      {
        this.idAdresseEnlevement = value;
      }
    }

    [XmlAttribute]
    public string IdAdresseLivraison
    {
      get
      {
        return this.idAdresseLivraison;
      }
      set
      {
        this.idAdresseLivraison = value;
      }
    }

    /// <summary>
    /// After tag replacement, any value TryParseEnum rejects makes the request use DepartureDate.
    /// </summary>
    [XmlAttribute]
    public string ModeRecherche
    {
      get
      {
        return this.modeRecherche;
      }
      set
      {
        this.modeRecherche = value;
      }
    }

    /// <summary>
    /// Tag-replaced and then converted with ToDateTime using the context; the delivery date below
    /// is handled the same way.
    /// </summary>
    [XmlAttribute]
    public string DateHeureEnlevement
    {
      get
      {
        return this.dateHeureEnlevement;
      }
      set
      {
        this.dateHeureEnlevement = value;
      }
    }

    [XmlAttribute]
    public string DateHeureLivraison
    {
      get
      {
        return this.dateHeureLivraison;
      }
      set
      {
        this.dateHeureLivraison = value;
      }
    }

    /// <summary>
    /// Copied as is into LoadShuttleRoadmap; unlike the string attributes it takes no tags.
    /// </summary>
    [XmlAttribute]
    [DefaultValue(false)]
    public bool ChargerLesRoutes
    {
      get
      {
        return this.chargerLesRoutes;
      }
      set
      {
        this.chargerLesRoutes = value;
      }
    }

    [XmlAttribute]
    [DefaultValue(false)]
    public bool ConserverHorairePrecedenteSiPasDeResultat
    {
      get
      {
        return this.conserverHorairePrecedenteSiPasDeResultat;
      }
      set
      {
        this.conserverHorairePrecedenteSiPasDeResultat = value;
      }
    }

    private bool ecranAttente;

    private bool appendResultsOnIterator;

    private string onDownloadSucceeded;

    private string onNoResult;

    private string actionPasDeLiaisonDisponible;

    private string idGroupeOrdreRegulier;

    private string idAdresseEnlevement;

    private string idAdresseLivraison;

    private string modeRecherche;

    private string dateHeureEnlevement;

    private string dateHeureLivraison;

    private bool chargerLesRoutes;

    private bool conserverHorairePrecedenteSiPasDeResultat;

      internal override IWorkflowResponse RunCore(WorkflowContext context)
      {
          // The best shuttle between the two addresses of the regular orders group, for the pickup or
          // delivery time asked (ModeRecherche: DepartureDate, ArrivalDate, PreviousDate, NextDate);
          // no shuttle runs ActionPasDeLiaisonDisponible.
          GetBestShuttleScheduleRequest request = new GetBestShuttleScheduleRequest
          {
              GroupId = ParsingTools.ParseInt32(WorkflowEngine.ReplaceTagsInternal(context, this.IdGroupeOrdreRegulier, base.DataSource), true, context),
              PickupAddressId = ParsingTools.ParseInt32(WorkflowEngine.ReplaceTagsInternal(context, this.IdAdresseEnlevement, base.DataSource), true, context),
              DeliveryAddressId = ParsingTools.ParseInt32(WorkflowEngine.ReplaceTagsInternal(context, this.IdAdresseLivraison, base.DataSource), true, context),
              ScheduledPickupDate = WorkflowEngine.ReplaceTagsInternal(context, this.DateHeureEnlevement, base.DataSource).ToDateTime(context),
              ScheduledDeliveryDate = WorkflowEngine.ReplaceTagsInternal(context, this.DateHeureLivraison, base.DataSource).ToDateTime(context),
              ScheduledDateMode = ParsingTools.TryParseEnum(WorkflowEngine.ReplaceTagsInternal(context, this.ModeRecherche, base.DataSource), out ShuttleScheduleDateMode mode) ? mode : ShuttleScheduleDateMode.DepartureDate,
              LoadShuttleRoadmap = this.ChargerLesRoutes
          };
          WorkflowResponse<GetBestShuttleScheduleResponse> response = DispatchWebRequests.Send<GetBestShuttleScheduleResponse>(request, this.EcranAttente, context);
          if (!response.Succeeded)
          {
              // A failed call is passed back unchanged, so the caller sees the error of the send
              // itself.
              return response;
          }

          // The null-conditional covers both a missing response body and a body without a
          // schedule; either case counts as no link available.
          if (response.Data?.ShuttleSchedule == null)
          {
              return this.HandleNoLinkAvailable(context);
          }

          // The action itself goes to the factory together with the schedule, which the factory
          // turns into a ShuttleScheduleViewModel.
          return ViewModelFactories.OnDownloadSucceeded<ShuttleSchedule, ShuttleScheduleViewModel>(this, response.Data.ShuttleSchedule, context);
      }
  }
}
