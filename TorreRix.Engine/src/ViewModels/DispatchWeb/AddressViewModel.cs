using TorreRix.Engine.Core;
using System;
using System.Collections.Generic;

namespace TorreRix.Engine.ViewModels.DispatchWeb
{
    public partial class AddressViewModel : ViewModelBase, IViewModelConverter<AddressViewModel>
    {
        /// <summary>
        /// Identifiant unique de représentation d'une adresse.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Nom du lieu à associé à l'adresse.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Code zone d'exploitation de l'adresse.
        /// </summary>
        public string OperationZoneCode { get; set; }

        /// <summary>
        /// Code postal de l'adresse.
        /// </summary>
        public string PostCode { get; set; }

        /// <summary>
        /// Ville de l'adresse.
        /// </summary>
        public string City { get; set; }

        /// <summary>
        /// Code identifiant la ville de l'adresse.
        /// </summary>
        public int CityId { get; set; }

        /// <summary>
        /// Pays de l'adresse.
        /// </summary>
        public string Country { get; set; }

        /// <summary>
        /// Première ligne identifiant l'adresse.
        /// </summary>
        public string AddressLine1 { get; set; }

        /// <summary>
        /// Deuxième ligne identifiant l'adresse.
        /// </summary>
        public string AddressLine2 { get; set; }

        /// <summary>
        /// Nom de la rue.
        /// </summary>
        public string StreetName { get; set; }

        /// <summary>
        /// Numéro de la rue.
        /// </summary>
        public string StreetNumber { get; set; }

        /// <summary>
        /// Noeud du plan.
        /// </summary>
        public string SectorCode { get; set; }

        /// <summary>
        /// Contact à l'adresse.
        /// </summary>
        public string Contact { get; set; }

        /// <summary>
        /// Numéro de téléphone à l'adresse.
        /// </summary>
        public string Phone { get; set; }

        /// <summary>
        /// Numéro de téléphone alternatif à l'adresse.
        /// </summary>
        public string AlternativePhone { get; set; }

        /// <summary>
        /// Numéro de portable à l'adresse.
        /// </summary>
        public string MobilePhone { get; set; }

        /// <summary>
        /// Numéro de fax à l'adresse.
        /// </summary>
        public string Fax { get; set; }
        /// <summary>
        /// Code externe identifiant l'adresse
        /// </summary>
        public string ExternalAddressCode { get; set; }

        /// <summary>
        /// Les mails associés à l'adresse
        /// </summary>
        public List<string> Emails { get; set; }

        /// <summary>
        /// Crée une représentation textuel de l'objet
        /// </summary>
        /// <returns>Représentation textuel de l'objet</returns>
        public override string ToString()
        {
            // Falls back to an empty string so that displaying an address with no Name never
            // yields null.
            return this.Name ?? string.Empty;
        }
        /// <summary>
        /// Virtual so that a derived model can return its own subtype from the same converter entry
        /// point. The workflow context is not passed on to the model.
        /// </summary>
        public virtual AddressViewModel ConvertToViewModel(Object toConvert, WorkflowContext workflowContext)
        {
            // Throws InvalidCastException when the argument is not an API.DispatchWeb.Address.
            return new AddressViewModel((API.DispatchWeb.Address)toConvert);
        }
    }
}
