using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using System.Threading;

using TorreRix.Engine;
using TorreRix.Engine.API;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.API;
using TorreRix.Engine.Core.ExtensionMethods;

namespace TorreRix.CommonModern
{
    /// <summary>
    /// HTTP of the platform. A request that gets an answer succeeds, whatever its status (the status
    /// is in the wrapper for the caller to judge); a request that gets none fails with its error,
    /// marked as a network error, or as canceled by the user when the caller's token was canceled.
    /// HttpClient is used, one pooled client per proxy/SSL setting unless
    /// WorkflowConfiguration.DisableHttpClientPool; WorkflowConfiguration.UseHttpWebRequest selects
    /// HttpWebRequest instead.
    /// </summary>
    public abstract partial class CommonModernPlatformSpecific
    {
        sealed class HttpAnswer
        {
            public HttpStatusCode StatusCode;
            public string ReasonPhrase;
            public FlowDictionary<string, List<string>> Headers = new FlowDictionary<string, List<string>>();
            public byte[] Content;

            public string Text => Content == null ? null : Encoding.UTF8.GetString(Content);

            public void AddHeader(string name, IEnumerable<string> values)
            {
                if (!Headers.TryGetValue(name, out var list))
                    Headers[name] = list = new List<string>();
                list.AddRange(values);
            }
        }

        static readonly ConcurrentDictionary<string, HttpClient> httpClientPool = new ConcurrentDictionary<string, HttpClient>();

        public virtual bool HasInternetConnection() => NetworkInterface.GetIsNetworkAvailable();

        /// <summary>
        /// The system's proxy, used by requests whose UseProxy is set.
        /// </summary>
        public virtual IWebProxy GetWebProxy() => HttpClient.DefaultProxy;

        public bool IsNetworkException(Exception e)
        {
            for (var inner = e; inner != null; inner = inner.InnerException)
            {
                if (inner is HttpRequestException || inner is WebException || inner is SocketException || inner is TimeoutException)
                    return true;
            }
            return false;
        }

        public virtual WorkflowResponse<IHttpResponseWrapper<string>> SendRequest(HttpBodyRequestParameter request, WorkflowContext workflowContext) => DoJsonRequest(request, null);

        public virtual WorkflowResponse<IHttpResponseWrapper<byte[]>> SendRequestReturnBytes(HttpBodyRequestParameter request, WorkflowContext workflowContext) => DoJsonRequestReturnBytes(request, null);

        public virtual WorkflowResponse<IHttpResponseWrapper> SendRequestNoReturn(HttpBodyRequestParameter request, WorkflowContext workflowContext)
        {
            return new WorkflowResponse<IHttpResponseWrapper>(SendRequest(request, workflowContext));
        }

        public virtual WorkflowResponse<IHttpResponseWrapper<string>> UploadBytesMultipart(HttpRawUploadRequestParameter request, WorkflowContext workflowContext) => DoUploadBytes(request, request.Bytes, null);

        public virtual WorkflowResponse<IHttpResponseWrapper<string>> UploadFileMultipart(HttpFileUploadRequestParameter request, WorkflowContext workflowContext)
        {
            try
            {
                return DoUploadBytes(request, GetFileContents(request.LocalPath, workflowContext), null);
            }
            catch (Exception ex)
            {
                return new WorkflowResponse<IHttpResponseWrapper<string>>(ex);
            }
        }

        public WorkflowResponse<IHttpResponseWrapper<string>> GetOnlineContents(HttpRequestParameter request)
        {
            return DoRequest(request, request.HttpMethod, null, null, null, a => (IHttpResponseWrapper<string>)new HttpResponseWrapper<string>(a.Text, a.StatusCode, a.ReasonPhrase, a.Headers));
        }

        public WorkflowResponse<IHttpResponseWrapper<byte[]>> GetOnlineBytes(HttpRequestParameter request)
        {
            return DoRequest(request, request.HttpMethod, null, null, null, a => (IHttpResponseWrapper<byte[]>)new HttpResponseWrapper<byte[]>(a.Content, a.StatusCode, a.ReasonPhrase, a.Headers));
        }

        /// <summary>
        /// Downloads the URL into Filename (a name goes to the engine's workflow directory); an
        /// answer other than a success writes nothing and fails with the server's reason.
        /// </summary>
        public WorkflowResponse DownloadFileLocally(HttpFileDownloadRequestParameter request, WorkflowContext workflowContext)
        {
            var response = GetOnlineBytes(request);
            if (!response.Succeeded)
                return response;
            if ((int)response.Data.StatusCode < 200 || (int)response.Data.StatusCode > 299)
                return new WorkflowResponse { Succeeded = false, IsServerError = true, UserFriendlyErrorMessage = response.Data.ReasonPhrase };
            return WriteLocalFile(response.Data.Content, request.Filename, workflowContext);
        }

        /// <summary>
        /// Sends Body (JSON, form or text as ContentType says) and reads the answer as text.
        /// cancellation, when given, lets the user stop the wait.
        /// </summary>
        protected WorkflowResponse<IHttpResponseWrapper<string>> DoJsonRequest(HttpBodyRequestParameter request, CancellationTokenSource cancellation)
        {
            var response = DoRequest(request, request.HttpMethod, BodyBytes(request), request.ContentType, cancellation, a => (IHttpResponseWrapper<string>)new HttpResponseWrapper<string>(a.Text, a.StatusCode, a.ReasonPhrase, a.Headers));
            response.ApiRequest = request.Body;
            response.ApiResponse = response.Data?.Content;
            return response;
        }

        protected WorkflowResponse<IHttpResponseWrapper<byte[]>> DoJsonRequestReturnBytes(HttpBodyRequestParameter request, CancellationTokenSource cancellation)
        {
            var response = DoRequest(request, request.HttpMethod, BodyBytes(request), request.ContentType, cancellation, a => (IHttpResponseWrapper<byte[]>)new HttpResponseWrapper<byte[]>(a.Content, a.StatusCode, a.ReasonPhrase, a.Headers));
            response.ApiRequest = request.Body;
            return response;
        }

        /// <summary>
        /// Posts the bytes as one multipart/form-data part named MultipartFormDataParameterName, with
        /// the upload's file name and ContentType.
        /// </summary>
        protected WorkflowResponse<IHttpResponseWrapper<string>> DoUploadBytes(HttpRequestParameter request, byte[] bytes, CancellationTokenSource cancellation)
        {
            byte[] body;
            string contentType;
            var fileUpload = request as HttpFileUploadRequestParameter;
            var fileName = fileUpload?.Filename ?? Path.GetFileName(fileUpload?.LocalPath);
            using (var multipart = new MultipartFormDataContent())
            {
                var part = new ByteArrayContent(bytes ?? new byte[0]);
                part.Headers.ContentType = MediaTypeHeaderValue.Parse(request.ContentType.IsNullOrWhiteSpace() || request.ContentType == HttpRequestParameter.MultipartFormDataHttpContentType ? HttpRequestParameter.ApplicationOctetStreamHttpContentType : request.ContentType);
                var name = request.MultipartFormDataParameterName.IsNullOrWhiteSpace() ? "file" : request.MultipartFormDataParameterName;
                if (fileName.IsNullOrWhiteSpace())
                    multipart.Add(part, name);
                else
                    multipart.Add(part, name, fileName);
                body = multipart.ReadAsByteArrayAsync().GetAwaiter().GetResult();
                contentType = multipart.Headers.ContentType.ToString();
            }
            var method = request.HttpMethod.IsNullOrWhiteSpace() || request.HttpMethod == HttpRequestParameter.GetHttpVerb ? HttpRequestParameter.PostHttpVerb : request.HttpMethod;
            return DoRequest(request, method, body, contentType, cancellation, a => (IHttpResponseWrapper<string>)new HttpResponseWrapper<string>(a.Text, a.StatusCode, a.ReasonPhrase, a.Headers));
        }

        static byte[] BodyBytes(HttpBodyRequestParameter request)
        {
            if (request.Body == null && (request.HttpMethod == HttpRequestParameter.GetHttpVerb || request.HttpMethod == HttpRequestParameter.HeadHttpVerb))
                return null;
            return Encoding.UTF8.GetBytes(request.Body ?? string.Empty);
        }

        WorkflowResponse<T> DoRequest<T>(HttpRequestParameter request, string method, byte[] body, string contentType, CancellationTokenSource cancellation, Func<HttpAnswer, T> wrap)
        {
            try
            {
                if (request.Url.IsNullOrWhiteSpace())
                    throw new ArgumentException("The request has no URL");
                var answer = WorkflowConfiguration.UseHttpWebRequest
                    ? SendWithHttpWebRequest(request, method ?? HttpRequestParameter.GetHttpVerb, body, contentType, cancellation?.Token ?? CancellationToken.None)
                    : SendWithHttpClient(request, method ?? HttpRequestParameter.GetHttpVerb, body, contentType, cancellation?.Token ?? CancellationToken.None);
                return new WorkflowResponse<T> { Succeeded = true, Data = wrap(answer) };
            }
            catch (Exception ex)
            {
                if (cancellation != null && cancellation.IsCancellationRequested)
                    return new WorkflowResponse<T>(ex) { CanceledByUser = true };
                return new WorkflowResponse<T>(ex) { IsNetworkError = IsNetworkException(ex) };
            }
        }

        /// <summary>
        /// The request's own headers, and the ambient correlation id when one is set.
        /// </summary>
        static IEnumerable<KeyValuePair<string, string>> RequestHeaders(HttpRequestParameter request)
        {
            var headers = request.Headers == null ? new List<KeyValuePair<string, string>>() : request.Headers.ToList();
            var correlationId = StaticAmbientContextAccessor.Instance.ErkCorrelationId;
            if (!correlationId.IsNullOrWhiteSpace() && !headers.Any(h => string.Equals(h.Key, KnownHeaders.ErkCorrelationId, StringComparison.OrdinalIgnoreCase)))
                headers.Add(new KeyValuePair<string, string>(KnownHeaders.ErkCorrelationId, correlationId));
            return headers;
        }

        HttpClient CreateHttpClient(HttpRequestParameter request)
        {
            var handler = new HttpClientHandler
            {
                UseProxy = request.UseProxy,
                Proxy = request.UseProxy ? GetWebProxy() : null,
                AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate
            };
            if (request.DisableSslCheckForDebuggingPurpose)
                handler.ServerCertificateCustomValidationCallback = (message, certificate, chain, errors) => true;
            // The request's own timeout applies (a token canceled after TimeoutInSeconds).
            return new HttpClient(handler) { Timeout = Timeout.InfiniteTimeSpan };
        }

        HttpAnswer SendWithHttpClient(HttpRequestParameter request, string method, byte[] body, string contentType, CancellationToken userToken)
        {
            var pooled = !WorkflowConfiguration.DisableHttpClientPool;
            var client = pooled
                ? httpClientPool.GetOrAdd((request.UseProxy ? "proxy" : "direct") + (request.DisableSslCheckForDebuggingPurpose ? "-nossl" : "-ssl"), _ => CreateHttpClient(request))
                : CreateHttpClient(request);
            try
            {
                using (var timeout = CancellationTokenSource.CreateLinkedTokenSource(userToken))
                using (var message = new HttpRequestMessage(new HttpMethod(method), request.Url))
                {
                    if (request.TimeoutInSeconds > 0)
                        timeout.CancelAfter(TimeSpan.FromSeconds(request.TimeoutInSeconds));
                    if (body != null)
                    {
                        message.Content = new ByteArrayContent(body);
                        if (!contentType.IsNullOrWhiteSpace())
                            message.Content.Headers.ContentType = MediaTypeHeaderValue.Parse(contentType);
                    }
                    foreach (var header in RequestHeaders(request))
                    {
                        if (!message.Headers.TryAddWithoutValidation(header.Key, header.Value))
                            message.Content?.Headers.TryAddWithoutValidation(header.Key, header.Value);
                    }
                    try
                    {
                        using (var response = client.Send(message, timeout.Token))
                        using (var content = new MemoryStream())
                        {
                            response.Content.ReadAsStream(timeout.Token).CopyTo(content);
                            var answer = new HttpAnswer { StatusCode = response.StatusCode, ReasonPhrase = response.ReasonPhrase, Content = content.ToArray() };
                            foreach (var header in response.Headers.Concat(response.Content.Headers))
                                answer.AddHeader(header.Key, header.Value);
                            return answer;
                        }
                    }
                    catch (OperationCanceledException ex) when (!userToken.IsCancellationRequested)
                    {
                        throw new TimeoutException("No answer from " + request.Url + " within " + request.TimeoutInSeconds + " s", ex);
                    }
                }
            }
            finally
            {
                if (!pooled)
                    client.Dispose();
            }
        }

        HttpAnswer SendWithHttpWebRequest(HttpRequestParameter request, string method, byte[] body, string contentType, CancellationToken userToken)
        {
            var webRequest = (HttpWebRequest)WebRequest.Create(request.Url);
            webRequest.Method = method;
            webRequest.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
            webRequest.Proxy = request.UseProxy ? GetWebProxy() : null;
            if (request.TimeoutInSeconds > 0)
                webRequest.Timeout = webRequest.ReadWriteTimeout = request.TimeoutInSeconds * 1000;
            if (request.DisableSslCheckForDebuggingPurpose)
                webRequest.ServerCertificateValidationCallback = (sender, certificate, chain, errors) => true;
            foreach (var header in RequestHeaders(request))
            {
                if (string.Equals(header.Key, "Content-Type", StringComparison.OrdinalIgnoreCase))
                    contentType = header.Value;
                else
                    webRequest.Headers[header.Key] = header.Value;
            }
            using (userToken.Register(webRequest.Abort))
            {
                if (body != null)
                {
                    webRequest.ContentType = contentType;
                    webRequest.ContentLength = body.Length;
                    using (var stream = webRequest.GetRequestStream())
                        stream.Write(body, 0, body.Length);
                }
                HttpWebResponse response;
                var responseTask = webRequest.GetResponseAsync();
                try
                {
                    if (!responseTask.Wait(request.TimeoutInSeconds > 0 ? request.TimeoutInSeconds * 1000 : Timeout.Infinite, userToken))
                    {
                        webRequest.Abort();
                        throw new TimeoutException("No answer from " + request.Url + " within " + request.TimeoutInSeconds + " s");
                    }
                    response = (HttpWebResponse)responseTask.Result;
                }
                catch (AggregateException ex) when (ex.InnerException is WebException webException && webException.Response is HttpWebResponse errorResponse)
                {
                    // An answer with an error status is still an answer.
                    response = errorResponse;
                }
                catch (AggregateException ex)
                {
                    throw ex.InnerException;
                }
                using (response)
                using (var content = new MemoryStream())
                {
                    response.GetResponseStream().CopyTo(content);
                    var answer = new HttpAnswer { StatusCode = response.StatusCode, ReasonPhrase = response.StatusDescription, Content = content.ToArray() };
                    foreach (var name in response.Headers.AllKeys)
                        answer.AddHeader(name, response.Headers.GetValues(name));
                    return answer;
                }
            }
        }
    }
}
