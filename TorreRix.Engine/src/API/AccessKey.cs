namespace TorreRix.Engine.API
{
    /// <summary>
    /// Access key object.
    /// </summary>
    public class AccessKey
    {
        #region Public Properties

        /// <summary>
        /// License comes back upper-cased from AccessKeyBuilder.Deconstruct, not as it was passed
        /// to Construct.
        /// </summary>
        public string License { get; set; }

        public string Key { get; set; }

        #endregion
    }
}
