/*
 * Holds one barcode rule: an id, a pattern, a reference kind, a mission filter and a GUI choice.
 * It also holds separate substate and package state codes for pickup, delivery and assignment.
 */
using System.Xml.Serialization;
namespace TorreRix.Engine.API.DispatchMobile
{
    public class BarcodeConfiguration
    {
        /// <summary>
        /// Id de la config
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// Pattern du code barre
        /// </summary>
        public string Pattern { get; set; }
        public BarcodeRefEnum Reference { get; set; }
        /// <summary>
        /// This is null unless set, and the filter object holds only a customer code.
        /// </summary>
        public BarcodeMissionFilter Filter { get; set; }
        public bool PackageMustExists { get; set; }
        public DispatchMobileGUIEnum GUI { get; set; }
        public string Comment { get; set; }
        public string PickupSubstate { get; set; }
        public string DeliverySubstate { get; set; }
        public string AssignmentSubstate { get; set; }
        public string PickupPackageState { get; set; }
        public string DeliveryPackageState { get; set; }
        public string AssignmentPackageState { get; set; }
    }
}
