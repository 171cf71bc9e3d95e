using TorreRix.Engine.API.DispatchOrderer.Addresses;
using System.Collections.Generic;

namespace TorreRix.Engine.ViewModels.DispatchOrderer
{
    /// <summary>
    /// Classe AddressViewModel.
    /// </summary>
    public class AddressViewModel : ViewModelBase, IViewModelConverter<AddressViewModel>
    {
        public AddressViewModel()
        {
        }

        /// <summary>
        /// Builds a flat view of the address: city and country fields are copied onto this object
        /// instead of being kept as nested objects. The address argument must not be null, since it
        /// is read without a check.
        /// </summary>
        public AddressViewModel(AddressV1Dto address)
        {
            Id = address.Id;
            Name = address.Name;
            AddressLine1 = address.AddressLine1;
            AddressLine2 = address.AddressLine2;
            StreetNumber = address.StreetNumber;
            StreetName = address.StreetName;
            Contact = address.Contact;
            Phone = address.Phone;
            AlternativePhone = address.AlternativePhone;
            MobilePhone = address.MobilePhone;
            Fax = address.Fax;
            AddressCategoryCode = address.AddressCategoryCode;
            ExternalAddressCode = address.ExternalAddressCode;
            Notes = address.Notes;
            // The list reference is shared with the DTO, so changing the list through this view
            // model also changes the source DTO.
            Emails = address.Emails;
            AgencyCode = address.AgencyCode;

            // An address without a city is allowed. PostCode, City, SectorCode, OperationZoneCode
            // and Country stay null and CityId stays 0.
            if (address.City != null)
            {
                PostCode = address.City.PostCode;
                City = address.City.Name;
                SectorCode = address.City.SectorCode;
                CityId = address.City.Id;
                OperationZoneCode = address.City.OperationZoneCode;

                // A city without a country leaves Country null while the other city fields are
                // still filled in.
                if (address.City.Country != null)
                {
                    // Only the country code is kept, not its label, so this string cannot be shown
                    // as a readable country name.
                    Country = address.City.Country.Code;
                }
            }
        }

        /// <summary>
        /// Obtient ou définit l'identifiant de l'adresse.
        /// </summary>
        /// <value>
        /// L'identifiant de l'adresse.
        /// </value>
        public int Id { get; set; }

        /// <summary>
        /// Obtient ou définit le nom de l'adresse.
        /// </summary>
        /// <value>
        /// Le nom de l'adresse.
        /// </value>
        public string Name
        {
            // The getter may return null. ToString turns a null name into an empty string for
            // display.
            get;
            set;
        }

        /// <summary>
        /// Obtient le code agence.
        /// </summary>
        /// <value>
        /// Le code agence.
        /// </value>
        public string AgencyCode { get; set; }

        /// <summary>
        /// Obtient la zone d'exploitation.
        /// </summary>
        /// <value>
        /// La zone d'exploitation.
        /// </value>
        public string OperationZoneCode { get; set; }

        /// <summary>
        /// Obtient le code postal de la ville.
        /// </summary>
        /// <value>
        /// Le code postal de la ville.
        /// </value>
        public string PostCode { get; set; }

        /// <summary>
        /// Obtient le nom de la ville.
        /// </summary>
        /// <value>
        /// Le nom de la ville.
        /// </value>
        public string City { get; set; }

        /// <summary>
        /// Obtient l'identifiant de la ville.
        /// </summary>
        /// <value>
        /// L'identifiant de la ville.
        /// </value>
        public int CityId
        {
            // A value of 0 also means the address had no city, because the property is only set
            // inside the city check.
            get;
            set;
        }

        /// <summary>
        /// Obtient le code du pays.
        /// </summary>
        /// <value>
        /// Le code du pays.
        /// </value>
        public string Country
        {
            get;
            set;
        }

        /// <summary>
        /// Obtient ou définit la 1ière ligne de l'adresse.
        /// </summary>
        /// <value>
        /// La 1ière ligne de l'adresse.
        /// </value>
        public string AddressLine1
        {
            get;
            set;
        }

        /// <summary>
        /// Obtient ou définit la 2nd ligne de l'adresse.
        /// </summary>
        /// <value>
        /// La 2nd ligne de l'adresse.
        /// </value>
        public string AddressLine2
        {
            get;
            set;
        }

        /// <summary>
        /// Obtient ou définit le nom de la rue.
        /// </summary>
        /// <value>
        /// Le nom de la rue.
        /// </value>
        public string StreetName
        {
            get;
            set;
        }

        /// <summary>
        /// Obtient ou définit le numéro de la rue.
        /// </summary>
        /// <value>
        /// Le numéro de la rue.
        /// </value>
        public string StreetNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Obtient le code du secteur.
        /// </summary>
        /// <value>
        /// Le code du secteur.
        /// </value>
        public string SectorCode
        {
            get;
            set;
        }

        /// <summary>
        /// Obtient ou définit le contact.
        /// </summary>
        /// <value>
        /// Le contact.
        /// </value>
        public string Contact
        {
            get;
            set;
        }

        /// <summary>
        /// Obtient ou définit le numéro de téléphone.
        /// </summary>
        /// <value>
        /// Le numéro de téléphone.
        /// </value>
        public string Phone
        {
            get;
            set;
        }

        /// <summary>
        /// Obtient ou définit le téléphone alternatif.
        /// </summary>
        /// <value>
        /// Le téléphone alternatif.
        /// </value>
        public string AlternativePhone
        {
            get;
            set;
        }

        /// <summary>
        /// Obtient ou définit le numéro de mobile.
        /// </summary>
        /// <value>
        /// Le numéro du téléphone cellulaire.
        /// </value>
        public string MobilePhone
        {
            get;
            set;
        }

        /// <summary>
        /// Obtient ou définit le numéro de fax.
        /// </summary>
        /// <value>
        /// Le numéro de fax.
        /// </value>
        public string Fax
        {
            get;
            set;
        }

        /// <summary>
        /// Obtient la catégorie de l'adresse.
        /// </summary>
        /// <value>
        /// La catégorie de l'adresse.
        /// </value>
        public string AddressCategoryCode
        {
            get;
            set;
        }

        /// <summary>
        /// Obtient le code externe de l'adresse.
        /// </summary>
        /// <value>
        /// Le code externe de l'adresse.
        /// </value>
        public string ExternalAddressCode
        {
            get;
            set;
        }


        /// <summary>
        /// Obtient les notes de l'adresse.
        /// </summary>
        /// <value>
        /// Les notes de l'adresse.
        /// </value>
        public string Notes
        {
            get;
            set;
        }

        /// <summary>
        /// Obtient les e-mails de l'adresse.
        /// </summary>
        /// <value>
        /// Les e-mails de l'adresse.
        /// </value>
        public List<string> Emails { get; set; }

        /// <summary>
        /// Retourne le nom de l'adresse.
        /// </summary>
        /// <returns>
        /// Le nom de l'adresse.
        /// </returns>
        public override string ToString()
            => Name ?? string.Empty;

        /// <summary>
        /// Convertit le modèle de l'adresse en modèle de vue.
        /// </summary>
        /// <param name="toConvert">
        /// Le modèle de l'adresse à convertir.
        /// </param>
        /// <param name="workflowContext">
        /// Contexte de workflow courant
        /// </param>
        /// <returns>
        /// Le modèle de vue de l'adresse converti.
        /// </returns>
        public virtual AddressViewModel ConvertToViewModel(object toConvert, WorkflowContext workflowContext)
            => new AddressViewModel((AddressV1Dto)toConvert);
    }
}
