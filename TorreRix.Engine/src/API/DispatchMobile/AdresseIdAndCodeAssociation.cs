using System.Collections.Generic;
using System.Xml.Serialization;
namespace TorreRix.Engine.API.DispatchMobile
{
    /// <summary>
    /// Lookup record linking an address Id to the external codes used to find it.
    /// </summary>
    public class AdresseIdAndCodeAssociation
    {
        /// <summary>
        /// Id de l'adresse utilisé pour les opération externes
        /// </summary>
        public int? Id { get; set; }
        /// <summary>
        /// Utilisé pour recherche une adresse
        /// </summary>
        public List<string> ExternalCodes { get; set; }
        /// <summary>
        /// Id is nullable, so a lookup can carry codes without a resolved address yet.
        /// </summary>
        public string CustomerCode { get; set; }
    }
}
