/*
 * Lists the access limits of an address: an optional maximum height and flags for the handling or
 * unloading means required there.
 */
using System.Xml.Serialization;
namespace TorreRix.Engine.API.DispatchMobile
{
    public class AddressConstraints
    {
        /// <summary>
        /// Hauteur maximale en mètre
        /// </summary>
        public int? AccessRestrictedHeight { get; set; }
        /// <summary>
        /// Each flag is false unless set.
        /// </summary>
        public bool HatchMandatory { get; set; }
        public bool HandlerMandatory { get; set; }
        public bool HandlingEquipmentMandatory { get; set; }
        public bool SecuritySuitcaseMandatory { get; set; }
        public bool SideUnloadingMandatory { get; set; }
        public bool CraneUnloadingMandatory { get; set; }
    }
}
