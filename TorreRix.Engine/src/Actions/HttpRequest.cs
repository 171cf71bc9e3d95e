using TorreRix.Engine.Contracts;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.API;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.ExtensionMethods;
using TorreRix.Engine.Interfaces.Actions;
using TorreRix.Engine.Tools;
using TorreRix.Engine.ViewModels;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net;
using TorreRix.Engine.Enums;
using TorreRix.Engine.API;
using System.Xml.Serialization;
using TorreRix.Engine.Core.ExtensionMethods;
using ApiRequest = TorreRix.Engine.Core.API.ApiRequest;

namespace TorreRix.Engine.Actions
{
    [XmlRoot("HttpRequest", Namespace = "", IsNullable = false)]
    [XmlInclude(typeof(BasicHttpPostResponseTypeEnum))]
    public sealed class HttpRequest : ProcessAction, IScreenAction, IDownloadDataAction, IEntitySearchAction
    {
        #region Constructor
        /// <summary>
        /// Basic HTTP Post Action data structure
        /// </summary>
        public HttpRequest()
        {
            // These defaults match the DefaultValue attributes. A value left at its default is
            // treated as default by the XML serializer, so the constructor must keep matching
            // them.
            ContentType = "application/json";
            TimeoutSeconds = 60;
            HttpMethod = "POST";

            Api = RequestApiDestinationEnum.Custom;
            // This defaults to true, so Azure Relay authorization is skipped when no shared access
            // key has been set.
            IgnoreAzureRelayAuthorizationIfKeyNotSet = true;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Defines a callback to invoke if error, for example by setting it to Exit to break the workflow, or by setting it to a Workflow that will run when an error occurs.
        /// </summary>
        [XmlAttribute]
        public string OnHttpError { get; set; }

        /// <summary>
        /// Flag the current dictionary data source to append the API response as an IEnumerable (instead of a single dictionary).
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool AppendResultsOnIterator { get; set; }

        /// <summary>
        /// Optionally define a callback to occur if a file was successfully downloaded.
        /// </summary>
        [XmlAttribute]
        public string OnDownloadSucceeded { get; set; }

        /// <summary>
        /// Defines a callback to invoke in the event the HTTP result returns <b>NO RESULT</b> (such as no data etc).
        /// </summary>
        [XmlAttribute]
        public string OnNoResult { get; set; }

        /// <summary>
        /// Defines the type of API response to return to the workflow engine
        /// </summary>
        [XmlAttribute]
        public BasicHttpPostResponseTypeEnum ResponseType { get; set; }

        /// <summary>
        /// Defines whether to display an automatic wait screen while the network request is running.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool AutoWaitScreen { get; set; }

        /// <summary>
        /// Web service endpoint to call; typically this is a fully qualified HTTP or HTTPS url
        /// </summary>
        [XmlAttribute]
        public string Url { get; set; }

        /// <summary>
        /// Number of seconds to wait for the server to begin returning results
        /// </summary>
        [XmlAttribute]
        [DefaultValue(60)]
        public int TimeoutSeconds { get; set; }

        /// <summary>
        /// MIME Content-Type to send to the web service on HTTP requests, typically 'application/json' or 'application/octet-stream' for uploading raw data.
        /// </summary>
        [XmlAttribute]
        [DefaultValue("application/json")]
        public string ContentType { get; set; }

        /// <summary>
        /// Defines the HTTP method to invoke the URL with, typically this is either <code>GET</code> or <code>POST</code>
        /// </summary>
        [DefaultValue("POST")]
        [XmlAttribute]
        public string HttpMethod { get; set; }

        /// <summary>
        /// Optionally provides a local file path to upload
        /// </summary>
        [XmlAttribute]
        public string LocalFilePath { get; set; }

        /// <summary>
        /// Optionally provides BODY of the HTTP post; for example Raw JSON data.
        /// </summary>
        [XmlAttribute]
        public string Body { get; set; }

        /// <summary>
        /// Optional parameter which defines custom HTTP headers to send with the request, each written as name=value.
        /// </summary>
        [XmlAttribute]
        public string Headers { get; set; }

        /// <summary>
        /// Optionally provides Text Data to send in the HTTP request.
        /// </summary>
        [XmlText]
        public string Data { get; set; }

        /// <summary>
        /// Optional file name for the downloaded file. This is required when <see cref="ResponseType"/> is set to <see cref="BasicHttpPostResponseTypeEnum.DownloadFile"/>
        /// </summary>
        [XmlAttribute]
        public string FileName { get; set; }

        /// <summary>
        /// Optional parameter only used when uploading FILE DATA by specifying <b>Content-Type: application/octet-stream</b> or <b>multipart/form-data</b>
        /// </summary>
        [XmlAttribute]
        public string MultipartFormDataParameterName { get; set; }

        /// <summary>
        /// Set to <code>true</code> to send a User-Agent header with the application name.
        /// </summary>
        [XmlAttribute]
        public bool NoContentLengthPatch { get; set; }

        /// <summary>
        /// Specifies the API destination, Azure Relay requires special handling.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(RequestApiDestinationEnum.Custom)]
        public RequestApiDestinationEnum Api { get; set; }

        #region HTTP Authentication [ Basic Authentication ]

        /// <summary>
        /// Basic flag which if set to a non-zero value will use Http-Basic Authentication,
        /// </summary>
        [DefaultValue(false)]
        [XmlAttribute]
        public bool UseBasicAuthorization { get; set; }

        /// <summary>
        /// When using Http Basic Auth (when <see cref="UseBasicAuthorization"/> is set to <code>true</code>) - defines a Client ID <em>(This is also called a 'Username' or 'Access Code')</em>
        /// </summary>
        [XmlAttribute]
        public string ApplicationClientId { get; set; }

        /// <summary>
        /// When using Http Basic Auth (when <see cref="UseBasicAuthorization"/> is set to <code>true</code>) - defines a Client Secret <em>(This is also called a 'Password' or 'Api Key')</em>
        /// </summary>
        [XmlAttribute]
        public string ApplicationClientSecret { get; set; }

        #endregion

        #region HTTP Authentication [ ERK Access ]

        /// <summary>
        /// This flag allows an ERK access key to be automatically used for Basic Authorization.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool UseErkAccessKey { get; set; }

        /// <summary>
        /// ERK access client id. <em>(<see cref="UseErkAccessKey"/> must be set to <code>true</code> for this property to take effect.</em>
        /// </summary>
        [XmlAttribute]
        public string ErkAccessClientId { get; set; }

        #endregion

        #region HTTP Authentication [ Bearer Authentication ]

        /// <summary>
        /// Flag which enables Http-Bearer (OAuth Token) authentication using <see cref="BearerSessionToken"/>.
        /// </summary>
        [DefaultValue(false)]
        [XmlAttribute]
        public bool UseBearerAuthorization { get; set; }

        /// <summary>
        /// Provides a Http-Bearer (OAuth Token) for Web Service authentication.
        /// </summary>
        [XmlAttribute]
        public string BearerSessionToken { get; set; }

        #endregion

        #region HTTP Authentication [ Azure Relay ]

        /// <summary>
        /// Indicates whether to automatically apply standard Azure Relay authentication headers; <see cref="AzureRelaySharedAccessKey"/> and <see cref="AzureRelayWebServicePath"/>.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool UseAzureRelayAuthorization { get; set; }

        /// <summary>
        /// Flag which is set to true when accessing Azure Relay services that do not yet posses an <see cref="AzureRelaySharedAccessKey"/>
        /// </summary>
        [XmlAttribute]
        [DefaultValue(true)]
        public bool IgnoreAzureRelayAuthorizationIfKeyNotSet { get; set; }

        /// <summary>
        /// Azure Relay Shared Access Key, defines the key to use for Azure Relay end-user authentication calls
        /// </summary>
        [XmlAttribute]
        public string AzureRelaySharedAccessKey { get; set; }

        /// <summary>
        /// Azure Relay Web Services path; this should be the endpoint in your Azure Relay service that you would like to invoke.
        /// </summary>
        [XmlAttribute]
        public string AzureRelayWebServicePath { get; set; }

        #endregion
        #endregion

        #region Private Properties
        /// <summary>
        /// Resolves a list of Http headers, each written as name=value.
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        private FlowDictionary<string, string> _ResolveHttpCookies(WorkflowContext context)
        {
            // Headers are tag-replaced first and then split into entries. Each entry is expected
            // in name=value form.
            var hs = WorkflowEngine.ReplaceTagsInternal(context, Headers, DataSource).SplitStrings();
            var dict = new FlowDictionary<string, string>();

            // A User-Agent carrying the application name is added only when NoContentLengthPatch
            // is true. It is added before any custom headers are read, and it is kept even when
            // Headers is empty.
            if (NoContentLengthPatch)
            {
                dict.Set("User-Agent", WorkflowEngine.ApplicationName);
            }

            if (hs.IsCollectionNullOrEmpty())
            {
                return dict;
            }

            // Only entries that split into exactly two parts are kept. An entry with no '=' is
            // dropped, and so is one that yields more than two parts.
            foreach (var v in hs.Select(header => header.SplitStrings('=', false, true)).Where(v => v.SafeListCountEquals(2)))
            {
                dict.Set(v[0], v[1]);
            }

            return dict;
        }

        private void _ConfigureRequest(RequestDispatcher.WebServiceCall p, WorkflowContext context)
        {
            // The authentication settings are copied into a new destination object on every call.
            // ApiDestinations then decides which headers to add, including the Azure Relay
            // handling selected by Api.
            var m = new ApiDestinations.ApiDestinationBase();
            m.Api = Api;
            m.UseBasicAuthorization = UseBasicAuthorization;
            m.ApplicationClientId = ApplicationClientId;
            m.ApplicationClientSecret = ApplicationClientSecret;
            m.UseErkAccessKey = UseErkAccessKey;
            m.ErkAccessClientId = ErkAccessClientId;
            m.UseBearerAuthorization = UseBearerAuthorization;
            m.BearerSessionToken = BearerSessionToken;
            m.UseAzureRelayAuthorization = UseAzureRelayAuthorization;
            m.AzureRelaySharedAccessKey = AzureRelaySharedAccessKey;
            m.AzureRelayWebServicePath = AzureRelayWebServicePath;
            m.IgnoreAzureRelayAuthorizationIfKeyNotSet = IgnoreAzureRelayAuthorizationIfKeyNotSet;
            ApiDestinations.ConfigureRequest(m, p, context);
        }

        private RequestDispatcher.WebServiceCall _CreateRequest(WorkflowContext context)
        {
            var p = new RequestDispatcher.WebServiceCall();
            p.MethodName = WorkflowEngine.ReplaceTagsInternal(context, HttpMethod, DataSource);
            p.ContentType = WorkflowEngine.ReplaceTagsInternal(context, ContentType, DataSource);
            p.Url = WorkflowEngine.ReplaceTagsInternal(context, Url, DataSource);
            // TimeoutSeconds is used as configured. Unlike the string settings, it is not
            // tag-replaced.
            p.TimeoutSeconds = TimeoutSeconds;

            // Only BinaryData asks the dispatcher for a byte array. Every other response type,
            // DownloadFile included, asks for a string result, and _ResultToViewModel depends on
            // that.
            p.TypeOfResult = ResponseType == BasicHttpPostResponseTypeEnum.BinaryData ? typeof(byte[]) : typeof(string);

            p.RequestHeaders = _ResolveHttpCookies(context);

            // The Accept type is the same fixed value for every ResponseType.
            p.AcceptContentType = HttpRequestV2.DefaultContentTypeMimeType;
            p.MultipartFormDataParameterName = WorkflowEngine.ReplaceTagsInternal(context, MultipartFormDataParameterName, DataSource);

            // configure the web service authentication headers ..
            _ConfigureRequest(p, context);

            return p;
        }

        private IWorkflowResponseData _SendRequest(RequestDispatcher.WebServiceCall p, WorkflowContext context)
        {
            var filePath = WorkflowEngine.ReplaceTagsInternal(context, LocalFilePath, DataSource);
            // A new dispatcher is built for each run. Its mode follows Api, and its debug flag
            // follows the engine's diagnostic options.
            var api = new RequestDispatcher(new RequestDispatcher.ServiceParameter
            {
                Mode = Api,
                Debug = context.Engine.Options.Diagnostic.Debug
            });
            bool screen = AutoWaitScreen;

            // A non-blank local file path takes precedence over everything else. When it is set,
            // the request is always an upload, and the HTTP method, Data, Body and ResponseType
            // are not consulted on this path.
            if (filePath.IsNullOrWhiteSpace())
            {
                // With the default verb, the request carries no body. Body is not used here at
                // all, and only Data is sent.
                if (p.MethodName == ApiRequest.DefaultHttpVerb)
                {
                    var contextData = WorkflowEngine.ReplaceTagsInternal(context, Data, this.DataSource);
                    if (!contextData.IsNullOrWhiteSpace())
                    {
                        // The encoded Data is appended straight onto the Url with no separator.
                        // The Url must therefore already end where the value belongs, for example
                        // with a query parameter name followed by '='.
                        p.Url = p.Url + RequestDispatcher.UrlEncode(contextData);
                    }

                    // The tag-replaced FileName is both the download target and the value passed
                    // on as Data. _ResultToViewModel prefers DataObject, so the next step receives
                    // the file name, not the file contents.
                    if (ResponseType == BasicHttpPostResponseTypeEnum.DownloadFile)
                    {
                        var fileName = WorkflowEngine.ReplaceTagsInternal(context, FileName, this.DataSource);
                        var httpResponse = api.DownloadFile(p, fileName, context);
                        return new WorkflowResponse<string>(httpResponse) { Data = fileName };
                    }
                    else
                    {
                        // binary data simply downloads a result in raw bytes
                        return ResponseType == BasicHttpPostResponseTypeEnum.BinaryData
                          ? api.DownloadData(p, context)
                          : api.SendRequest(p, screen, context);
                    }
                }

                // When both Data and Body are non-blank, Data wins because it comes first in the
                // FirstNonBlank list.
                var postData = WorkflowEngine.ReplaceTagsInternal(context, ParsingTools.FirstNonBlank(new[] { Data, Body }), this.DataSource);
                return api.SendRequest(p, screen, postData, context);
            }
            else
            {
                return api.UploadFile(p, filePath, screen, context);
            }
        }
        /// <summary>
        /// Prepares the HTTP POST result and invokes the next ProcessAction given some Http response data.
        /// </summary>
        /// <param name="d"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        private IWorkflowResponse _PrepareResult(IWorkflowResponseData d, WorkflowContext context)
        {
            var dataObject = _ResultToViewModel(d, context);

            // Only null or an empty string counts as "no result". An empty JSON object, an empty
            // collection or a zero-length byte array still count as data.
            bool isDataObjectNullOrEmpty = dataObject == null ||
                                           (dataObject is string && string.IsNullOrEmpty((string)dataObject));

            // check for some data ..
            if (!OnNoResult.IsNullOrWhiteSpace() && isDataObjectNullOrEmpty)
            {
                // OnNoResult runs against the action's DataSource, not the response model. If it
                // does not claim the response, processing falls through, and the empty result is
                // still published and OnDownloadSucceeded still runs.
                var hr = WorkflowEngine.Exec(OnNoResult, context, this.DataSource);
                if (hr.ReturnThisResponseToCaller)
                {
                    return hr;
                }
            }

            var m = new HttpResponseViewModel(dataObject, HttpStatusCode.OK);
            ViewModelBase.SetViewModelFlags(context, m, this.DataSource);

            if (context.GetScreenHistory() != null)
            {
                // The screen history models are replaced, not appended to, so only this response
                // is visible afterwards.
                context.GetScreenHistory().ViewModels = new List<object>
      {
        m
      };
            }

            // This callback runs after every successful request whose result was not claimed by
            // OnNoResult, whatever the ResponseType. It receives the response view model as its
            // data.
            if (!OnDownloadSucceeded.IsNullOrWhiteSpace())
            {
                var hr = WorkflowEngine.Exec(OnDownloadSucceeded, context, m);
                if (hr.ReturnThisResponseToCaller)
                {
                    return hr;
                }
            }
            return new WorkflowResponse { Succeeded = true };
        }

        private IWorkflowResponse _PrepareErrorResult(IWorkflowResponseData d, WorkflowContext context, HttpStatusCode statusCode)
        {
            var m = new HttpResponseViewModel(_ResultToViewModel(d, context), statusCode);
            ViewModelBase.SetViewModelFlags(context, m, this.DataSource);
            if (context.GetScreenHistory() != null)
            {
                context.GetScreenHistory().ViewModels = new List<object> {m};
            }

            if (!OnHttpError.IsNullOrWhiteSpace())
            {
                var hr = WorkflowEngine.Exec(OnHttpError, context, m);
                if (hr.ReturnThisResponseToCaller)
                {
                    return hr;
                }
            }
            // When OnHttpError is blank or does not claim the response, the step reports success.
            // The workflow then continues with the error model in the screen history.
            return new WorkflowResponse { Succeeded = true };
        }

        private object _ResultToViewModel(IWorkflowResponseData d, WorkflowContext context)
        {
            // DataObject is preferred over ApiResponse. When both are null, the result is null,
            // and _PrepareResult treats that as no result.
            var r = (object)d.DataObject ?? d.ApiResponse; // respond to the API result
            if (r == null)
            {
                return null;
            }

            string dataText = null; // <-- Data Text is used for Json, Xml and Text properties below

            // Json, Xml, Text all require string data ..

            if (ResponseType.Any(
              BasicHttpPostResponseTypeEnum.Json,
              BasicHttpPostResponseTypeEnum.Xml,
              BasicHttpPostResponseTypeEnum.Text))
            {
                // Json, Xml and Text all need text. It is taken either from a plain string or from
                // the Content of a string response wrapper. Any other shape produces null instead
                // of an exception.
                dataText = r as string;
                if (dataText == null)
                {
                    if (r is HttpResponseWrapper<string>)
                    {
                        dataText = ((HttpResponseWrapper<string>)r).Content;
                    }

                    if (dataText == null)
                    {
                        return null;
                    }
                }
            }

            switch (ResponseType)
            {
                case BasicHttpPostResponseTypeEnum.Xml:
                    return new DispatchSession(dataText).DeserializeToRuntimeTypes();
                case BasicHttpPostResponseTypeEnum.Json:
                    return JsonTools.Deserialize(dataText, context);
                case BasicHttpPostResponseTypeEnum.Text:
                    return dataText;
                case BasicHttpPostResponseTypeEnum.DownloadFile:
                    // For DownloadFile, the object is passed through unchanged. On the download
                    // path, that object is the file name set in _SendRequest.
                    return r;
                case BasicHttpPostResponseTypeEnum.BinaryData:
                    // A byte-array wrapper is unwrapped to its content. Any other object, such as
                    // a plain byte array, is returned as it is.
                    var wt = r as IHttpResponseWrapper<byte[]>;
                    if (wt != null)
                    {
                        return wt.Content;
                    }
                    return r;


                default:
                    // Only the five enum members are handled. A value outside them, for example
                    // one read from serialized XML as a raw number, fails here rather than
                    // returning data.
                    throw new NotSupportedException(ResponseType.ToString());
            }
        }
        #endregion

        #region Overridden / Protected / Virtual Methods
        /// <summary>
        /// Sends the HTTP request and handles the response.
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            var p = _CreateRequest(context);
            IWorkflowResponseData d = _SendRequest(p, context);
            // Failures that carry an HTTP status code go through the error view model and
            // OnHttpError. Failures without one, such as a timeout or a connection fault, are
            // returned as they are, and OnHttpError is not run.
            if (!d.Succeeded)
            {
                var hr = d.Error.GetHttpStatusCode();
                if (hr != null)
                {
                    return _PrepareErrorResult(d, context, hr.Value);
                }
                return d;
            }
            return _PrepareResult(d, context);
        }

        internal override IWorkflowResponse Validate(WorkflowContext context)
        {
            // A download needs a target name. FileName is checked here before tag replacement, so
            // a value made up only of tags passes validation.
            if (ResponseType == BasicHttpPostResponseTypeEnum.DownloadFile)
            {
                if (FileName.IsNullOrWhiteSpace())
                {
                    return new WorkflowResponse
                    {
                        Succeeded = false,
                        UserFriendlyErrorMessage = "<File Name> was not specified. This parameter is <b>required</b> when <b>Response Type</b> is set to <code>Download File</code>"
                    };
                }
            }

            // This rejects configurations in which both Body and Data are non-blank. Setting just
            // one of them, or neither, passes this check.
            if (!Body.IsNullOrWhiteSpace() &&
              !Data.IsNullOrWhiteSpace())
            {
                return new WorkflowResponse
                {
                    Succeeded = false,
                    UserFriendlyErrorMessage = "The <b>Body</b> and <b>Data</b> properties cannot both be null. One of them are required to make a Web Service request."
                };
            }

            // The Url is checked before tag replacement, so it only needs to be non-blank as
            // written.
            if (Url.IsNullOrWhiteSpace())
            {
                return new WorkflowResponse
                {
                    Succeeded = false,
                    UserFriendlyErrorMessage = "<Url> is empty; This Process Action requires a <b>Url</b> to invoke a Web Service (<u>Url</u> is a core property, along with <b>Http Verb</b>, such as <b>GET</b>, <b>POST</b>, <b>DELETE</b>, <b>PUT</b>"
                };
            }

            return base.Validate(context);
        }
        #endregion

        #region Enum Definitions
        /// <summary>
        /// Defines the basic HTTP Response Type which can be returned to the workflow
        /// </summary>
        public enum BasicHttpPostResponseTypeEnum
        {
            /// <summary>
            /// Returned API data will be Deserialized to Json objects.
            /// </summary>
            Json,

            /// <summary>
            /// Returned API data will be Deserialized to Xml objects.
            /// </summary>
            Xml,

            /// <summary>
            /// Returned API data will be handled as raw text
            /// </summary>
            Text,

            /// <summary>
            /// Returned API data will be handled as raw binary data, when this response type is selected the next action in the workflow will be supplied  binary data
            /// </summary>
            BinaryData,

            /// <summary>
            /// Returned API data will be downloaded as a local file, File Name will be supplied to the next action
            /// </summary>
            DownloadFile
        }
        #endregion
    }
}
