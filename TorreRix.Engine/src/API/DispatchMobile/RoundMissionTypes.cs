/*
 * Round mission selection: All 0, MissionRoundsMonitoring 1, RoundsContent 2.
 */
namespace TorreRix.Engine.API.DispatchMobile
{
    public enum RoundMissionTypes
    {
        All, MissionRoundsMonitoring, RoundsContent
    }
}
