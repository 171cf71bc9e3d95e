using System.Xml.Serialization;
using System.Collections.Generic;

namespace TorreRix.Engine.API.DispatchWeb.Response
{
    /// <summary>
    /// Réponse à la demande de récupération des POD associés au compte utilisateur
    /// </summary>
    internal class GetAssociatedPODResponse : ResponseType
    {
        public GetAssociatedPODResponse()
        {
            // Starts as an empty list so callers can add to or loop over PODList without a null
            // check, unless it is later set to null.
            PODList = new List<ProofOfDelivery>();
        }

        /// <summary>
        /// Liste des POD en rapport avec le compte
        /// </summary>
        public List<ProofOfDelivery> PODList { get; set; }
    }
}
