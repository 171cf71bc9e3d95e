/*
 * Holds the criteria for a dispatch search as plain settable properties, with no logic, validation
 * or defaults of its own, so the code that reads it decides how each value is applied.
 */
using System;
using System.Collections.Generic;

namespace TorreRix.Engine.API.DispatchWeb
{
    /// <summary>
    /// Every list property starts as null because none has an initializer, so readers must handle
    /// null as well as an empty list.
    /// </summary>
    public class Search
    {
        //Public Query Parameters
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }

        public List<string> TrackIdList { get; set; }

        public List<int> IdList { get; set; }

        public List<string> ClientList { get; set; }

        public List<string> ServiceCodeList { get; set; }

        public List<string> LoginList { get; set; }

        public List<Status> StatusList { get; set; }

        /// <summary>
        /// These single strings exist alongside Reference1List to Reference3List, and nothing here
        /// keeps the two forms consistent.
        /// </summary>
        public string Reference1 { get; set; }

        public string Reference2 { get; set; }

        public string Reference3 { get; set; }

        public List<string> ReceiptNumberList { get; set; }

        public List<string> FromPostalCodeList { get; set; }

        public List<string> FromCityList { get; set; }

        public List<int> FromCityIdList { get; set; }

        public List<string> ToPostalCodeList { get; set; }

        public List<string> ToCityList { get; set; }

        public List<int> ToCityIdList { get; set; }

        /// <summary>
        /// Quote is a plain bool, so leaving it unset means false rather than "not specified",
        /// unlike the nullable flags further down.
        /// </summary>
        public bool Quote { get; set; }

        public List<string> ParcelCodes { get; set; }

        public List<string> BarCodes { get; set; }


        public List<string> ParcelTypes { get; set; }
        public List<string> OrdererCodes { get; set; }

        public List<BaseActionDate> BaseDate { get; set; }

        public string PickUpName { get; set; }
        public string DeliveryName { get; set; }

        /// <summary>
        /// Being nullable gives three states: null when left unset, true or false.
        /// </summary>
        public bool? HasAttachements { get; set; }

        public bool? ShowWebMissions { get; set; }

        public bool ValidateQuote { get; set; }

        public bool? HasProofOfDelivery { get; set; }

        public List<string> Reference1List { get; set; }
        public List<string> Reference2List { get; set; }
        public List<string> Reference3List { get; set; }

        public List<string> OrdererNames { get; set; }
        public List<string> FromCountryList { get; set; }
        public List<string> ToCountryList { get; set; }

        public string PackageReference1 { get; set; }
        public string PackageReference2 { get; set; }
        public string PackageReference3 { get; set; }
        public string PackageReference4 { get; set; }
        public bool QuoteIsApprobation { get; set; }
        public string CircuitAddressesSet { get; set; }
        public string BillNumber { get; set; }
        public string PackageReference5 { get; set; }
        public string AirWaybillNumber { get; set; }
        public string PackageReference6 { get; set; }
        public string PackageReference7 { get; set; }
        public string PackageReference8 { get; set; }

        /// <summary>
        /// This list is separate from ServiceCodeList, and nothing here stops one code from
        /// appearing in both.
        /// </summary>
        public List<string> ServiceCodeListToHide { get; set; }
    }
}
