using TorreRix.Engine.API.DispatchUser.Users;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;

namespace TorreRix.Engine.Actions.DispatchUser
{
    internal static partial class EntityMappings
    {
        /// <summary>
        /// The signed-in user's profile (GET on the WebFrontendUser route) goes into its session:
        /// id, name and language.
        /// </summary>
        internal static IWorkflowResponse GetUserProfile(WorkflowContext context, KindedItem item)
        {
            var response = DispatchApiRoutes.Send<WebFrontendUserV1Dto>(RequestApiDestinationEnum.DispatchUser, new object(), typeof(WebFrontendUserV1Dto), item.Enabled, context, HttpRequestParameter.GetHttpVerb);
            if (!response.Succeeded || response.Data == null)
            {
                return response;
            }

            var session = context.Engine.GetLocalizationService().GetCurrentApiServer(RequestApiDestinationEnum.DispatchUser) as UserContext;
            if (session != null)
            {
                var user = session.User ?? (session.User = new TorreRix.Engine.API.DispatchQuai.DispatchUser());
                user.Id = response.Data.Id;
                user.UserName = response.Data.Name;
                user.Language = response.Data.Locale;
            }
            return new WorkflowResponse { Succeeded = true };
        }

        /// <summary>
        /// Whether the wait screen shows.
        /// </summary>
        internal sealed class KindedItem
        {
            internal bool Enabled { get; set; }
        }
    }
}
