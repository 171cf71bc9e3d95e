/*
 * Holds the same authentication options as AuthenticationRequest but derives from RequestType, and
 * its constructor changes one default.
 */
using TorreRix.Engine.Core.Types;
using TorreRix.Engine.Core.Types.DispatchMobile;

namespace TorreRix.Engine.API.DispatchMobile.Request
{
    public class AuthentificationRequest : RequestType
    {
        public bool LoadProfilePicture { get; set; }
        public bool LoadAgencyOrSubcontractorIdAddress { get; set; }
        public MachineTime ClientTime { get; set; }
        public bool LoadAgencyOrSubcontractorAddress { get; set; }

        /// <summary>
        /// Only LoadProfilePicture starts true; the other flags stay false and ClientTime keeps its
        /// type default until assigned.
        /// </summary>
        public AuthentificationRequest()
        {
            LoadProfilePicture = true;
        }
    }
}
