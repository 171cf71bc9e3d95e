namespace TorreRix.Engine.Core.API
{
    /// <summary>
    /// Key value pair with <see cref="string"/> key/<see cref="string"/> value type, mainly used in HTTP requests and responses serializing from/to JSON.
    /// In that serialization isn't any constraint to keys/values (nullable/not nulable).
    /// </summary>
    public class KeyValuePairOfstringstring
    {
        #region Private Fields

        private string key_;
        private string value_;

        #endregion

        #region Public methods

        /// <summary>
        /// Ctor initialize object to be not nullable.
        /// </summary>
        public KeyValuePairOfstringstring()
        {
            key = string.Empty;
            value = string.Empty;
        }

        /// <summary>
        /// Ctor with parameters initialize object to be not nullable.
        /// </summary>
        /// <param name="k">source key</param>
        /// <param name="v">object value</param>
        public KeyValuePairOfstringstring(string k, string v)
        {
            key = k ?? string.Empty;
            value = v ?? string.Empty;
        }

        #endregion
        #region Public Properties

        /// <summary>
        /// Gets or sets key value.
        /// </summary>
        public string key
        {
            get { return key_; }
            set { key_ = value; }
        }

        /// <summary>
        /// Gets or sets value.
        /// </summary>
        public string value
        {
            get { return value_; }
            set { value_ = value; }
        }

        #endregion
    }
}
