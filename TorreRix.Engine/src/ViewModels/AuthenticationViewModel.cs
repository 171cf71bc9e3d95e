using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.API.DispatchMobile.Response;

namespace TorreRix.Engine.ViewModels
{
    /// <summary>
    /// Result of a sign-in: the signed-in user, the server API version, the session token and the
    /// workflow the server assigns to the account.
    /// </summary>
    public sealed class AuthenticationViewModel : ViewModelBase
    {
        public AuthenticationViewModel()
        {
        }

        internal AuthenticationViewModel(AuthenticationResponse response, WorkflowContext workflowContext)
            : base(workflowContext)
        {
            User = response.User;
            DispatchMobileVersionCode = response.DispatchMobileVersionCode;
            DispatchMobileVersionName = response.DispatchMobileVersionName;
            SessionToken = response.SessionToken;
        }

        public User User { get; set; }

        public int DispatchMobileVersionCode { get; set; }

        public string DispatchMobileVersionName { get; set; }

        public string SessionToken { get; set; }

        public string WorkflowName { get; set; }
    }
}
