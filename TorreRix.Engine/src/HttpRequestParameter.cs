/*
 * Base settings shared by the body, file and raw upload parameter types: URL, method, content
 * type, timeout, headers, proxy and SSL flags. It also defines the verb and content-type constants
 * that callers compare against. The constructor sets GET, a 60-second timeout, UTF-8 text encoding
 * and the HTML text content type. Subclass constructors run after it and may overwrite
 * ContentType, as the upload types do with octet-stream.
 */
using TorreRix.Engine.Core;
using Newtonsoft.Json;
using System.Text;
using System.Xml.Serialization;

namespace TorreRix.Engine
{
	public class HttpRequestParameter : IDocumentBase
	{
		public const string PostHttpVerb = "POST";
		public const string GetHttpVerb = "GET";
		public const string PutHttpVerb = "PUT";
		public const string HeadHttpVerb = "HEAD";
		public const string DeleteHttpVerb = "DELETE";
		public const string ConnectHttpVerb = "CONNECT";
		public const string OptionsHttpVerb = "OPTIONS";
		public const string TraceHttpVerb = "TRACE";
		public const string PatchHttpVerb = "PATCH";

		public const string JsonHttpContentType = "application/json";
		public const string MultipartFormDataHttpContentType = "multipart/form-data";
		public const string ApplicationFormUrlEncodedHttpContentType = "application/x-www-form-urlencoded";
		public const string ApplicationOctetStreamHttpContentType = "application/octet-stream";
		public const string TextUtf8HttpContentType = "text/html; charset=utf-8";

		public string ContentType { get; set; }

		public string Url { get; set; }

		public string HttpMethod { get; set; }

		public int TimeoutInSeconds { get; set; }

		public bool WaitScreenWithCancelButton { get; set; }

		public bool UseProxy { get; set; }

		public bool DisableSslCheckForDebuggingPurpose { get; set; }

		public FlowDictionary<string, string> Headers { get; set; }

		public string MultipartFormDataParameterName { get; set; }

		/// <summary>
		/// Kept out of XML and JSON, so a deserialized instance holds whatever encoding the
		/// constructor set, and only internal code can change it.
		/// </summary>
		[JsonIgnore]
		[XmlIgnore]
		internal Encoding TextEncoding { get; set; }

		public HttpRequestParameter()
		{
			HttpMethod = GetHttpVerb;
			TimeoutInSeconds = 60;
			TextEncoding = Encoding.UTF8;
			ContentType = TextUtf8HttpContentType;
		}
	}
}
