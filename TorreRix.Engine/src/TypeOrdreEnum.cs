/*
 * Bit flags for order kinds and states, one bit each from 0x1 to 0x80, combinable with bitwise OR;
 * Aucun is 0.
 */
using System;

namespace TorreRix.Engine
{
    [Flags]
    public enum TypeOrdreEnum
    {
        Aucun = 0x0,

        Tracke = 0x00000001,
        NonTracke = 0x00000002,
        FragmentParent = 0x00000004,
        Livre = 0x00000008,
        Suspendu = 0x00000010,
        Termine = 0x00000020,
        Desattribue = 0x00000040,
        Annule = 0x00000080
    }
}
