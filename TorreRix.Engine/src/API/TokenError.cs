namespace TorreRix.Engine.API
{
    public class TokenError
    {
        public static readonly string ErrorCodeInvalidGrant = "invalid_grant";
        public static readonly string ErrorCodeUnsupportedGrant = "unsupported_grant";

        /// <summary>
        /// Newtonsoft serializes these lower-case names as written by default, so renaming them
        /// changes the JSON keys.
        /// </summary>
        public string error { get; set; }
        public string error_description { get; set; }
    }
}
