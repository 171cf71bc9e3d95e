using System.Net;

namespace TorreRix.Engine.API
{
    /// <summary>
    /// Object for ProblemDetails response acording to RFC 7807.
    /// </summary>
    public class Rfc7807ProblemDetails
    {
        #region Private fields

        /// <summary>
        /// data is an extension member beyond the five fields RFC 7807 defines; it is null unless
        /// assigned.
        /// </summary>
        private Rfc7807ProblemDetailsData data_;
        private string type_;
        private string title_;
        private HttpStatusCode status_;
        private string detail_;
        private string instance_;
        #endregion

        /// <summary>
        /// Gets and sets data object.
        /// </summary>
        public Rfc7807ProblemDetailsData data
        {
            get { return data_; }
            set { data_ = value; }
        }

        /// <summary>
        /// Gets and Sets type URI.
        /// </summary>
        public string type
        {
            // Stored as a plain string; nothing here checks that it parses as a URI.
            get { return type_; }
            set { type_ = value; }
        }

        /// <summary>
        /// Gets and sets title.
        /// </summary>
        public string title
        {
            get { return title_; }
            set { title_ = value; }
        }

        /// <summary>
        /// Gets and sets HTTP status code.
        /// </summary>
        public HttpStatusCode status
        {
            // Being an enum, status can hold any integer value, including codes with no named
            // member.
            get { return status_; }
            set { status_ = value; }
        }

        /// <summary>
        /// Gets and sets details.
        /// </summary>
        public string detail
        {
            get { return detail_; }
            set { detail_ = value; }
        }

        /// <summary>
        /// Gets and sets instance.
        /// </summary>
        public string instance
        {
            get { return instance_; }
            set { instance_ = value; }
        }
    }
}
