#if TORRERIX_ENGINE
using TorreRix.Engine.Core.API;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using TorreRix.Engine;
using TorreRix.Engine.API;
using TorreRix.Engine.API.DispatchMobile.Request;
using TorreRix.Engine.API.DispatchMobile.Response;
using TorreRix.Engine.Actions;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using Xunit;

namespace TorreRix.Tests
{
    /// <summary>
    /// The actions' request path: routes derived from the DTO names, a DispatchMobile call through
    /// the platform (a test HTTP handler of the test's own) and its error paths (network failure,
    /// server refusal, bad credentials), and a driver download action run from a loaded workflow.
    /// </summary>
    [Collection("WorkflowEngine")]
    public class EngineActionsTests : IDisposable
    {
        // The sessions the test created go with it: a running engine left behind would keep the app
        // start (AppStartTests, same collection) from launching its own.
        public void Dispose() => WorkflowManager.Destroy();

        private const string Workflow =
            "<?xml version=\"1.0\"?>" +
            "<Workflow xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" Nom=\"Test\" FirstForm=\"Home\">" +
            "<Form xsi:type=\"TestForm\" Name=\"Home\" />" +
            "<Function Name=\"Templates\"><Actions><ProcessAction xsi:type=\"DownloadSmsTemplates\" /></Actions></Function>" +
            "</Workflow>";

        /// <summary>
        /// The test's platform: EngineRuntimeTests' one, with SendRequest answered by the handler.
        /// </summary>
        public class HttpPlatform : DispatchProxy
        {
            public Func<HttpBodyRequestParameter, WorkflowResponse<IHttpResponseWrapper<string>>> Handler { get; set; }

            public List<string> Urls { get; } = new List<string>();

            public IPlatformSpecific Proxy => (IPlatformSpecific)(object)this;

            public static HttpPlatform Create() => (HttpPlatform)(object)Create<IPlatformSpecific, HttpPlatform>();

            protected override object Invoke(MethodInfo targetMethod, object[] args)
            {
                if (targetMethod.Name == nameof(IPlatformSpecific.SendRequest))
                {
                    var request = (HttpBodyRequestParameter)args[0];
                    Urls.Add(request.Url);
                    return Handler(request);
                }

                if (targetMethod.Name == nameof(IPlatformSpecific.FileExists))
                    return new WorkflowResponse<bool> { Succeeded = true, Data = File.Exists((string)args[0]) };
                if (targetMethod.Name == nameof(IPlatformSpecific.GetFileContents))
                    return File.ReadAllBytes((string)args[0]);
                if (targetMethod.Name == nameof(IPlatformSpecific.GetPlatformName))
                    return "Android"; // as EngineRuntimeTests.TestPlatform
                return EngineRuntimeTests.TestPlatform.DefaultOf(targetMethod.ReturnType);
            }
        }

        private static WorkflowResponse<IHttpResponseWrapper<string>> Answer(HttpStatusCode status, string content)
        {
            return new WorkflowResponse<IHttpResponseWrapper<string>>
            {
                Succeeded = true,
                Data = new HttpResponseWrapper<string>(content, status, status.ToString(), new FlowDictionary<string, List<string>>())
            };
        }

        private static WorkflowContext NewContext(HttpPlatform platform)
        {
            var directory = Path.Combine(Path.GetTempPath(), "torrerix-actions-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(directory);
            EngineRuntimeTests.WriteWorkflow(directory, Workflow);
            WorkflowManager.Initialize<EngineRuntimeTests.TestWorker>(platform.Proxy, EngineRuntimeTests.TestDataBase.Create(), new List<Type> { typeof(EngineRuntimeTests.TestForm) }, new List<Type>(), false);
            var engine = WorkflowManager.CreateWorkflowEngineEnvironment(directory);
            engine.Compile();
            return engine.CreateWorkflowContext();
        }

        [Theory]
        [InlineData(typeof(GetTransportsRequest), "GetTransports")]
        [InlineData(typeof(RequestSetAbsence), "SetAbsence")]
        [InlineData(typeof(TokenRequest), "Token")]
        [InlineData(typeof(GetSmsTemplatesResponse), "GetSmsTemplates")]
        public void Routes_AreTheDtoNames(Type dto, string route)
        {
            Assert.Equal(route, DispatchApiRoutes.RouteOf(dto));
        }

        [Fact]
        public void Download_PostsToTheRoute_AndReadsTheAnswer()
        {
            var platform = HttpPlatform.Create();
            platform.Handler = request => Answer(HttpStatusCode.OK, "{\"SmsTemplates\":[{\"Id\":1,\"Code\":\"LIV\"}]}");
            var context = NewContext(platform);

            var response = MobileDispatchHelpers.SendRequest<GetSmsTemplatesResponse>(new RequestType(), false, context);

            Assert.True(response.Succeeded, response.UserFriendlyErrorMessage);
            Assert.Single(response.Data.SmsTemplates);
            Assert.EndsWith("/GetSmsTemplates", platform.Urls[platform.Urls.Count - 1]);
        }

        [Fact]
        public void NetworkFailure_IsANetworkError()
        {
            var platform = HttpPlatform.Create();
            platform.Handler = request => new WorkflowResponse<IHttpResponseWrapper<string>> { Succeeded = false, IsNetworkError = true };
            var context = NewContext(platform);

            var response = MobileDispatchHelpers.SendRequest<GetSmsTemplatesResponse>(new RequestType(), false, context);

            Assert.False(response.Succeeded);
            Assert.True(response.IsNetworkError);
        }

        [Fact]
        public void ServerRefusal_CarriesTheServerMessage()
        {
            var platform = HttpPlatform.Create();
            platform.Handler = request => Answer(HttpStatusCode.InternalServerError, "refused");
            var context = NewContext(platform);

            var response = MobileDispatchHelpers.SendRequest<GetSmsTemplatesResponse>(new RequestType(), false, context);

            Assert.False(response.Succeeded);
            Assert.True(response.IsServerError);
            Assert.Equal("refused", response.UserFriendlyErrorMessage);
        }

        [Fact]
        public void Unauthorized_IsABadCredential()
        {
            var platform = HttpPlatform.Create();
            platform.Handler = request => Answer(HttpStatusCode.Unauthorized, "bad password");
            var context = NewContext(platform);

            var response = MobileDispatchHelpers.SendRequest<GetSmsTemplatesResponse>(new RequestType(), false, context);

            Assert.False(response.Succeeded);
            Assert.True(response.IsBadCredentialError);
        }

        [Fact]
        public void DownloadAction_FromTheWorkflow_FillsTheDriverCache()
        {
            var platform = HttpPlatform.Create();
            platform.Handler = request => Answer(HttpStatusCode.OK, "{\"SmsTemplates\":[{\"Id\":3,\"Code\":\"PEC\"}]}");
            var context = NewContext(platform);

            var response = WorkflowEngine.Exec("Templates", context);

            Assert.True(response.Succeeded, response.UserFriendlyErrorMessage);
            Assert.True(MobileDispatchHelpers.GetDriverContext(context).Cache.SmsTemplates.ContainsKey(3));
        }

        [Fact]
        public void DownloadAction_EmptyResult_KeepsAnEmptyCache()
        {
            var platform = HttpPlatform.Create();
            platform.Handler = request => Answer(HttpStatusCode.OK, "{\"SmsTemplates\":[]}");
            var context = NewContext(platform);

            var response = WorkflowEngine.Exec("Templates", context);

            Assert.True(response.Succeeded, response.UserFriendlyErrorMessage);
            Assert.Empty(MobileDispatchHelpers.GetDriverContext(context).Cache.SmsTemplates);
        }
    }
}
#endif
