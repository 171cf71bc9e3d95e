using System;
using System.Text;
using TorreRix.Engine;
using TorreRix.Engine.Core;

/// <summary>
/// The engine's HTTP path: a WebServiceCall describes one call (URL, method, headers, body
/// type, timeout); the dispatcher turns it into the platform's request parameters and sends it
/// through its IRequestExecutor, which hands it to IPlatformSpecific (SendRequest,
/// GetOnlineContents, ...).
/// </summary>
internal sealed partial class RequestDispatcher
{
    /// <summary>
    /// Marks the dispatcher as shut down (the engines are destroyed).
    /// </summary>
    internal static void Shutdown(bool restart)
    {
        s_flag = !restart;
    }

    internal static string UrlEncode(string value)
    {
        return value == null ? null : Uri.EscapeDataString(value);
    }

    /// <summary>
    /// Sends a call with no body (its method, a GET by default) and reads the answer as text, or
    /// as bytes when the call asks for a byte array.
    /// </summary>
    internal IWorkflowResponseData SendRequest(WebServiceCall call, bool showWaitScreen, WorkflowContext workflowContext)
    {
        var parameters = call.ToRequestParameter<HttpRequestParameter>(showWaitScreen);
        if (call.TypeOfResult == typeof(byte[]))
            return new PlatformRequestExecutor(workflowContext).ExecuteBytes(parameters, Parameters);
        return new PlatformRequestExecutor(workflowContext).ExecuteText(parameters, Parameters);
    }

    /// <summary>
    /// Sends a call with a body and reads the answer as text.
    /// </summary>
    internal IWorkflowResponseData SendRequest(WebServiceCall call, bool showWaitScreen, string body, WorkflowContext workflowContext)
    {
        var parameters = call.ToRequestParameter<HttpBodyRequestParameter>(showWaitScreen);
        parameters.Body = body;
        return new PlatformRequestExecutor(workflowContext).Execute(parameters, Parameters);
    }

    /// <summary>
    /// Reads the answer of a call as bytes.
    /// </summary>
    internal IWorkflowResponseData DownloadData(WebServiceCall call, WorkflowContext workflowContext)
    {
        return new PlatformRequestExecutor(workflowContext).ExecuteBytes(call.ToRequestParameter<HttpRequestParameter>(false), Parameters);
    }

    /// <summary>
    /// Saves the answer of a call in a local file.
    /// </summary>
    internal IWorkflowResponse DownloadFile(WebServiceCall call, string fileName, WorkflowContext workflowContext)
    {
        var parameters = call.ToRequestParameter<HttpFileDownloadRequestParameter>(false);
        parameters.Filename = fileName;
        return new PlatformRequestExecutor(workflowContext).Execute(parameters, Parameters);
    }

    /// <summary>
    /// Sends a local file (multipart) and reads the answer as text.
    /// </summary>
    internal IWorkflowResponseData UploadFile(WebServiceCall call, string filePath, bool showWaitScreen, WorkflowContext workflowContext)
    {
        var parameters = call.ToRequestParameter<HttpFileUploadRequestParameter>(showWaitScreen);
        parameters.LocalPath = filePath;
        parameters.Filename = System.IO.Path.GetFileName(filePath);
        return new PlatformRequestExecutor(workflowContext).Execute(parameters, Parameters);
    }

    public sealed partial class WebServiceCall
    {
        private string m_queryString;
        private string m_acceptContentType;
        private string m_multipartFormDataParameterName;

        internal string MethodName
        {
            get { return m_method; }
            set { m_method = value; }
        }

        internal string ContentType
        {
            get { return m_contentType; }
            set { m_contentType = value; }
        }

        /// <summary>
        /// The whole address: base URL, then path, then query string.
        /// </summary>
        internal string Url
        {
            get { return (m_baseUrl ?? string.Empty) + (m_endPoint ?? string.Empty) + (m_queryString ?? string.Empty); }
            set
            {
                m_baseUrl = value;
                m_endPoint = null;
                m_queryString = null;
            }
        }

        internal Type TypeOfResult
        {
            get { return m_responseType; }
            set { m_responseType = value; }
        }

        internal FlowDictionary<string, string> RequestHeaders
        {
            get { return m_headers; }
            set { m_headers = value ?? new FlowDictionary<string, string>(); }
        }

        internal string AcceptContentType
        {
            get { return m_acceptContentType; }
            set { m_acceptContentType = value; }
        }

        internal string MultipartFormDataParameterName
        {
            get { return m_multipartFormDataParameterName; }
            set { m_multipartFormDataParameterName = value; }
        }

        internal void SetUrl(string baseUrl) => m_baseUrl = baseUrl;

        internal void SetPath(string path) => m_endPoint = path;

        internal void SetQueryString(string queryString) => m_queryString = queryString;

        internal void SetMethod(string method) => m_method = method;

        internal void SetTimeout(int seconds) => TimeoutSeconds = seconds;

        internal void SetEncoding(Encoding encoding) => m_encoding = encoding;

        internal void SetHeaders(FlowDictionary<string, string> headers) => m_headers = headers;

        /// <summary>
        /// The platform's parameters of this call; an Accept type is sent as a header.
        /// </summary>
        internal T ToRequestParameter<T>(bool showWaitScreen) where T : HttpRequestParameter, new()
        {
            var headers = new FlowDictionary<string, string>();
            if (m_headers != null)
            {
                foreach (var header in m_headers)
                    headers[header.Key] = header.Value;
            }

            if (!string.IsNullOrWhiteSpace(m_acceptContentType))
                headers["Accept"] = m_acceptContentType;

            var parameters = new T
            {
                Url = Url,
                HttpMethod = string.IsNullOrWhiteSpace(m_method) ? HttpRequestParameter.GetHttpVerb : m_method,
                TimeoutInSeconds = TimeoutSeconds,
                WaitScreenWithCancelButton = showWaitScreen,
                Headers = headers,
                MultipartFormDataParameterName = m_multipartFormDataParameterName,
                TextEncoding = m_encoding ?? Encoding.UTF8
            };
            if (!string.IsNullOrWhiteSpace(m_contentType))
                parameters.ContentType = m_contentType;
            return parameters;
        }
    }

    public sealed partial class ServiceParameter
    {
        public ServiceParameter()
        {
        }

        /// <summary>
        /// The API the call goes to.
        /// </summary>
        public RequestApiDestinationEnum Mode { get; set; }
    }

    /// <summary>
    /// Sends requests through the platform (IPlatformSpecific's network calls).
    /// </summary>
    private sealed class PlatformRequestExecutor : IRequestExecutor
    {
        private readonly WorkflowContext context;

        internal PlatformRequestExecutor(WorkflowContext context)
        {
            this.context = context;
        }

        public IWorkflowResponseData Execute(HttpBodyRequestParameter bodyRequest, IWebServiceParameter config)
        {
            return WorkflowEngine.PlatformSpecific.SendRequest(bodyRequest, context);
        }

        public IWorkflowResponseData Execute(HttpFileUploadRequestParameter uploadParameters, IWebServiceParameter config)
        {
            return WorkflowEngine.PlatformSpecific.UploadFileMultipart(uploadParameters, context);
        }

        public IWorkflowResponseData Execute(HttpRawUploadRequestParameter uploadParameters, IWebServiceParameter config)
        {
            return WorkflowEngine.PlatformSpecific.UploadBytesMultipart(uploadParameters, context);
        }

        public IWorkflowResponse<IHttpResponseWrapper> ExecuteBodyRequest(HttpBodyRequestParameter bodyRequest, IWebServiceParameter config)
        {
            return WorkflowEngine.PlatformSpecific.SendRequestNoReturn(bodyRequest, context);
        }

        public IWorkflowResponseData Execute(HttpRequestParameter getParameters, IWebServiceParameter config)
        {
            return WorkflowEngine.PlatformSpecific.GetOnlineContents(getParameters);
        }

        public IWorkflowResponse<IHttpResponseWrapper<string>> ExecuteText(HttpRequestParameter getParameters, IWebServiceParameter config)
        {
            return WorkflowEngine.PlatformSpecific.GetOnlineContents(getParameters);
        }

        public IWorkflowResponse Execute(HttpFileDownloadRequestParameter downloadParameters, IWebServiceParameter config)
        {
            return WorkflowEngine.PlatformSpecific.DownloadFileLocally(downloadParameters, context);
        }

        public IWorkflowResponse<IHttpResponseWrapper<byte[]>> ExecuteBytes(HttpRequestParameter getParameters, IWebServiceParameter config)
        {
            return WorkflowEngine.PlatformSpecific.GetOnlineBytes(getParameters);
        }
    }
}
