#if TORRERIX_ENGINE
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using TorreRix.Engine;
using TorreRix.Engine.API;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.API;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.RequestAndOperation;
using TorreRix.Engine.RequestAndOperation.DispatchMobile;
using Xunit;

namespace TorreRix.Tests
{
    /// <summary>
    /// The actions brought into the build (ApplyOnTransports, ClearLocalCache), run from a loaded
    /// workflow against the test's own HTTP handler (EngineActionsTests.HttpPlatform).
    /// </summary>
    [Collection("WorkflowEngine")]
    public class EngineActions2Tests : IDisposable
    {
        public void Dispose() => WorkflowManager.Destroy();

        private const string Workflow =
            "<?xml version=\"1.0\"?>" +
            "<Workflow xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" Nom=\"Test\" FirstForm=\"Home\">" +
            "<Form xsi:type=\"TestForm\" Name=\"Home\" />" +
            "<Function Name=\"Apply\"><Actions><ProcessAction xsi:type=\"Set\" BusinessObject=\"AttributReference1\" Value=\"R-9\" />" +
            "<ProcessAction xsi:type=\"ApplyOnTransports\" Api=\"DispatchMobile\" TransportIds=\"5001\" BusinessObjectsToChange=\"AttributReference1\" /></Actions></Function>" +
            "<Function Name=\"Fetch\"><Actions><ProcessAction xsi:type=\"DownloadFile\" DispatchStoreFilename=\"docs/guide.pdf\" /></Actions></Function>" +
            "<Function Name=\"Clear\"><Actions><ProcessAction xsi:type=\"ClearLocalCache\" Api=\"DispatchMobile\" Type=\"Missions\" /></Actions></Function>" +
            "</Workflow>";

        /// <summary>
        /// The test's platform, which also records the files it is asked to download.
        /// </summary>
        public class FilePlatform : EngineActionsTests.HttpPlatform
        {
            public List<string> Downloads { get; } = new List<string>();

            public static FilePlatform CreateFiles() => (FilePlatform)(object)DispatchProxy.Create<IPlatformSpecific, FilePlatform>();

            protected override object Invoke(MethodInfo targetMethod, object[] args)
            {
                if (targetMethod.Name != nameof(IPlatformSpecific.DownloadFileLocally))
                    return base.Invoke(targetMethod, args);
                var request = (HttpFileDownloadRequestParameter)args[0];
                Downloads.Add(request.Url + " > " + request.Filename);
                return new WorkflowResponse { Succeeded = true };
            }
        }

        private static WorkflowContext NewContext(EngineActionsTests.HttpPlatform platform)
        {
            platform.Handler = platform.Handler ?? (request => Answer(HttpStatusCode.NotFound, string.Empty));
            var directory = Path.Combine(Path.GetTempPath(), "torrerix-actions2-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(directory);
            EngineRuntimeTests.WriteWorkflow(directory, Workflow);
            WorkflowManager.Initialize<EngineRuntimeTests.TestWorker>(platform.Proxy, EngineRuntimeTests.TestDataBase.Create(), new List<Type> { typeof(EngineRuntimeTests.TestForm) }, new List<Type>(), false);
            var engine = WorkflowManager.CreateWorkflowEngineEnvironment(directory);
            engine.Compile();
            var context = engine.CreateWorkflowContext();
            MobileDispatchHelpers.GetDriverContext(context).Cache.Ordres[5001] = new Mission { InternalMissionID = 5001 };
            return context;
        }

        private static WorkflowResponse<IHttpResponseWrapper<string>> Answer(HttpStatusCode status, string content)
        {
            return new WorkflowResponse<IHttpResponseWrapper<string>> { Succeeded = true, Data = new HttpResponseWrapper<string>(content, status, status.ToString(), new FlowDictionary<string, List<string>>()) };
        }

        [Fact]
        public void ApplyOnTransports_CopiesTheFrameValue_AndSendsTheField()
        {
            var platform = EngineActionsTests.HttpPlatform.Create();
            string body = null;
            platform.Handler = request => { body = request.Body; return Answer(HttpStatusCode.OK, "{\"Status\":200}"); };
            var context = NewContext(platform);

            var response = WorkflowEngine.Exec("Apply", context);

            Assert.True(response.Succeeded, response.UserFriendlyErrorMessage);
            Assert.Equal("R-9", MobileDispatchHelpers.GetDriverContext(context).Cache.Ordres[5001].Reference1Value);
            Assert.EndsWith("/UpdateMissionFields", platform.Urls[platform.Urls.Count - 1]);
            Assert.Contains("\"Reference1\":\"R-9\"", body);
        }

        [Fact]
        public void ApplyOnTransports_ServerRefusal_FailsWithTheServerMessage()
        {
            var platform = EngineActionsTests.HttpPlatform.Create();
            platform.Handler = request => Answer(HttpStatusCode.InternalServerError, "transport locked");
            var context = NewContext(platform);

            var response = WorkflowEngine.Exec("Apply", context);

            Assert.False(response.Succeeded);
            Assert.Contains("transport locked", response.UserFriendlyErrorMessage);
        }

        [Fact]
        public void CreateMission_CompilesTheMissionBeingCreated()
        {
            var context = NewContext(EngineActionsTests.HttpPlatform.Create());
            var begin = FrameInitializer.CreateFrameFromBeginAction(context, ActionARealiserEnum.CreerMission, SensActionARealiserEnum.Courant, false, 0);
            context.PropagateFrame(begin.Data);
            var entities = new DispatchMobileEntities(context.Engine);
            entities.Missions.Add(new Mission { InternalMissionID = -5 });
            entities.Missions.Add(new Mission { InternalMissionID = 5001 });
            var operation = new Operation(context);
            operation.Entities.Add(entities);

            operation.ApplyActions(context);

            Assert.Single(operation.CompiledRequestList);
            Assert.Equal("CreateMission", operation.CompiledRequestList[0].Method);
            Assert.Contains("\"InternalMissionID\":-5", operation.CompiledRequestList[0].JsonRequest);
        }

        [Fact]
        public void DownloadFile_FetchesTheStoreFileUnderItsOwnName()
        {
            var platform = FilePlatform.CreateFiles();
            var context = NewContext(platform);

            var response = WorkflowEngine.Exec("Fetch", context);

            Assert.True(response.Succeeded, response.UserFriendlyErrorMessage);
            Assert.EndsWith("/docs/guide.pdf > guide.pdf", Assert.Single(platform.Downloads));
        }

        [Fact]
        public void ClearLocalCache_EmptiesTheDriversTransports()
        {
            var context = NewContext(EngineActionsTests.HttpPlatform.Create());

            var response = WorkflowEngine.Exec("Clear", context);

            Assert.True(response.Succeeded, response.UserFriendlyErrorMessage);
            Assert.Empty(MobileDispatchHelpers.GetDriverContext(context).Cache.Ordres);
        }
    }
}
#endif
