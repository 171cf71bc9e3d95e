/*
 * Bit flags for waypoint field groups; members sharing a name with MissionFieldsGroupEnum use the
 * same bit, and the two planned-time groups reuse 0x4 and 0x8.
 */
using System;

namespace TorreRix.Engine
{
    [Flags]
    [Serializable]
    public enum WaypointFieldsGroupEnum
    {
        Aucun = 0x0,

        DateHeurePrevue = 0x00000004,
        ConditionHorairePrevue = 0x00000008,
        Nom = 0x00000010,
        CodeClient = 0x00000200,
        PointEnlevement = 0x00001000,
        PointLivraison = 0x00002000,
        Ville = 0x00004000,
        Adresse1 = 0x00008000,
        Adresse2 = 0x00010000,
        Rue = 0x00020000,
        IdAdresse = 0x00040000
    }
}
