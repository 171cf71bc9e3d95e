/*
 * Carries an authentication call's options: three boolean flags, false unless set, and a client
 * time held as a MachineTime value.
 */
using TorreRix.Engine.Core.Types;
using TorreRix.Engine.Core.Types.DispatchMobile;

namespace TorreRix.Engine.API.DispatchMobile.Request
{
    public class AuthenticationRequest : RequestTypeBase
    {
        public bool LoadProfilePicture { get; set; }
        public bool LoadAgencyOrSubcontractorIdAddress { get; set; }
        public MachineTime ClientTime { get; set; }
        public bool LoadAgencyOrSubcontractorAddress { get; set; }
    }
}
