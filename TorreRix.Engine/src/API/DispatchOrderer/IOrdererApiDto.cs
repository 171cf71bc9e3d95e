namespace TorreRix.Engine.API.DispatchOrderer
{
    /// <summary>
    /// Marks the DTOs exchanged with the DispatchOrderer API.
    /// </summary>
    public interface IOrdererApiDto
    {
    }
}
