/*
 * An alternative base to ResponseType: its status is a ResponseStatusCode rather than an
 * HttpStatusCode, and it has Message and Reserved strings but no error list. No constructor sets
 * defaults, so Status starts at the enum's zero value and both strings start null.
 */
namespace TorreRix.Engine.API.DispatchMobile.Response
{
    internal class ResponseTypeBase : IResponseTypeBase
    {
        public ResponseStatusCode Status
        {
            get
            {
				return status;
			}
            set
            {
				status = value;
			}
        }

        public string Message
        {
            get
            {
				return message;
			}
            set
            {
				message = value;
			}
        }

        public string Reserved
        {
            get
            {
				return reserved;
			}
            set
            {
				reserved = value;
			}
        }
		private ResponseStatusCode status; private string message; private string reserved;
	}
}
