using TorreRix.Engine.Core.Types;
using TorreRix.Engine.Core.Types.DispatchMobile;

namespace TorreRix.Engine.API.DispatchMobile.Request
{
    /// <summary>
    /// Derives from RequestType, not RequestTypeBase, unlike most requests here.
    /// </summary>
    public class CreateMissionRequest : RequestType
    {
        public Mission Mission { get; set; }

        /// <summary>
        /// Does the affectation should be done to the driver ?
        /// </summary>
        public bool AssignToDriver { get; set; }

        /// <summary>
        /// Not set by default; null unless the client supplies it.
        /// </summary>
        public string DefaultServiceCode { get; set; }
    }
}
