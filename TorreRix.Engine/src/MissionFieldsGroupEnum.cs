/*
 * Bit flags naming groups of mission fields, so several groups combine into one value with bitwise
 * OR; Aucun (0) means no group, and each member takes one distinct bit from 0x1 up to 0x200000.
 */
using System;

namespace TorreRix.Engine
{
    [Flags]
    [Serializable]
    public enum MissionFieldsGroupEnum
    {
        Aucun = 0x0,

        Etat = 0x00000001,
        SousEtat = 0x00000002,                    
        DateHeureProchaineAction = 0x00000004,     
        ConditionHoraireProchaineAction = 0x00000008,
        Nom = 0x00000010,
        Reference1 = 0x00000020,
        Reference2 = 0x00000040,
        Reference3 = 0x00000080,
        Recepisse = 0x00000100,
        CodeClient = 0x00000200,
        CodePrestation = 0x00000400,
        CodeAgence = 0x00000800,
        PointEnlevement = 0x00001000,
        PointLivraison = 0x00002000,
        Ville = 0x00004000,
        Adresse1 = 0x00008000,
        Adresse2 = 0x00010000,
        Rue = 0x00020000,
        IdAdresse = 0x00040000,
        /// <summary>
        /// The three hashcode groups take the top bits, 0x80000 to 0x200000.
        /// </summary>
        AdresseHashcode = 0x00080000,
        AdresseEnlevementHashcode = 0x00100000,
        AdresseLivraisonHashcode = 0x00200000
    }
}
