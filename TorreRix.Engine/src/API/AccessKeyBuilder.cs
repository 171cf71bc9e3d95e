/*
 * Packs a license number and an application key into one Base64 string, and unpacks such a string
 * again. Construct upper-cases the license, joins it to the key with a colon, XORs every character
 * with a fixed byte and Base64-encodes the UTF-8 bytes. Deconstruct runs the same steps backwards,
 * and Create then splits the result at the colon.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;

namespace TorreRix.Engine.API
{
    /// <summary>
    /// Access key builder.
    /// </summary>
    public static class AccessKeyBuilder
    {
        #region Private Properties

        /// <summary>
        /// Every character is XORed with this value, and XORing twice restores it, so one Transform
        /// serves both directions.
        /// </summary>
        private const byte KeyChar = 42;

        private const string Separator = ":";

        private static readonly Encoding UsedEncoding = Encoding.UTF8;

        #endregion

        #region Public Methods

        /// <summary>
        /// Constructs the access key.
        /// </summary>
        /// <param name="license">The license number.</param>
        /// <param name="applicationKey">The application key.</param>
        /// <returns>Access key.</returns>
        public static string Construct(string license, string applicationKey)
        {
            if (string.IsNullOrEmpty(license))
            {
                throw new ArgumentException("License number cannot be null or empty.");
            }

            if (string.IsNullOrEmpty(applicationKey))
            {
                throw new ArgumentException("Application key cannot be null or empty.");
            }

            // Rejecting the colon here keeps Create's split at exactly two parts; because the
            // license is upper-cased below, Deconstruct gives back an upper-case license.
            if (license.Contains(Separator) || applicationKey.Contains(Separator))
            {
                throw new AccessKeyFormatException(
                    $"License or application key contains the reserved separator character '{Separator}'.");
            }

            return ToBase64(Transform($"{license.ToUpper(CultureInfo.InvariantCulture)}{Separator}{applicationKey}"));
        }

        /// <summary>
        /// Deconstructs access key.
        /// </summary>
        /// <param name="accessKey">The access key.</param>
        /// <returns>AccessKey object.</returns>
        public static AccessKey Deconstruct(string accessKey)
        {
            if (string.IsNullOrEmpty(accessKey))
            {
                throw new ArgumentException("Access key cannot be null or empty.");
            }

            AccessKey result;

            // Any failure in here, such as bad Base64 or a wrong part count from Create, comes out
            // as this one generic AccessKeyFormatException.
            try
            {
                result = Create(Transform(FromBase64(accessKey)));
            }
            catch
            {
                throw new AccessKeyFormatException("Given access key is invalid.");
            }

            return result;
        }

        #endregion

        #region Private Methods

        private static AccessKey Create(string decryptedString)
        {
            // Split keeps empty parts, so "AB:" gives two parts and an empty Key, while "AB" or
            // "A:B:C" fail the count check.
            var splitted = decryptedString.Split(Separator[0]);

            if (splitted.Length != 2)
            {
                throw new AccessKeyFormatException("Access key format is invalid.");
            }

            return new AccessKey
            {
                License = splitted[0],
                Key     = splitted[1]
            };
        }

        private static string Transform(string data)
        {
            return new string(
                data.Select(c => (char) (c ^ KeyChar)).ToArray());
        }

        private static string FromBase64(string source)
        {
            var decodedBytes = Convert.FromBase64String(source);

            // Decodes with the same UTF-8 encoding that ToBase64 used, so the XORed characters
            // survive the round trip.
            return UsedEncoding.GetString(decodedBytes, 0, decodedBytes.Length);
        }

        private static string ToBase64(string source)
        {
            return Convert.ToBase64String(UsedEncoding.GetBytes(source));
        }

        #endregion
    }
}
