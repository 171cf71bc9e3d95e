/*
 * Plain data records, with no behaviour of their own, for a package and what goes with it. A
 * Package holds sizes, labelled references and history lines. A PackageNature describes a kind of
 * package, with default dimensions, weight, quantity and the reference slots it defines.
 * PackageState holds a state code with its substate codes and flags. Package sets the XML root
 * name and namespace, and Newtonsoft attributes choose which members go into JSON.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace TorreRix.Engine.API.DispatchMobile
{
    [XmlRoot("Package", Namespace = "TorreRix.Engine.API.DispatchMobile")]
    public partial class Package
    {
        public int Id { get; set; }

        public string Type { get; set; }

        public string Code { get; set; }

        public string BarCode { get; set; }

        public double Quantity { get; set; }

        public double Length { get; set; }

        public double Width { get; set; }

        public double Height { get; set; }

        public string SizeUnit { get; set; }

        public List<Size> Sizes { get; set; }

        public int IdType { get; set; }

        public String State { get; set; }

        /// <summary>
        /// Both dates are nullable and independent of each other, since nothing here derives the
        /// UTC value from the local one, so either can be null while the other is set.
        /// </summary>
        public DateTime? AddingDate { get; set; }

        public DateTime? AddingDateUtc { get; set; }

        public List<PackageReference> PackageReferences { get; set; }
        public List<PackageHistoryLine> PackageHistoryLines { get; set; }

        /// <summary>
        /// Newtonsoft leaves this out of JSON output and skips it on input, so it stays 0 after
        /// JSON deserialization; XmlSerializer ignores this attribute, so the XML form still
        /// carries it.
        /// </summary>
        [JsonIgnore]
        public int TransportId { get; set; }
    }

    public class PackageHistoryLine
    {
        public DateTime DateUtc { get; set; }

        /// <summary>
        /// Nullable, so a history line can have no driver, whereas DispatchUserId is a plain int
        /// that defaults to 0 when unset.
        /// </summary>
        public int? DriverId { get; set; }

        public string StateCode { get; set; }

        public string Comment { get; set; }

        public int DispatchUserId { get; set; }
    }

    public class PackageNature
    {
        public String Label { get; set; }
        
        public Double Length { get; set; }

        public Double Width { get; set; }

        public Double Height { get; set; }

        public String SizeUnit { get; set; }

        public Double Weight { get; set; }

        public String CustomerCode { get; set; }

        public String PackageCode { get; set; }

        /// <summary>
        /// Single here, while Package.Quantity is double, and a float converts to double
        /// implicitly.
        /// </summary>
        public Single DefaultQuantity { get; set; }

        public String PackageFamily { get; set; }
        public bool IsOnlyOnePackageReferenceMandatory { get; set; }
        public List<PackageNatureReference> PackageNatureReferences { get; set; }

        public int Id { get; set; }
    }

    public class PackageNatureReference
    {
        public String Label { get; set; }

        public Int32 Index { get; set; }

        public String DefaultValue { get; set; }

        public bool IsMandatory { get; set; }

        public List<PackageNatureReferenceValue> ReferenceValues { get; set; }

        public bool IsReferenceForcedFromList { get; set; }
    }

    public class PackageNatureReferenceValue
    {
        public String Value { get; set; }
    }

    public class PackageReference
    {
        public String Label { get; set; }

        public String Value { get; set; }

        public Int32 Index { get; set; }

        public bool IsMandatory { get; set; }
    }


    public partial class PackageState
    {
        public String Code { get; set; }

        public String Label { get; set; }

        public String SubstateCode { get; set; }

        public bool ApplySubstateOnFirstPackageStateModification { get; set; }

        public String SubstateCodeOnEachScannedPackage { get; set; }

        public String SubstateCodeOnFirstScannedPackage { get; set; }

        public String SubstateCodeOnLastScannedPackage { get; set; }

        public bool WillNotUpdatePackageCurrentState { get; set; }
    }
}
