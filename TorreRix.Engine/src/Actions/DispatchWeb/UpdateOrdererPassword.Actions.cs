using TorreRix.Engine.API.DispatchWeb;
using TorreRix.Engine.API.DispatchWeb.Request;
using TorreRix.Engine.API.DispatchWeb.Response;
using TorreRix.Engine.Core.Interfaces;

namespace TorreRix.Engine.Actions.DispatchWeb
{
    public sealed partial class UpdateOrdererPassword
    {
        /// <summary>
        /// Lost password: the server sends a reset link to the orderer found by its email (or its
        /// login when EmailEtLoginDifferent) and phone, tags replaced.
        /// </summary>
        private IWorkflowResponse AskForPasswordResetLink(WorkflowContext context)
        {
            var login = new LoginType
            {
                Email = WorkflowEngine.ReplaceTagsInternal(context, Email, DataSource),
                Phone = WorkflowEngine.ReplaceTagsInternal(context, Telephone1, DataSource),
                Login = WorkflowEngine.ReplaceTagsInternal(context, EmailEtLoginDifferent ? Identifiant : Email, DataSource)
            };
            return Answer(DispatchWebRequests.Send<ResponseType>(new AskForPasswordResetLinkRequest { LoginType = login }, EcranAttente, context), context);
        }

        /// <summary>
        /// The signed-in orderer's password changes from the old one to the new one (tags replaced).
        /// </summary>
        private IWorkflowResponse ChangePassword(WorkflowContext context)
        {
            var request = new UpdatePasswordRequest
            {
                OldPassword = WorkflowEngine.ReplaceTagsInternal(context, AncienMotDePasse, DataSource),
                NewPassword = WorkflowEngine.ReplaceTagsInternal(context, NouveauMotDePasse, DataSource)
            };
            return Answer(DispatchWebRequests.Send<ResponseType>(request, EcranAttente, context), context);
        }

        /// <summary>
        /// No orderer matching (NoEquivalence) goes to HandleUnknownOrderer; other failures are returned as they are.
        /// </summary>
        private IWorkflowResponse Answer(WorkflowResponse<ResponseType> response, WorkflowContext context)
        {
            if (!response.Succeeded && response.Data != null && response.Data.Status == ResponseStatus.NoEquivalence)
            {
                return HandleUnknownOrderer(context);
            }
            return response.Succeeded ? new WorkflowResponse { Succeeded = true } : (IWorkflowResponse)response;
        }
    }
}
