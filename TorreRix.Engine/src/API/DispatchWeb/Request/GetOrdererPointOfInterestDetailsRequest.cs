/*
 * Carries an identifier, a family id and an address id beside the inherited credential.
 */
using TorreRix.Engine.API.DispatchWeb;


namespace TorreRix.Engine.API.DispatchWeb.Request
{
    /// <summary>
    /// Requête pour demander / récupérer les détails d'un point d'intérêt.
    /// </summary>
    internal class GetOrdererPointOfInterestDetailsRequest : RequestType
    {

        private string identifier = null;

        /// <summary>
        /// The family id starts at 0 while the address id below starts at -1, so an unset value
        /// looks different for each field.
        /// </summary>
        private int familyId = 0;

        private int addressId = -1;

        public string Identifier
        {
            get
            {
                return identifier;
            }
            set
            {
                identifier = value;
            }
        }

        public int FamilyId
        {
            get
            {
                return familyId;
            }
            set
            {
                familyId = value;
            }
        }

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

    }

}
