/*
 * Extends the shared request parameters with a single file name.
 */
namespace TorreRix.Engine
{
	public class HttpFileDownloadRequestParameter : HttpRequestParameter, IFileItem, IDocumentBase
	{
		public string Filename { get; set; }
	}
}
