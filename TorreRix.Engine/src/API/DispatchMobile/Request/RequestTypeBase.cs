/*
 * Abstract base that implements IRequestTypeBase as RequestType does, with the same Credential
 * property plus EnableDebugMode and Reserved. None of the request classes in this document derive
 * from it, so they lack those two properties. It can only be used through a subclass.
 */
namespace TorreRix.Engine.API.DispatchMobile.Request
{
    public abstract class RequestTypeBase : IRequestTypeBase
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

        public bool EnableDebugMode
        {
            get
            {
                return this.enableDebugMode;
            }
            set
            {
                this.enableDebugMode = value;
            }
        }

        public string Reserved
        {
            get
            {
                return this.reserved;
            }
            set
            {
                this.reserved = value;
            }
        }

        private Credential credential;
        /// <summary>
        /// EnableDebugMode reads false and Reserved reads null until they are set.
        /// </summary>
        private bool enableDebugMode;
        private string reserved;
    }
}
