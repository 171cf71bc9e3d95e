/*
 * Serves as the base of every request class in this document, implementing IRequestTypeBase
 * through one Credential property stored in a field.
 */
namespace TorreRix.Engine.API.DispatchMobile.Request
{
    public class RequestType : IRequestTypeBase
    {
        public Credential Credential
        {
            get
            {
                return this.credential;
            }
            set
            {
                this.credential = value;
            }
        }

        private Credential credential;
    }
}
