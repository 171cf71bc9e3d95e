/*
 * Base class holding an error list, an HTTP status code and a user-facing message. Its constructor
 * sets Status to HttpStatusCode.OK and Errors to an empty list, so a derived response that changes
 * neither reports success; UserFriendlyMessage starts null.
 */
using System.Collections.Generic;
using System.Net;

namespace TorreRix.Engine.API.DispatchMobile.Response
{
    internal class ResponseType : IResponseTypeBase
    {
        public ResponseType() :
            base()
        {
            // Adding to Errors does not change Status; the two are set independently.
            this.Errors = new List<string>();
            this.Status = HttpStatusCode.OK;
        }

        public List<string> Errors
        {
            get
            {
				return errors;
			}
            set
            {
				errors = value;
			}
        }
        public HttpStatusCode Status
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

        public string UserFriendlyMessage
        {
            get
            {
				return userFriendlyMessage;
			}
            set
            {
				userFriendlyMessage = value;
			}
        }

        private List<string> errors; private HttpStatusCode status; private string userFriendlyMessage;
	}
}
