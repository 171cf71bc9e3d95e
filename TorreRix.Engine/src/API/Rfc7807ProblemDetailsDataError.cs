namespace TorreRix.Engine.API
{
    /// <summary>
    /// Object for Rfc7807ProblemDetails extra information.
    /// </summary>
    public class Rfc7807ProblemDetailsDataError
    {
        #region Private fields

        /// <summary>
        /// The error code is text, not a number or enum, so any value is accepted.
        /// </summary>
        private string code_;
        private string message_;
        /// <summary>
        /// Extra data is a string, so structured detail has to arrive as text.
        /// </summary>
        private string data_;
        #endregion

        /// <summary>
        /// Gets and Sets error code.
        /// </summary>
        public string code
        {
            get { return code_; }
            set { code_ = value; }
        }

        /// <summary>
        /// Gets and Sets error message.
        /// </summary>
        public string message
        {
            get { return message_; }
            set { message_ = value; }
        }

        /// <summary>
        /// Gets and Sets extra error data.
        /// </summary>
        public string data
        {
            get { return data_; }
            set { data_ = value; }
        }

    }
}
