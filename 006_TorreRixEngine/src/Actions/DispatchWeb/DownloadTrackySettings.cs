using TorreRix.Engine.Interfaces.Actions;
using System.ComponentModel;
using System.Xml.Serialization;

namespace TorreRix.Engine.Actions.DispatchWeb
{
  /// <summary>
  /// Workflow step read from a "DownloadTrackySettings" XML element. It fetches tracking settings,
  /// and OnDownloadSucceeded and OnNoResult name the follow-up actions.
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

    /// <summary>
    /// Read from a plain XML attribute, so the value sits in the workflow definition as written.
    /// </summary>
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

    /// <summary>
    /// Defaults to false, so the attribute is left out of the serialized XML unless it is set to
    /// true.
    /// </summary>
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
  }
}
