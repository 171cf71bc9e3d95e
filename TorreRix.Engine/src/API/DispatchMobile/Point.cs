/*
 * Carries one stop as plain data: its name and address parts, contacts, coordinates, a category
 * and constraints, and several timestamps, most of them kept twice as a plain value and a Local-
 * or Utc-suffixed copy. Every property only reads or writes its own backing field, with no checks,
 * conversions or links between members, so the class keeps no invariants of its own. A freshly
 * built instance therefore has null strings, arrays and nullable dates, zero numbers, false for
 * IsCheckpoint and DateTime.MinValue for the two non-nullable dates; whatever fills it decides
 * which members carry meaning.
 */
using TorreRix.Engine.Core.API;
using System;

namespace TorreRix.Engine.API.DispatchMobile
{
    public class Point
    {
        string name;
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        string streetNumber;
        public string StreetNumber
        {
            get
            {
                return streetNumber;
            }
            set
            {
                streetNumber = value;
            }
        }

        string street;
        public string Street
        {
            get
            {
                return street;
            }
            set
            {
                street = value;
            }
        }

        /// <summary>
        /// AdressLine1 and AdressLine2 sit beside StreetNumber, Street and the four
        /// AddressComplement fields; nothing here builds one from the others, so each has to be
        /// filled on its own.
        /// </summary>
        string adressLine1;
        public string AdressLine1
        {
            get
            {
                return adressLine1;
            }
            set
            {
                adressLine1 = value;
            }
        }

        string adressLine2;
        public string AdressLine2
        {
            get
            {
                return adressLine2;
            }
            set
            {
                adressLine2 = value;
            }
        }

        string postalCode;
        public string PostalCode
        {
            get
            {
                return postalCode;
            }
            set
            {
                postalCode = value;
            }
        }

        string city;
        public string City
        {
            get
            {
                return city;
            }
            set
            {
                city = value;
            }
        }

        string country;
        public string Country
        {
            get
            {
                return country;
            }
            set
            {
                country = value;
            }
        }

        /// <summary>
        /// Contact, ContactPhone, ContactPhone2 and ContactPhone3 are independent strings with no
        /// format check, so any text or null is kept exactly as given.
        /// </summary>
        string contact;
        public string Contact
        {
            get
            {
                return contact;
            }
            set
            {
                contact = value;
            }
        }

        string contactPhone;
        public string ContactPhone
        {
            get
            {
                return contactPhone;
            }
            set
            {
                contactPhone = value;
            }
        }

        string comment;
        public string Comment
        {
            get
            {
                return comment;
            }
            set
            {
                comment = value;
            }
        }

        /// <summary>
        /// Latitude and Longitude are not range-checked, so any double, including NaN, is stored;
        /// an unset point reads as 0 and 0, a real coordinate that cannot be told apart from an
        /// unset one.
        /// </summary>
        double latitude;
        public double Latitude
        {
            get
            {
                return latitude;
            }
            set
            {
                latitude = value;
            }
        }

        double longitude;
        public double Longitude
        {
            get
            {
                return longitude;
            }
            set
            {
                longitude = value;
            }
        }
        /// <summary>
        /// Each nullable date has a Utc-named twin, and setting one never touches the other; the
        /// DateTime.Kind of the value is also kept as given, so nothing here makes ArriveDateUtc
        /// actually hold a UTC time.
        /// </summary>
        DateTime? arriveDate;
        public DateTime? ArriveDate
		{
            get
            {
                return arriveDate;
            }
            set
            {
                arriveDate = value;
            }
        }

        DateTime? arriveDateUtc;
        public DateTime? ArriveDateUtc
		{
            get
            {
                return arriveDateUtc;
            }
            set
            {
                arriveDateUtc = value;
            }
        }

        /// <summary>
        /// BeginLoadDate and EndLoadDate, with their Utc twins, are never compared, so an end
        /// earlier than the begin, or an end with no begin, is stored without complaint.
        /// </summary>
        DateTime? beginLoadDate;
        public DateTime? BeginLoadDate
        {
            get
            {
                return beginLoadDate;
            }
            set
            {
                beginLoadDate = value;
            }
        }

        DateTime? beginLoadDateUtc;
        public DateTime? BeginLoadDateUtc
        {
            get
            {
                return beginLoadDateUtc;
            }
            set
            {
                beginLoadDateUtc = value;
            }
        }

        DateTime? endLoadDate;
        public DateTime? EndLoadDate
        {
            get
            {
                return endLoadDate;
            }
            set
            {
                endLoadDate = value;
            }
        }

        DateTime? endLoadDateUtc;
        public DateTime? EndLoadDateUtc
        {
            get
            {
                return endLoadDateUtc;
            }
            set
            {
                endLoadDateUtc = value;
            }
        }

        /// <summary>
        /// PlannedActionDate is a non-nullable DateTime, unlike most dates here, so when never set
        /// it reads as DateTime.MinValue rather than null, and a missing date shows up as that
        /// value.
        /// </summary>
        DateTime plannedActionDate;
        public DateTime PlannedActionDate
        {
            get
            {
                return plannedActionDate;
            }
            set
            {
                plannedActionDate = value;
            }
        }

        /// <summary>
        /// PlannedActionDateLocal is likewise non-nullable, and it and PlannedActionDate are never
        /// converted into each other by these setters.
        /// </summary>
        DateTime plannedActionDateLocal;
        public DateTime PlannedActionDateLocal
        {
            get
            {
                return plannedActionDateLocal;
            }
            set
            {
                plannedActionDateLocal = value;
            }
        }


        /// <summary>
        /// The RelDate condition is stored beside the planned date and is not applied to it here;
        /// reading PlannedActionDate returns the raw value whatever the condition holds.
        /// </summary>
        RelDate plannedActionDateCondition;
        public RelDate PlannedActionDateCondition
        {
            get
            {
                return plannedActionDateCondition;
            }
            set
            {
                plannedActionDateCondition = value;
            }
        }

        string signature;
        public string Signature
        {
            get
            {
                return signature;
            }
            set
            {
                signature = value;
            }
        }

        // Custom fields
        KeyValuePairOfstringstring[] customCommentFields;
        /// <summary>
        /// Keeps the array reference it is given, so later changes to the caller's array show
        /// through this property; it is null until set, and duplicate keys are not filtered.
        /// </summary>
        public KeyValuePairOfstringstring[] CustomCommentFields
        {
            get
            {
                return customCommentFields;
            }
            set
            {
                customCommentFields = value;
            }
        }

        /// <summary>
        /// Index is a plain int defaulting to 0, so an unset Index cannot be told apart from an
        /// explicit 0, and no uniqueness across points is checked.
        /// </summary>
        int index;
        public int Index
        {
            get
            {
                return index;
            }
            set
            {
                index = value;
            }
        }


        string contactPhone2;
        public string ContactPhone2
        {
            get
            {
                return contactPhone2;
            }
            set
            {
                contactPhone2 = value;
            }
        }

        string contactPhone3;
        public string ContactPhone3
        {
            get
            {
                return contactPhone3;
            }
            set
            {
                contactPhone3 = value;
            }
        }

        /// <summary>
        /// CompletionDate and CompletionDateUtc follow the same twin pattern as the arrival and
        /// load dates: null until set and never derived from one another.
        /// </summary>
        DateTime? completionDate;
        public DateTime? CompletionDate
        {
            get
            {
                return completionDate;
            }
            set
            {
                completionDate = value;
            }
        }

        DateTime? completionDateUtc;
        public DateTime? CompletionDateUtc
        {
            get
            {
                return completionDateUtc;
            }
            set
            {
                completionDateUtc = value;
            }
        }

        /// <summary>
        /// AddressId defaults to 0 and AddressExternalCode to null; they are separate members, and
        /// nothing keeps them referring to the same address.
        /// </summary>
        int addressId;
        public int AddressId 
        {
            get
            {
                return addressId;
            }
            set
            {
                addressId = value;
            }
        }

        /// <summary>
        /// PlannedEndActionDate is nullable while PlannedActionDate is not, so an end can be absent
        /// while a start always has some value; no check keeps the end after the start.
        /// </summary>
        DateTime? plannedEndActionDate;
        public DateTime? PlannedEndActionDate 
        {
            get
            {
                return plannedEndActionDate;
            }
            set
            {
                plannedEndActionDate = value;
            }
        }

        DateTime? plannedEndActionDateLocal;
        public DateTime? PlannedEndActionDateLocal 
        {
            get
            {
                return plannedEndActionDateLocal;
            }
            set
            {
                plannedEndActionDateLocal = value;
            }
        }

        /// <summary>
        /// The four AddressComplement strings are separate slots with no ordering rule, so
        /// AddressComplement3 can hold text while AddressComplement1 is null.
        /// </summary>
        string addressComplement1;
        public string AddressComplement1 
        {
            get
            {
                return addressComplement1;
            }
            set
            {
                addressComplement1 = value;
            }
        }
        string addressComplement2;
        public string AddressComplement2 
        {
            get
            {
                return addressComplement2;
            }
            set
            {
                addressComplement2 = value;
            }
        }
        string addressComplement3;
        public string AddressComplement3 
        {
            get
            {
                return addressComplement3;
            }
            set
            {
                addressComplement3 = value;
            }
        }
        string addressComplement4;
        public string AddressComplement4 
        {
            get
            {
                return addressComplement4;
            }
            set
            {
                addressComplement4 = value;
            }
        }

        /// <summary>
        /// ConcideredDate and ConcideredDateLocal form another plain pair, both nullable and never
        /// synchronised by these setters.
        /// </summary>
        DateTime? concideredDate;
        public DateTime? ConcideredDate 
        {
            get
            {
                return concideredDate;
            }
            set
            {
                concideredDate = value;
            }
        }

        DateTime? concideredDateLocal;
        public DateTime? ConcideredDateLocal 
        {
            get
            {
                return concideredDateLocal;
            }
            set
            {
                concideredDateLocal = value;
            }
        }

        string addressExternalCode;
        public string AddressExternalCode 
        {
            get
            {
                return addressExternalCode;
            }
            set
            {
                addressExternalCode = value;
            }
        }

        /// <summary>
        /// IsCheckpoint reads false on a new instance unless a caller sets it.
        /// </summary>
        bool isCheckpoint;
        public bool IsCheckpoint 
        {
            get
            {
                return isCheckpoint;
            }
            set
            {
                isCheckpoint = value;
            }
        }

        string mail;
        public string Mail 
        {
            get
            {
                return mail;
            }
            set
            {
                mail = value;
            }
        }

        string categoryCode;
        public string CategoryCode 
        {
            get
            {
                return categoryCode;
            }
            set
            {
                categoryCode = value;
            }
        }

        AddressConstraints addressConstraints;
        /// <summary>
        /// AddressConstraints is stored exactly as assigned, with no copy or check made by this
        /// setter.
        /// </summary>
        public AddressConstraints AddressConstraints 
        {
            get
            {
                return addressConstraints;
            }
            set
            {
                addressConstraints = value;
            }
        }

        /// <summary>
        /// Notes and Comment are separate strings, and neither setter writes into the other.
        /// </summary>
        string notes;
        public string Notes 
        {
            get
            {
                return notes;
            }
            set
            {
                notes = value;
            }
        }
    }
}
