/*
 * Adds a local path and file name to the request parameters, defaulting the content type to
 * octet-stream.
 */
namespace TorreRix.Engine
{
	public class HttpFileUploadRequestParameter : HttpRequestParameter, ILocalAttachment, IDocumentBase
	{
		public string LocalPath { get; set; }

		public string Filename { get; set; }

		public HttpFileUploadRequestParameter()
		{
			ContentType = ApplicationOctetStreamHttpContentType;
		}
	}
}
