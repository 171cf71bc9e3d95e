/*
 * Sound identifiers. None is -1 and is written to XML as "Aucun", and no member has the value 0.
 */
using System.Xml.Serialization;

namespace TorreRix.Engine
{
    public enum EmbeddedAudiosEnum
    {
        [XmlEnum("Aucun")]
        None = -1,
        NotifySound = 1,
        InvalidSound = 2,
        Click = 3
    }
}
