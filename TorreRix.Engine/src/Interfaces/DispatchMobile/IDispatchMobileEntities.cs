/*
 * Extends IEntities with a decoded barcode, lists of addresses, missions, packages and waypoint
 * records, customer, service and agency codes, bool flags and a context check.
 */
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Controllers.API.DispatchMobile;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TorreRix.Engine.Interfaces.DispatchMobile
{
    public interface IDispatchMobileEntities : IEntities
    {
        BarcodeMatchResult DecodedBarcode { get; set; }

        List<Address> Addresses { get; set; }

        List<Mission> Missions { get; set; }

        List<Package> Packages { get; set; }

        /// <summary>
        /// A separate list beside Packages; WayPointPackages has the same pairing with
        /// NewWayPointPackagesForUndo.
        /// </summary>
        List<Package> NewPackagesForUndo { get; set; }

        List<WayPoint> WayPoints { get; set; }

        List<WayPointPackage> WayPointPackages { get; set; }

        List<WayPointPackage> NewWayPointPackagesForUndo { get; set; }

        List<WayPointAnnouncedPackage> WayPointAnnouncedPackages { get; set; }

        string CustomerCode { get; set; }

        string ServiceCode { get; set; }

        string AgencyCode { get; set; }

        bool IsPackageBarcode { get; set; }

        bool ScanForce { get; set; }

        bool AllowDuplicateEntity { get; set; }

        bool RechercheAdresseFaite { get; set; }

        bool RechercheColisFaite { get; set; }

        bool RechercheOrdreFaite { get; set; }

        bool RecherchePointDePassageFaite { get; set; }

        /// <summary>
        /// Getter only and excluded from XML and JSON, so neither serializer stores it and
        /// implementers must produce it.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        string Typo { get; }

        /// <summary>
        /// Takes the WorkflowContext, so the answer can differ with the address id or code held in
        /// that context.
        /// </summary>
        bool IsRelatedToCurrentContextAddressIdOrCode(WorkflowContext workflowContext);
    }
}
