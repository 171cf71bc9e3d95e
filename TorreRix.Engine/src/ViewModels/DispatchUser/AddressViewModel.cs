/*
 * Flattens an address DTO into a view model with settable properties. The constructor copies the
 * address fields directly. It then lifts the nested city's post code, name, sector, zone and id,
 * plus the nested country's code, into top-level properties. ConvertToViewModel lets callers that
 * hold an untyped object build the same view model through the IViewModelConverter interface, and
 * ToString supplies the display text.
 */
using System.Collections.Generic;

using TorreRix.Shared;

namespace TorreRix.Engine.ViewModels.DispatchUser
{
    public sealed class AddressViewModel : ViewModelBase, IViewModelConverter<AddressViewModel>
    {
        /// <summary>
        /// Leaves every property at its default: the strings and Emails are null, and Id and CityId
        /// are 0.
        /// </summary>
        public AddressViewModel()
        {
        }

        public AddressViewModel(API.DispatchUser.Addresses.AddressV1Dto address)
        {
            this.Id = address.Id; 
            this.Name = address.Name;
            this.AddressLine1 = address.AddressLine1;
            this.AddressLine2 = address.AddressLine2;
            this.StreetNumber = address.StreetNumber;
            this.StreetName = address.StreetName;
            this.Contact = address.Contact;
            this.Phone = address.Phone;
            this.AlternativePhone = address.AlternativePhone;
            this.MobilePhone = address.MobilePhone;
            this.Fax = address.Fax;
            this.AddressCategoryCode = address.AddressCategoryCode;
            this.ExternalAddressCode = address.ExternalAddressCode;
            this.Notes = address.Notes;
            this.Emails = address.Emails;
            this.AgencyCode = address.AgencyCode;

            // City and Country are optional on the DTO. When City is null, PostCode, City,
            // SectorCode, OperationZoneCode and Country stay null and CityId stays 0. When only
            // Country is null, just Country stays null.
            if (address.City != null)
            {
                this.PostCode = address.City.PostCode;
                this.City = address.City.Name;
                this.SectorCode = address.City.SectorCode;
                this.CityId = address.City.Id;
                this.OperationZoneCode = address.City.OperationZoneCode;
                if (address.City.Country != null)
                {
                    // Only the country code is kept, so City holds a name while Country holds a
                    // code.
                    this.Country = address.City.Country.Code;
                }
            }
        }

        public int Id { get; set; }
        
        public string Name { get; set; }

        public string AgencyCode { get; set; }

        public string OperationZoneCode { get; set; }
        
        public string PostCode { get; set; }
        
        public string City { get; set; }

        public int CityId { get; set; }
        
        public string Country { get; set; }
        
        public string AddressLine1 { get; set; }
        
        public string AddressLine2 { get; set; }
        
        public string StreetName { get; set; }
        
        public string StreetNumber { get; set; }

        public string SectorCode { get; set; }
        
        public string Contact { get; set; }
        
        public string Phone { get; set; }
        
        public string AlternativePhone { get; set; }

        public string MobilePhone { get; set; }
        
        public string Fax { get; set; }
        
        public string AddressCategoryCode { get; set; }
        
        public string ExternalAddressCode { get; set; }
        
        public string Notes { get; set; }
        
        public List<string> Emails { get; set; }

        /// <summary>
        /// The workflowContext argument is not used here. A null toConvert gets through the cast
        /// and fails inside the constructor with a NullReferenceException, and any type other than
        /// AddressV1Dto throws InvalidCastException.
        /// </summary>
        public AddressViewModel ConvertToViewModel(object toConvert, WorkflowContext workflowContext)
        {
            return new AddressViewModel((API.DispatchUser.Addresses.AddressV1Dto)toConvert);
        }

        /// <summary>
        /// Never returns null, so an address without a name displays as an empty string.
        /// </summary>
        public override string ToString()
        {
            return Name ?? string.Empty;
        }
    }
}
