/*
 * Response wrapping the UserImport result, with Errors and Status inherited from ResponseType.
 */
namespace TorreRix.Engine.API.DispatchWeb.Response
{
    class ImportUserResponse : ResponseType
    {
        public UserImport UserImported { get; set; }
    }
}
