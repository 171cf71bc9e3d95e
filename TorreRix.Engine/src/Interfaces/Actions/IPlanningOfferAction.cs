namespace TorreRix.Engine.Actions.DispatchUser.PlanningOffers
{
    /// <summary>
    /// Marks an action on planning offers.
    /// </summary>
    public interface IPlanningOfferAction
    {
    }
}
