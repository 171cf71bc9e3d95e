using System.Collections.Generic;

namespace TorreRix.Engine.API
{
    /// <summary>
    /// Json wrapper for list of items.
    /// </summary>
    /// <typeparam name="T">Type of items in response</typeparam>
    public class JsonDataArrayResponse<T>
    {
        #region Private Fields

        private List<T> data_;

        #endregion
        
        /// <summary>
        /// JsonDataArrayResponse constructor, create new instance of data list.
        /// </summary>
        public JsonDataArrayResponse()
        {
            // Starts with an empty list so data is non-null on a fresh instance; the public setter
            // can still assign null.
            this.data = new List<T>();
        }

        /// <summary>
        /// Gets or sets data list.
        /// </summary>
        public List<T> data
        {
            get { return this.data_; }
            set { this.data_ = value; }
        }
    }
}
