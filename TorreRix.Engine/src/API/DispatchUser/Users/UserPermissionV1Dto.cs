/*
 * Plain data carrier holding just a permission's integer id.
 */
using TorreRix.Engine.Core.Framework.SecurityManager.Entities;

namespace TorreRix.Engine.API.DispatchUser.Users
{
    public class UserPermissionV1Dto : IDispatchApiDto
    {
        public int Id { get; set; }
    }
}
