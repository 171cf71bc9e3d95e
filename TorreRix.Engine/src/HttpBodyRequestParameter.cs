/*
 * Holds a text request body and, for form-urlencoded content, parses it into key/value pairs that
 * are rebuilt on each read and excluded from XML and JSON serialization.
 */
using TorreRix.Engine.Core.ExtensionMethods;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TorreRix.Engine
{
	public class HttpBodyRequestParameter : HttpRequestParameter, ITextContent, IDocumentBase
	{
		public string Body { get; set; }

		[XmlIgnore]
		[JsonIgnore]
		public Dictionary<string, string> FormUrlEncodedContent
		{
			get
			{
				Dictionary<string, string> content = new Dictionary<string, string>();

				// The content type must equal the form-urlencoded constant exactly, so a blank
				// body or the default "text/html; charset=utf-8" type gives an empty dictionary.
				if (Body.IsNullOrWhiteSpace() || ContentType != ApplicationFormUrlEncodedHttpContentType)
				{
					return content;
				}

				// Example: "a=1&b" gives a = "1" and b = "" (empty). A second "a" replaces
				// the earlier value for that key.
				List<string> contentLists = Body.SplitStrings('&');

				foreach (string contentList in contentLists)
				{
					List<string> keyValue = contentList.SplitStrings('=');

					content[keyValue[0]] = keyValue.Count > 1 ? keyValue[1] : string.Empty;
				}

				return content;
			}
		}
	}
}
