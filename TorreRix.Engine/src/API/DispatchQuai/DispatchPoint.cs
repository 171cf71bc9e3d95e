/*
 * Plain mutable description of one stop in a dispatch: who and where (name, street parts, city,
 * zip, country, up to four address complements, up to three phones) and when to act. Every
 * property is a direct get/set over its private field, with no validation or normalisation, so
 * values are stored exactly as given and strings stay null until assigned. DispatchTransport holds
 * two of these, one as pickup point and one as delivery point.
 */
using System;

namespace TorreRix.Engine.API.DispatchQuai
{
    public class DispatchPoint
    {
        #region Member variables

        private string mSectorCode;
        private string mOperationZoneCode;
        private string mZipCode;
        private string mCity;
        private string mCountryCode;
        private string mStreetNumber;
        private string mStreet;
        private string mAddressLine1;
        private string mAddressLine2;
        private string mName;
        /// <summary>
        /// Plain int, so a point that never had its Index set reads as 0, not as a missing value.
        /// </summary>
        private int mIndex;
        /// <summary>
        /// Nullable, so null means no address id has been assigned; unlike Index it does not fall
        /// back to 0.
        /// </summary>
        private int? mAddressId;
        private string mAddressComplement1;
        private string mAddressComplement2;
        private string mAddressComplement3;
        private string mAddressComplement4;
        private string mContactName;
        private string mContactPhone;
        private string mContactPhone2;
        private string mContactPhone3;
        /// <summary>
        /// Stays null until set, like the planned end date below.
        /// </summary>
        private DateTime? mConsideredDate;
        /// <summary>
        /// Not nullable, so an unset planned date reads as DateTime.MinValue rather than null;
        /// callers cannot tell "not planned" from that value.
        /// </summary>
        private DateTime mPlannedActionDate;
        /// <summary>
        /// An unset condition reads as Before, because Before is the enum's 0 value.
        /// </summary>
        private DateConditionEnum mPlannedActionDateCondition;
        /// <summary>
        /// Nothing here checks that this end date comes after PlannedActionDate.
        /// </summary>
        private DateTime? mPlannedEndActionDate;

        #endregion

        #region Public properties

        public string SectorCode { get => mSectorCode; set => mSectorCode = value; }

        public string OperationZoneCode { get => mOperationZoneCode; set => mOperationZoneCode = value; }

        public string ZipCode { get => mZipCode; set => mZipCode = value; }

        public string City { get => mCity; set => mCity = value; }

        public string CountryCode { get => mCountryCode; set => mCountryCode = value; }

        public string StreetNumber { get => mStreetNumber; set => mStreetNumber = value; }

        public string Street { get => mStreet; set => mStreet = value; }

        public string AddressLine1 { get => mAddressLine1; set => mAddressLine1 = value; }

        public string AddressLine2 { get => mAddressLine2; set => mAddressLine2 = value; }

        public string Name { get => mName; set => mName = value; }

        public int Index { get => mIndex; set => mIndex = value; }

        public int? AddressId { get => mAddressId; set => mAddressId = value; }

        public string AddressComplement1 { get => mAddressComplement1; set => mAddressComplement1 = value; }

        public string AddressComplement2 { get => mAddressComplement2; set => mAddressComplement2 = value; }

        public string AddressComplement3 { get => mAddressComplement3; set => mAddressComplement3 = value; }

        public string AddressComplement4 { get => mAddressComplement4; set => mAddressComplement4 = value; }

        public string ContactName { get => mContactName; set => mContactName = value; }

        public string ContactPhone { get => mContactPhone; set => mContactPhone = value; }

        public string ContactPhone2 { get => mContactPhone2; set => mContactPhone2 = value; }

        public string ContactPhone3 { get => mContactPhone3; set => mContactPhone3 = value; }

        public DateTime? ConsideredDate { get => mConsideredDate; set => mConsideredDate = value; }

        public DateTime PlannedActionDate { get => mPlannedActionDate; set => mPlannedActionDate = value; }

        public DateConditionEnum PlannedActionDateCondition { get => mPlannedActionDateCondition; set => mPlannedActionDateCondition = value; }

        public DateTime? PlannedEndActionDate { get => mPlannedEndActionDate; set => mPlannedEndActionDate = value; }

        #endregion

        #region Nested types

        /// <summary>
        /// Tells how PlannedActionDate is to be read: before, at or after that moment.
        /// </summary>
        public enum DateConditionEnum
        {
            /// <summary>
            /// Values are given explicitly, so reordering the members keeps the number tied to each
            /// of them.
            /// </summary>
            Before = 0,
            At = 1,
            After = 2,
        }

        #endregion
    }
}
