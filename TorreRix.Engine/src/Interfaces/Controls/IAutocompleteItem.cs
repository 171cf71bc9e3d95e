namespace TorreRix.Engine.Interfaces.Controls
{
  /// <summary>
  /// Correspond aux élément contenu dans un attribut JSON de type liste d'éléments utilisé dans le composant autocomplete par exemple
  /// </summary>
  public interface IAutocompleteItem
  {
    /// <summary>Gets or sets the value of the item.</summary>
    string Value { get; set; }

    /// <summary>Gets or sets the text displayed in the control for this item.</summary>
    string Text { get; set; }

    /// <summary>
    ///   Gets or sets the label to show on the suggestion list.
    /// </summary>
    string SuggestionLabel { get; set; }
  }
}
