#if TORRERIX_COMMONMODERN
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Moq;
using TorreRix.CommonModern;
using TorreRix.Engine;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Forms;
using TorreRix.Engine.RequestAndOperation;
using Xunit;

namespace TorreRix.Tests
{
    /// <summary>
    /// The common platform (TorreRix.CommonModern): its SQLite database as the engine uses it through
    /// WorkflowEngine.DataBase, and its HTTP calls against a server on 127.0.0.1.
    /// </summary>
    [Collection("WorkflowEngine")]
    public class CommonModernTests : IDisposable
    {
        public sealed class TestWorker : CommonModernWorkflowBackgroundWorker
        {
            // The tests run no background pass.
            protected override void StartWorker() { }
        }

        public sealed class TestForm : FlowFormAbstract
        {
            public override object RootControl => null;

            protected override IWorkflowResponse Build(BuildParameters parameters) => new WorkflowResponse(true);
        }

        readonly string root = Path.Combine(Path.GetTempPath(), "torrerix-002-" + Guid.NewGuid().ToString("N"));
        readonly CommonModernPlatformSpecific platform;

        /// <summary>
        /// The platform's own members run; of the app's device members only the platform name is
        /// given (the driver's credential reads it).
        /// </summary>
        public CommonModernTests()
        {
            var mock = new Mock<CommonModernPlatformSpecific> { CallBase = true };
            mock.Setup(p => p.GetPlatformName()).Returns("Android");
            platform = mock.Object;
            CommonModernContext.Instance.InitDirectories(root, true);
            CommonModernContext.Instance.InitDataBase();
        }

        public void Dispose()
        {
            WorkflowManager.Destroy();
        }

        /// <summary>
        /// Starts the engine over the platform as the app does, with a workflow of licence LIC1.
        /// </summary>
        WorkflowEngine StartEngine()
        {
            var initialization = WorkflowManager.Initialize<TestWorker>(platform, new CommonModernDatabase(), new List<Type> { typeof(TestForm) }, new List<Type>(), false);
            Assert.True(initialization.Succeeded, initialization.UserFriendlyErrorMessage);
            File.WriteAllText(Path.Combine(CommonModernContext.Instance.DefaultWorkFlowDirectoryPath, (-2038069760).ToString(CultureInfo.InvariantCulture)),
                "<Workflow Nom=\"CommonModernTests\"><Options CodeLicence=\"LIC1\" /></Workflow>");
            return WorkflowManager.CreateWorkflowEngineEnvironment(CommonModernContext.Instance.DefaultWorkFlowDirectoryPath);
        }

        [Fact]
        public void DriverContext_SavedByTheEngine_IsReloadedForTheSameDriverOnly()
        {
            var engine = StartEngine();
            var context = engine.CreateWorkflowContext();
            var driver = new DriverContext { DmobileAPIVersionName = "4.2" };

            Assert.True(WorkflowEngine.DataBase.SaveDriverContext(42, driver, context).Succeeded);
            CommonModernContext.Instance.InitDataBase();

            var reloaded = WorkflowEngine.DataBase.LoadDriverContext(new User { InternalDriverId = 42 }, context);
            Assert.True(reloaded.Succeeded);
            Assert.Equal("4.2", reloaded.Data.DmobileAPIVersionName);
            var other = WorkflowEngine.DataBase.LoadDriverContext(new User { InternalDriverId = 7 }, context);
            Assert.True(other.Succeeded);
            Assert.Null(other.Data);
        }

        [Fact]
        public void PendingRequests_AreReplacedByGuid_DeletedOneByOne_AndKeptPerLicenceAndWorkflow()
        {
            var engine = StartEngine();
            var context = engine.CreateWorkflowContext();
            var license = engine.Options.CodeLicence;
            var workflow = engine.Workflow.Nom;
            var first = new Operation { EngineGuid = engine.Guid };
            var second = new Operation { EngineGuid = engine.Guid };

            Assert.True(WorkflowEngine.DataBase.InsertUpdatePendingRequests(license, workflow, new List<Operation> { first, second }, context).Succeeded);
            first.Prepared = true;
            Assert.True(WorkflowEngine.DataBase.InsertUpdatePendingRequests(license, workflow, new List<Operation> { first }, context).Succeeded);

            var loaded = WorkflowEngine.DataBase.LoadPendingRequests(license, workflow, context);
            Assert.True(loaded.Succeeded);
            Assert.Equal(new[] { first.Guid, second.Guid }.OrderBy(g => g), loaded.Data.Select(o => o.Guid).OrderBy(g => g));
            Assert.True(loaded.Data.Single(o => o.Guid == first.Guid).Prepared);
            Assert.Empty(WorkflowEngine.DataBase.LoadPendingRequests("OTHER", workflow, context).Data);

            Assert.True(WorkflowEngine.DataBase.DeletePendingRequests(license, workflow, new List<Operation> { first }, context).Succeeded);
            Assert.Equal(second.Guid, WorkflowEngine.DataBase.LoadPendingRequests(license, workflow, context).Data.Single().Guid);
        }

        [Fact]
        public void WalletAccount_Saved_IsReloadedByTheWalletManagerAtStart_AndDeletedByLicence()
        {
            StartEngine();
            var account = new WalletAccount { LicenseCode = "LIC2", WorkflowLicenseCode = "WF2", Login = "jdoe", Password = "secret", WorkFlowFilesSubDirectoryName = "LIC2", IsDefault = true };
            Assert.True(WorkflowEngine.DataBase.SaveWalletAccount(account).Succeeded);
            account.Login = "jsmith";
            Assert.True(WorkflowEngine.DataBase.SaveWalletAccount(account).Succeeded);

            // A restart: the database is opened again and the engine reloads the accounts.
            CommonModernContext.Instance.InitDataBase();
            Assert.True(WorkflowManager.Initialize<TestWorker>(platform, new CommonModernDatabase(), new List<Type> { typeof(TestForm) }, new List<Type>(), false).Succeeded);
            var reloaded = Assert.Single(WorkflowWalletManager.Accounts);
            Assert.Equal(("LIC2", "WF2", "jsmith", "secret", "LIC2", true),
                (reloaded.LicenseCode, reloaded.WorkflowLicenseCode, reloaded.Login, reloaded.Password, reloaded.WorkFlowFilesSubDirectoryName, reloaded.IsDefault));

            Assert.True(WorkflowWalletManager.DeleteWallet("LIC2").Succeeded);
            Assert.Empty(WorkflowEngine.DataBase.GetWalletAccounts().Data);
        }

        static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// Serves one request: answers status with the request's method, content type, correlation
        /// header and body.
        /// </summary>
        static async Task<string> ServeOnce(HttpListener listener, HttpStatusCode status)
        {
            var context = await listener.GetContextAsync();
            string body;
            using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                body = await reader.ReadToEndAsync();
            var answer = Encoding.UTF8.GetBytes(context.Request.HttpMethod + " " + context.Request.ContentType + " " + context.Request.Headers["X-Test"] + " " + body);
            context.Response.StatusCode = (int)status;
            context.Response.AddHeader("X-Answer", "yes");
            await context.Response.OutputStream.WriteAsync(answer, 0, answer.Length);
            context.Response.Close();
            return body;
        }

        [Fact]
        public void SendRequest_PostsJson_AndReadsTheAnswer_AnErrorStatus_AndANetworkFailure()
        {
            var url = "http://127.0.0.1:" + FreePort().ToString(CultureInfo.InvariantCulture) + "/";
            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add(url);
                listener.Start();

                var served = ServeOnce(listener, HttpStatusCode.OK);
                var request = new HttpBodyRequestParameter
                {
                    Url = url + "GetTransports",
                    HttpMethod = HttpRequestParameter.PostHttpVerb,
                    ContentType = HttpRequestParameter.JsonHttpContentType,
                    Body = "{\"DriverId\":42}",
                    TimeoutInSeconds = 10,
                    Headers = new TorreRix.Engine.Core.FlowDictionary<string, string> { { "X-Test", "t1" } }
                };
                var response = platform.SendRequest(request, null);
                Assert.True(response.Succeeded, response.Error?.ToString());
                Assert.Equal(HttpStatusCode.OK, response.Data.StatusCode);
                Assert.Equal("POST application/json t1 {\"DriverId\":42}", response.Data.Content);
                Assert.Equal("yes", response.Data.Headers["X-Answer"].Single());
                Assert.Equal("{\"DriverId\":42}", served.Result);

                served = ServeOnce(listener, HttpStatusCode.InternalServerError);
                var refused = platform.SendRequest(request, null);
                Assert.True(refused.Succeeded);
                Assert.Equal(HttpStatusCode.InternalServerError, refused.Data.StatusCode);
                served.Wait();

                served = ServeOnce(listener, HttpStatusCode.OK);
                var upload = platform.UploadBytesMultipart(new HttpRawUploadRequestParameter { Url = url + "Upload", Bytes = Encoding.UTF8.GetBytes("PHOTO"), MultipartFormDataParameterName = "photo", TimeoutInSeconds = 10 }, null);
                Assert.True(upload.Succeeded, upload.Error?.ToString());
                Assert.StartsWith("POST multipart/form-data", upload.Data.Content);
                Assert.Matches("name=\"?photo\"?", served.Result);
                Assert.Contains("PHOTO", served.Result);
            }

            var failed = platform.SendRequest(new HttpBodyRequestParameter { Url = "http://127.0.0.1:" + FreePort().ToString(CultureInfo.InvariantCulture) + "/", HttpMethod = HttpRequestParameter.PostHttpVerb, Body = "{}", TimeoutInSeconds = 10 }, null);
            Assert.False(failed.Succeeded);
            Assert.True(failed.IsNetworkError);
            Assert.NotNull(failed.Error);
            Assert.True(platform.IsNetworkException(failed.Error));
        }

        [Fact]
        public void LocalFiles_AreWrittenInTheWorkflowDirectory_AndDeletedIntoTheDeletedFilesDirectory()
        {
            Assert.True(platform.WriteLocalFile(Encoding.UTF8.GetBytes("abc"), "notes.txt", null).Succeeded);
            Assert.Equal("abc", Encoding.UTF8.GetString(platform.GetFileContents("notes.txt", null)));
            Assert.True(platform.FileExists(Path.Combine("elsewhere", "notes.txt"), null).Data);

            Assert.True(platform.DeleteLocalFile("notes.txt", null).Succeeded);
            Assert.False(platform.FileExists("notes.txt", null).Data);
            Assert.True(File.Exists(Path.Combine(CommonModernContext.Instance.DeletedTempFilesDirectoryPath, "notes.txt")));
            Assert.Throws<FileNotFoundException>(() => platform.GetFileContents("notes.txt", null));
        }
    }
}
#endif
