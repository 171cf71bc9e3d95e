/*
 * Carries the status and error details shared by the response classes that derive from it: an
 * exception, a list of messages and a status value, each a plain property with no checks.
 */
using System;
using System.Collections.Generic;

namespace TorreRix.Engine.API.DispatchMaps.Response
{
    class GeographyResponse
    {
        private Exception error;
        /// <summary>
        /// Null until assigned, so callers must create a list before adding messages.
        /// </summary>
        private List<string> errors;
        private GeographyResponseStatus status;

        public Exception Error
        {
            get { return error; }
            set { error = value; }
        }

        public List<string> Errors
        {
            get { return errors; }
            set { errors = value; }
        }

        public GeographyResponseStatus Status
        {
            get { return status; }
            set { status = value; }
        }
    }
}
