using System;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace TorreRix.Engine.ViewModels.DispatchMobile
{
    /// <summary>
    /// Codes nécessaires pour identifier une adresse chez un client
    /// </summary>
    [Serializable]
    public sealed class ExternalAddressCodesViewModel : ViewModelBase
    {
        /// <summary>
        /// Code du client qui identifie le prestataire
        /// </summary>
        public string CodeClient { get; set; }

        /// <summary>
        /// Code de l'adresse externe sur laquelle est planifiée la mission par le client.
        /// </summary>
        public string CodeAdresseExterne { get; set; }

        /// <summary>
        /// Nothing here is checked: any of the three arguments may be null and is stored as given.
        /// </summary>
        internal ExternalAddressCodesViewModel(AddressViewModel address, string customerCode, string extCode)
        {
            Adresse = address;
            CodeClient = customerCode;
            CodeAdresseExterne = extCode;
        }

        /// <summary>
        /// The parent address is left out of XML and JSON output so serializing it does not loop
        /// back through the address that holds these codes.
        /// </summary>
        [XmlIgnore] // car entités parentes
        [JsonIgnore]
        internal AddressViewModel Adresse { get; private set; }
    }
}
