/*
 * Common fields the substate and scan responses inherit: status, message, reserved text and user.
 */
namespace TorreRix.Engine.API.DispatchQuai.Response
{
    class PlatformScanResponseBase
    {
        public ResponseBaseStatusCode Status { get; set; }
        public string Message { get; set; }
        public string Reserved { get; set; }
        public DispatchUser User { get; set; }
    }
}
