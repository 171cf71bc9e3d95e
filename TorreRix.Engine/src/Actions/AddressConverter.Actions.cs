using TorreRix.Engine.API.DispatchMobile;

namespace TorreRix.Engine
{
    internal static partial class AddressConverter
    {
        /// <summary>
        /// The point takes the address (place, contact and coordinates), as ToAddress reads them
        /// back; nothing is done for no point.
        /// </summary>
        internal static void UpdateWith(Point point, Address address)
        {
            if (point == null)
                return;

            point.AddressId = address.AddressId;
            point.AddressExternalCode = address.AddressExternalCode;
            point.Name = address.Name;
            point.AdressLine1 = address.AddressLine1;
            point.AdressLine2 = address.AddressLine2;
            point.StreetNumber = address.StreetNumber;
            point.Street = address.Street;
            point.PostalCode = address.ZipCode;
            point.City = address.City;
            point.Country = address.Country;
            point.Latitude = address.Latitude;
            point.Longitude = address.Longitude;
            point.IsCheckpoint = address.IsCheckpoint;
            point.AddressComplement1 = address.AddressComplement1;
            point.AddressComplement2 = address.AddressComplement2;
            point.AddressComplement3 = address.AddressComplement3;
            point.AddressComplement4 = address.AddressComplement4;
            point.Contact = address.Contact;
            point.ContactPhone = address.ContactPhone;
            point.ContactPhone2 = address.ContactPhone2;
            point.ContactPhone3 = address.ContactPhone3;
            point.CategoryCode = address.CategoryCode;
            point.Notes = address.Notes;
            point.AddressConstraints = address.AddressConstraints;
        }
    }
}
