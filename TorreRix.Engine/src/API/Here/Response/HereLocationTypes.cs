namespace TorreRix.Engine.API.Here.Response
{
    /// <summary>
    /// Match quality of an address search result.
    /// </summary>
    internal class HereLocationMatchQualityType
    {
    }

    /// <summary>
    /// Location of an address search result.
    /// </summary>
    internal class HereLocationType
    {
    }
}
