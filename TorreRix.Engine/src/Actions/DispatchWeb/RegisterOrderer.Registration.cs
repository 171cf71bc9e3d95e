using TorreRix.Engine.API.DispatchWeb;
using TorreRix.Engine.Enums;

namespace TorreRix.Engine.Actions.DispatchWeb
{
    public sealed partial class RegisterOrderer
    {
        /// <summary>
        /// The registration from the action's attributes (tags replaced).
        /// </summary>
        private UserAccountRegistration ReadRegistration(WorkflowContext context)
        {
            Gender gender;
            return new UserAccountRegistration
            {
                LastName = WorkflowEngine.ReplaceTagsInternal(context, Nom, DataSource),
                CompanyName = WorkflowEngine.ReplaceTagsInternal(context, Societe, DataSource),
                Email = WorkflowEngine.ReplaceTagsInternal(context, Email, DataSource),
                Password = WorkflowEngine.ReplaceTagsInternal(context, MotDePasse, DataSource),
                Reference1 = WorkflowEngine.ReplaceTagsInternal(context, Reference1, DataSource),
                Reference2 = WorkflowEngine.ReplaceTagsInternal(context, Reference2, DataSource),
                Reference3 = WorkflowEngine.ReplaceTagsInternal(context, Reference3, DataSource),
                Description = WorkflowEngine.ReplaceTagsInternal(context, Description, DataSource),
                IntraCommunityVatNumber = WorkflowEngine.ReplaceTagsInternal(context, NumeroTvaIntraCommunautaire, DataSource),
                Gender = ConvertGender(WorkflowEngine.ReplaceTagsInternal(context, Genre, DataSource).TryParseEnum(out gender) ? gender : Gender.Undefined)
            };
        }

        /// <summary>
        /// The registration's address: its city (IdVille), the company (or the name) and the email.
        /// </summary>
        private void FillRegistrationAddress(UserAccountRegistration registration, WorkflowContext context)
        {
            int cityId;
            registration.Address = new Address
            {
                Name = string.IsNullOrWhiteSpace(registration.CompanyName) ? registration.LastName : registration.CompanyName,
                EMail = registration.Email,
                CityID = int.TryParse(WorkflowEngine.ReplaceTagsInternal(context, IdVille, DataSource), System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out cityId) ? cityId : (int?)null
            };
        }
    }
}
