/// <summary>
/// Marks settings that belong to an action the engine executes (global, like the settings
/// interfaces that extend it).
/// </summary>
public interface IExecutableAction
{
}
