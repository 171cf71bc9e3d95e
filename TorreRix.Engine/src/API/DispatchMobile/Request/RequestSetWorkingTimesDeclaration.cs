/*
 * Wraps a single Declaration object with the Credential from RequestType. The property returns
 * whatever was set, or null until then.
 */
namespace TorreRix.Engine.API.DispatchMobile.Request
{
    public class RequestSetWorkingTimesDeclaration : RequestType
    {
        public Declaration Declaration
        {
            get
            {
                return this.declaration;
            }
            set
            {
                this.declaration = value;
            }
        }

        private Declaration declaration;
    }
}
