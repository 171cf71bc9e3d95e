namespace TorreRix.Engine.Actions
{
    /// <summary>
    /// An action that holds a list of actions.
    /// </summary>
    public interface IActionContainer
    {
        System.Collections.Generic.List<ProcessAction> Actions { get; }
    }
}
