namespace TorreRix.Engine.Actions.DispatchMobile
{
    /// <summary>
    /// Marks an action that navigates to a place.
    /// </summary>
    public interface INavigationAction
    {
    }
}
