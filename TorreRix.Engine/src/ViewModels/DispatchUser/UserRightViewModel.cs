/*
 * Turns a user permission record into a view model that keeps only its Id. ConvertToViewModel
 * takes an untyped object, casts it and hands it to the typed constructor.
 */
using TorreRix.Engine.API.DispatchUser;
using TorreRix.Engine.API.DispatchUser.Users;
using TorreRix.Engine.Core;
using System;

namespace TorreRix.Engine.ViewModels.DispatchUser
{
    public sealed class UserRightViewModel : ViewModelBase, IViewModelConverter<UserRightViewModel>
    {
        public UserRightViewModel()
        {
        }

        /// <summary>
        /// Constructor d'une instance <see cref="UserRightViewModel"/>
        /// </summary>
        /// <param name="permission">Permission</param>
        public UserRightViewModel(UserPermissionV1Dto permission, WorkflowContext workflowContext)
        {
            this.Id = permission.Id;
            workflowContext.DoNothing();
        }
        public UserRightViewModel ConvertToViewModel(Object toConvert, WorkflowContext workflowContext)
        {
            // The cast throws InvalidCastException for any other type; a null input passes the
            // cast and then fails in the constructor when Id is read.
            var permission = (UserPermissionV1Dto)toConvert;
            return new UserRightViewModel(permission, workflowContext);
        }
        public int Id { get; set; }
    }
}
