/*
 * Carries a list of client codes, a list of family ids and an optional cap on how many points to
 * return, on top of the inherited credential.
 */
using System.Collections.Generic;


namespace TorreRix.Engine.API.DispatchWeb.Request
{
    /// <summary>
    /// Requête pour demander / récupérer les points d'intérêts des membres de la famille du client authentifié.
    /// </summary>
    internal class GetClientPOIRequest : RequestType
    {

        /// <summary>
        /// The setters store the list reference itself, so later changes to the caller's list show
        /// through this request.
        /// </summary>
        private List<string> clientCodeList = null;

        private List<int> famillyIdList = null;

        /// <summary>
        /// Null means no cap was given; the property accepts any value, including zero or
        /// negatives.
        /// </summary>
        private int? maxPOIToReturn = null;

        public List<string> ClientCodeList
        {
            get
            {
                return clientCodeList;
            }
            set
            {
                clientCodeList = value;
            }
        }

        public List<int> FamillyIdList
        {
            get
            {
                return famillyIdList;
            }
            set
            {
                famillyIdList = value;
            }
        }

        public int? MaxPOIToReturn
        {
            get
            {
                return maxPOIToReturn;
            }
            set
            {
                maxPOIToReturn = value;
            }
        }

    }

}
