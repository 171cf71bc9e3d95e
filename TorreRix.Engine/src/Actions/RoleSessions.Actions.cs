using TorreRix.Engine.API.DispatchQuai;
using TorreRix.Engine.Core.ExtensionMethods;

namespace TorreRix.Engine
{
    public sealed partial class UserContext
    {
        /// <summary>
        /// The session token of the signed-in user, kept in the credential sent with each call.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        [System.Xml.Serialization.XmlIgnore]
        public string SessionToken
        {
            get { return ApiCredential.SessionToken; }
            set { ApiCredential.SessionToken = value; }
        }

        private sealed partial class ResponseClosure
        {
            /// <summary>
            /// The signed-in user becomes the session's user and the session is saved under its id.
            /// </summary>
            public void Execute()
            {
                var session = (UserContext)context.Engine.GetLocalizationService().GetCurrentApiServer(RequestApiDestinationEnum.DispatchQuai);
                session.User = user;
                var response = WorkflowEngine.DataBase.SaveUserContext(user.Id, session, context);
                if (response != null && !response.Succeeded)
                    throw new System.InvalidOperationException(response.GetErrorMessage(context));
            }
        }
    }

    public sealed partial class OrdererContext
    {
        /// <summary>
        /// The connection token of the signed-in orderer, kept in its credential.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        [System.Xml.Serialization.XmlIgnore]
        public string SessionToken
        {
            get { return ApiCredential.ConnectionToken; }
            set { ApiCredential.ConnectionToken = value; }
        }
    }
}
