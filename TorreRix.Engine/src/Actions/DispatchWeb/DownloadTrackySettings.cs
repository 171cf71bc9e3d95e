/*
 * Downloads the tracking-page settings for a shipment from DispatchWeb and passes them to the
 * workflow as view models. RunCore builds an anonymous request from the tag-replaced TrackId,
 * Token and Langue attributes and sends it through DispatchApiRoutes to the DispatchWeb
 * destination. Any returned data is wrapped in at most one SimpleValueViewModel.
 */
using TorreRix.Engine.Interfaces.Actions;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Collections.Generic;
using TorreRix.Engine.API.DispatchWeb.Response;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.ViewModels;

namespace TorreRix.Engine.Actions.DispatchWeb
{
  /// <summary>
  /// Read from a DownloadTrackySettings element in no namespace.
  /// </summary>
  [XmlRoot("DownloadTrackySettings", Namespace = "", IsNullable = false)]
  public sealed class DownloadTrackySettings : ProcessAction, IDownloadDataAction, IWaitScreenAction
  {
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

    /// <summary>
    /// TrackId and Token are sent only after their tags are replaced.
    /// </summary>
    [XmlAttribute]
    public string TrackId
    {
      get
      {
        return this.trackId;
      }
      set
      {
        this.trackId = value;
      }
    }

    [XmlAttribute]
    public string Token
    {
      get
      {
        return this.token;
      }
      set
      {
        this.token = value;
      }
    }

    /// <summary>
    /// Sent as the Language member of the request, not under the name Langue.
    /// </summary>
    [XmlAttribute]
    public string Langue
    {
      get
      {
        return this.langue;
      }
      set
      {
        this.langue = value;
      }
    }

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
    public bool DesactiverAuthentificationAutomatique
    {
      get
      {
        return this.desactiverAuthentificationAutomatique;
      }
      set
      {
        this.desactiverAuthentificationAutomatique = value;
      }
    }

    private string onDownloadSucceeded;

    private string onNoResult;

    private bool appendResultsOnIterator;

    private string trackId;

    private string token;

    private string langue;

    private bool ecranAttente;

    private bool desactiverAuthentificationAutomatique;

      /// <summary>
      /// Every successful call ends in OnViewModelsDownloaded, even when the list is empty, so the
      /// factory handles the empty case.
      /// </summary>
      internal override IWorkflowResponse RunCore(WorkflowContext context)
      {
          // The tracking page settings of the shipment (TrackId, Token, Langue; tags replaced) go to the iterator.
          var request = new
          {
              TrackId = WorkflowEngine.ReplaceTagsInternal(context, this.TrackId, this.DataSource),
              Token = WorkflowEngine.ReplaceTagsInternal(context, this.Token, this.DataSource),
              Language = WorkflowEngine.ReplaceTagsInternal(context, this.Langue, this.DataSource)
          };
          // The anonymous request carries no routing of its own, so the destination and the
          // response type are given explicitly.
          WorkflowResponse<GetTrackyConfigurationResponse> response = DispatchApiRoutes.Send<GetTrackyConfigurationResponse>(RequestApiDestinationEnum.DispatchWeb, request, typeof(GetTrackyConfigurationResponse), this.EcranAttente, context);
          if (!response.Succeeded)
          {
              // On failure the response from the send is returned unchanged and no view model is
              // built.
              return response;
          }

          // The whole response object becomes one SimpleValueViewModel: a null body gives a list
          // of 0 items, and any other body gives a list of exactly 1.
          List<SimpleValueViewModel> settings = response.Data == null ? new List<SimpleValueViewModel>() : new List<SimpleValueViewModel> { new SimpleValueViewModel(response.Data, context) };
          return ViewModelFactories.OnViewModelsDownloaded(this, settings, context);
      }
  }
}
