namespace TorreRix.Engine.API
{
    public class TokenRequest
    {
        /// <summary>
        /// Lower-case names map directly to JSON keys under default Newtonsoft settings.
        /// </summary>
        public string grant_type { get; set; }
        public string username { get; set; }
        public string password { get; set; }
    }
}
