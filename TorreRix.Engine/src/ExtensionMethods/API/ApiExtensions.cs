/*
 * Tests the status codes of HTTP response wrappers: 204 No Content on a bare wrapper or inside a
 * workflow response, and 429 Too Many Requests.
 */
using System.Net;
using TorreRix.Engine.Core.API;
using TorreRix.Engine.Core.Interfaces;

namespace TorreRix.Engine.ExtensionMethods.API
{
	public static class ApiExtensions
	{
		public static bool Is204NoContentResponse(this IHttpResponseWrapper httpResponseWrapper)
		{
            return httpResponseWrapper.StatusCode == HttpStatusCode.NoContent;
		}

		public static bool Is204NoContentResponse(this IWorkflowResponse<IHttpResponseWrapper<string>> workflowResponse)
		{
			// A response whose Data is null reads as not-204; workflowResponse itself must not be
			// null.
			if (workflowResponse.Data != null)
			{
				return workflowResponse.Data.Is204NoContentResponse();
			}
			return false;
		}

		public static bool Is429TooManyRequestsResponse(this IHttpResponseWrapper httpResponseWrapper)
		{
			// A null wrapper reads as not-429 instead of throwing.
			if (httpResponseWrapper == null)
			{
				return false;
			}
			return httpResponseWrapper.StatusCode == (HttpStatusCode)429;
		}
	}
}
