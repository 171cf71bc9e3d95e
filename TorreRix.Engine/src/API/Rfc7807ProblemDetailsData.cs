using System.Collections.Generic;

namespace TorreRix.Engine.API
{
    /// <summary>
    /// Object for Rfc7807ProblemDetails extra information.
    /// </summary>
    public class Rfc7807ProblemDetailsData
    {
        #region Private fields

        private List<Rfc7807ProblemDetailsDataError> errors_;
        #endregion

        /// <summary>
        /// Instatiate object.
        /// </summary>
        public Rfc7807ProblemDetailsData()
        {
            // Starts with an empty list so errors is non-null on a fresh instance; the setter
            // still accepts null.
            errors = new List<Rfc7807ProblemDetailsDataError>();
        }

        /// <summary>
        /// Gets and Sets errors.
        /// </summary>
        public List<Rfc7807ProblemDetailsDataError> errors
        {
            get { return errors_; }
            set { errors_ = value; }
        }
    }
}
