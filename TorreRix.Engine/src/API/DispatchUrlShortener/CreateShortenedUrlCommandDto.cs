/*
 * Two plain data holders: one carries only the URL to shorten, and the other describes a stored
 * short link with its original URL, dates and view count.
 */
namespace TorreRix.Engine.API.DispatchUrlShortener
{
    public class CreateShortenedUrlCommandDto
    {
        public string Url { get; set; }
    }

    public class ShortenedUrlDto
    {
        public string Id { get; set; }
        public string ShortUrl { get; set; } 
        public string OriginalUrl { get; set; } 
        public string LicenseCode { get; set; } 
        /// <summary>
        /// Both dates default to DateTime.MinValue when they are not assigned.
        /// </summary>
        public System.DateTime InsertionDate { get; set; }
        public System.DateTime ExpirationDate { get; set; } 
        public int ViewsCount { get; set; }
    }
}
