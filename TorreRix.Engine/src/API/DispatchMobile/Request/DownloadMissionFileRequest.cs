/*
 * Points to one mission file by a string track identifier and an integer file identifier.
 */
using TorreRix.Engine.Core.Types;
using TorreRix.Engine.Core.Types.DispatchMobile;

namespace TorreRix.Engine.API.DispatchMobile.Request
{
    public class DownloadMissionFileRequest : RequestType
    {
        public string TrackId { get; set; }
        public int FileId { get; set; }
    }
}
