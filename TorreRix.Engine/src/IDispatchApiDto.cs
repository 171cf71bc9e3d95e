namespace TorreRix.Engine.API
{
    /// <summary>
    /// Marks a data transfer object of the Dispatch REST APIs.
    /// </summary>
    public interface IDispatchApiDto
    {
    }
}
