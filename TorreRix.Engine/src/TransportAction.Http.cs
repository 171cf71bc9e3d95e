using System.Text;

using TorreRix.Engine;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.API;
using TorreRix.Engine.Core.Interfaces;

internal sealed partial class RequestDispatcher {

	private delegate IWorkflowResponseData ResultFactory();

	/// <summary>
	/// Parameters of the web service to consume
	/// </summary>
	internal readonly ServiceParameter Parameters;

	private static bool s_flag;

	/// <summary>
	/// The parameters are kept as given; the dispatcher holds the same ServiceParameter instance
	/// the caller passed.
	/// </summary>
	internal RequestDispatcher(ServiceParameter parameters) {
		Parameters = parameters;
	}

	#region SUB CLASS

	/// <summary>
	/// Description of a web service call
	/// </summary>
	public sealed partial class WebServiceCall {
		private string m_baseUrl;
		private string m_endPoint;
		private string m_method;
		private string m_body;
		private string m_contentType;
		private int m_retryCount;
		private System.Type m_responseType;
		private ResponseHandler m_handler;
		private FlowDictionary<string, string> m_headers;
		private Encoding m_encoding;
		private string m_primaryKey;
		private string m_secondaryKey;
		internal int TimeoutSeconds;

		public WebServiceCall() {
			// The default HTTP method comes from a lookup in StreamStateHolder rather than a
			// literal, so changing it means changing what that lookup returns.
			SetMethod(StreamStateHolder.GetString(-2037945296));
			// Timeout is in seconds, so a default of 60 gives a one-minute limit per call unless
			// SetTimeout is called again.
			SetTimeout(60);
			// UTF-8 is the default body encoding; callers needing another charset must call
			// SetEncoding after construction.
			SetEncoding(Encoding.UTF8);
			// Headers start as an empty dictionary rather than null, so adding headers never needs
			// a null check.
			SetHeaders(new FlowDictionary<string, string>());
		}

		/// <summary>
		/// A handler gets the step being run, the prior step's response and the raw text response,
		/// and turns them into the workflow's own response data.
		/// </summary>
		public delegate IWorkflowResponseData ResponseHandler(
			string p_executingStep,
			object p_previousResponse,
			IWorkflowResponse<
				IHttpResponseWrapper<string>
			>                                             p_response,
			IWebServiceParameter                          p_parameter,
			WorkflowContext p_parentCtx
		);
	}

	#region CONFIGURATION

	/// <summary>
	/// WebService URL Configuration
	/// </summary>
	public sealed partial class ServiceParameter : IWebServiceParameter {
		/// <summary>
		/// The identifier of the API to consume
		/// </summary>
		public RequestApiDestinationEnum ApiIdentifier {
			get { return m_apiIdentifier; }
		}
		/// <summary>
		/// Identifier, base URL and endpoint are readonly, so a ServiceParameter always targets one
		/// destination for its whole life.
		/// </summary>
		private readonly RequestApiDestinationEnum m_apiIdentifier;


		/// <summary>
		/// Base URL of the API to consume
		/// </summary>
		public string BaseUrl {
			get { return m_baseUrl; }
		}
		private readonly string m_baseUrl;

		/// <summary>
		/// EndPoint for the request
		/// </summary>
		public string EndPoint {
			get { return m_endPoint; }
		}
		private readonly string m_endPoint;

		private IRequestExecutor m_executor;

		/// <summary>
		/// Debug mode of the webservice(=> print details)
		/// </summary>
		public bool Debug {
			get { return m_debug; }
			// Debug is the only public setting that can change after construction.
			set { m_debug = value; }
		}
		private bool m_debug;

		/// <summary>
		/// Azure relay primary shared access key
		/// </summary>
		public string AzureRelayPrimarySharedAccessKey {
			get { return m_azureRelayPrimarySharedAccessKey; }
		}
		/// <summary>
		/// The relay keys have no public setter; they change only through SwapAzureSharedAccessKey.
		/// </summary>
		private string m_azureRelayPrimarySharedAccessKey;

		/// <summary>
		/// Azure relay secondary shared access key
		/// </summary>
		public string AzureRelaySecondarySharedAccessKey {
			get { return m_azureRelaySecondarySharedAccessKey; }
		}
		private string m_azureRelaySecondarySharedAccessKey;

		/// <summary>
		/// Azure relay base URL
		/// </summary>
		public string AzureRelayBaseUrl { 
			get { return m_azureRelayBaseUrl; }
		}
		private string m_azureRelayBaseUrl;

		private string m_azureRelayKeyName;

		/// <summary>
		/// Swap the primary and the secondary Azure relay shared access keys
		/// </summary>
		public void SwapAzureSharedAccessKey()
		{
			// The old primary is held in a local first; without it the second assignment would
			// copy the new primary back and both keys would end up equal.
			var key = AzureRelayPrimarySharedAccessKey;
			m_azureRelayPrimarySharedAccessKey = AzureRelaySecondarySharedAccessKey;
			// Swapping twice restores the original order, and if both keys are null the swap
			// changes nothing.
			m_azureRelaySecondarySharedAccessKey = key;
		}
	}

	#endregion

	/// <summary>
	/// Wrapper of WebRequest Logic
	/// </summary>
	public interface IRequestExecutor {
		/// <returns>
		/// Return the web response
		/// </returns>
		IWorkflowResponseData Execute(
			HttpBodyRequestParameter bodyRequest,
			IWebServiceParameter config
		);

		/// <returns>
		/// Return the web response
		/// </returns>
		IWorkflowResponseData Execute(
			HttpFileUploadRequestParameter uploadParameters,
			IWebServiceParameter config
		);

		/// <returns>
		/// Return the web response
		/// </returns>
		IWorkflowResponseData Execute(
			HttpRawUploadRequestParameter uploadParameters,
			IWebServiceParameter config
		);

		/// <returns>
		/// Return the web response
		/// </returns>
		IWorkflowResponse<IHttpResponseWrapper> ExecuteBodyRequest(
			HttpBodyRequestParameter bodyRequest,
			IWebServiceParameter config
		);

		/// <returns>
		/// Return the web response
		/// </returns>
		IWorkflowResponseData Execute(
			HttpRequestParameter getParameters,
			IWebServiceParameter config
		);

		/// <returns>
		/// Return the web response
		/// </returns>
		IWorkflowResponse<IHttpResponseWrapper<string>> ExecuteText(
			HttpRequestParameter getParameters,
			IWebServiceParameter config
		);

		/// <returns>
		/// Return the web response
		/// </returns>
		IWorkflowResponse Execute(
			HttpFileDownloadRequestParameter downloadParameters,
			IWebServiceParameter config
		);

		/// <returns>
		/// Return the web response
		/// </returns>
		IWorkflowResponse<IHttpResponseWrapper<byte[]>> ExecuteBytes(
			HttpRequestParameter getParameters,
			IWebServiceParameter config
		);
	}

	#endregion

}
