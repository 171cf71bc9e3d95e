namespace TorreRix.Engine.Interfaces
{
  /// <summary>
  ///  Interface servant à générer une chaîne de caractère.
  /// </summary>
  public interface IStringContentGenerator
  {
    /// <summary>
    /// Fonction à implémenter retournant la chaîne de caractères générée.
    /// </summary>
    /// <param name="workflowContext">Le workflowContext avec les données utilisations pour la génération</param>
    /// <returns>La chaîne de caractère à utiliser dans la Query</returns>
    string Generate(WorkflowContext workflowContext);
  }
}
