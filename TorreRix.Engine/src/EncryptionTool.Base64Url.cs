using System;
using System.Text;

namespace TorreRix.Engine
{
    public static partial class EncryptionTool
    {
        /// <summary>
        /// The text, encrypted with Encrypt and written in base64url (no '+', '/' or padding), so
        /// it can be carried in a URL or a session string.
        /// </summary>
        internal static string EncryptDefaultDataProtectionPurpose_Base64UrlEncoding(string data)
        {
            if (data == null)
                return null;
            return Convert.ToBase64String(Encrypt(Encoding.UTF8.GetBytes(data))).TrimEnd('=').Replace('+', '-').Replace('/', '_');
        }

        /// <summary>
        /// The text EncryptDefaultDataProtectionPurpose_Base64UrlEncoding made.
        /// </summary>
        internal static string DecryptDefaultDataProtectionPurpose_Base64UrlEncoding(string data)
        {
            if (data == null)
                return null;
            var base64 = data.Replace('-', '+').Replace('_', '/');
            base64 = base64.PadRight(base64.Length + (4 - base64.Length % 4) % 4, '=');
            return Encoding.UTF8.GetString(Decrypt(Convert.FromBase64String(base64)));
        }
    }
}
