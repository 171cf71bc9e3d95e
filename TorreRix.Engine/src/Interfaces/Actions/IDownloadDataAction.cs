using System.ComponentModel;
using System.Xml.Serialization;

namespace TorreRix.Engine.Interfaces.Actions
{
  /// <summary>
  /// Interface utilisée pour gérer les actions qui télécharge des données
  /// </summary>
  public interface IDownloadDataAction
  {
    /// <summary>
    /// Nom de l'action à déclencher après que l'appel soit fait avec succès
    /// </summary>
    [XmlAttribute]
    string OnDownloadSucceeded { get; set; }
    /// <summary>
    /// Nom de l'action à déclencher si aucun résultat n'est retourné par le serveur
    /// </summary>
    [XmlAttribute]
    string OnNoResult { get; set; }
    /// <summary>
    /// Nom de l'action a déclencher pour ajouter les resultats dans l'iterator existant d'une action DownloadData
    /// </summary>
    [XmlAttribute]
    [DefaultValue(false)]
    bool AppendResultsOnIterator { get; set; }
  }
}
