using TorreRix.Engine.API.DispatchUser.Addresses;

namespace TorreRix.Engine.API.DispatchUser.Customers
{
    /// <summary>
    /// Modèle de la donnée Client utilisé par les consommateurs de l'API.
    /// </summary>
    public class CustomerV1Dto : IDispatchApiDto
    {
        /// <summary>
        /// Code.
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Nom.
        /// </summary>
        public string Label { get; set; }

        /// <summary>
        /// Code de l'agence de tarification.
        /// </summary>
        public string AgencyCode { get; set; }

        /// <summary>
        /// Code de la famille de clients.
        /// </summary>
        public string CustomerFamilyCode { get; set; }

        /// <summary>
        /// Indique si le client est actif ou non.
        /// </summary>
        public bool IsEnabled { get; set; }

        /// <summary>
        /// Adresse opérationnelle.
        /// </summary>
        public AddressV1Dto OperationAddress { get; set; }

        /// <summary>
        /// Identifiant du client.
        /// </summary>
        public string Id { get; set; }
    }
}
