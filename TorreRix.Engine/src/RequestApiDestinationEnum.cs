/*
 * NotSet is -1, so the enum's default value is DispatchMobile (0), not NotSet; an unset field
 * holds DispatchMobile unless NotSet is assigned.
 */
namespace TorreRix.Engine
{
    /// <summary>
    /// Enumération des serveurs cibles.
    /// </summary>
    public enum RequestApiDestinationEnum
    {
        NotSet = -1,
        DispatchMobile = 0,
        DispatchWeb = 1,
        Here = 2,
        DrarenoMaps = 3,
        DispatchQuai = 4,
        DispatchStore = 5,
        DispatchLegacyGeolocation = 6,
        DispatchOpenGeolocation = 7,
        GoogleMaps = 8,
        DispatchUser = 9,
        DispatchOrderer = 10,
        Custom = 11,
        QuickChart = 12,
        DispatchUrlShortener = 13,
    }
}
