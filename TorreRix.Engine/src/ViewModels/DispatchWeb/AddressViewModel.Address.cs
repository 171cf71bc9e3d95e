using System.Collections.Generic;

namespace TorreRix.Engine.ViewModels.DispatchWeb
{
    public partial class AddressViewModel
    {
        public AddressViewModel()
        {
        }

        /// <summary>
        /// Copies a web address; the three telephones become phone, alternative and mobile phone.
        /// </summary>
        internal AddressViewModel(API.DispatchWeb.Address address)
        {
            Id = address.AddressId.GetValueOrDefault();
            Name = address.Name;
            OperationZoneCode = address.OperationZoneCode;
            PostCode = address.PostalCode;
            City = address.City;
            CityId = address.CityID.GetValueOrDefault();
            Country = address.Country;
            AddressLine1 = address.AddressLine1;
            AddressLine2 = address.AddressLine2;
            StreetName = address.Street;
            StreetNumber = address.No;
            SectorCode = address.Sector;
            Contact = address.Contact;
            Phone = address.Telephone1;
            AlternativePhone = address.Telephone2;
            MobilePhone = address.Telephone3;
            Fax = address.Fax;
            ExternalAddressCode = address.ExternCode;
            Emails = string.IsNullOrWhiteSpace(address.EMail) ? new List<string>() : new List<string> { address.EMail };
        }
    }
}
