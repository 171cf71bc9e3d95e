/*
 * Adds a raw byte array to the request parameters, defaulting the content type to octet-stream.
 */
namespace TorreRix.Engine
{
	public class HttpRawUploadRequestParameter : HttpRequestParameter, IBinaryAttachment, IDocumentBase
	{
		public byte[] Bytes { get; set; }

		public HttpRawUploadRequestParameter()
		{
			ContentType = ApplicationOctetStreamHttpContentType;
		}
	}
}
