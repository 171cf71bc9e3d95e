namespace TorreRix.Engine.API.DispatchMobile
{
    /// <summary>
    /// Représente les xBehaviours.
    /// </summary>
    public enum RequestBehaviourType
    {
        /// <summary>
        /// Only member, value 0.
        /// </summary>
        CreateMissionBehaviour
    }
}
