#if TORRERIX_ENGINE
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Text;
using TorreRix.Engine;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Forms;
using Xunit;

namespace TorreRix.Tests
{
    /// <summary>
    /// The engine's runtime: a workflow XML loaded through Workflow as WorkflowManager does,
    /// compiled, a function run by name (values set, a branch taken) and a form shown through the
    /// platform layer (a platform of the test's own).
    /// </summary>
    [Collection("WorkflowEngine")]
    public class EngineRuntimeTests : IDisposable
    {
        // The sessions the test created go with it: a running engine left behind would keep the app
        // start (AppStartTests, same collection) from launching its own.
        public void Dispose() => WorkflowManager.Destroy();

        // The workflow file's name is the hidden string's digits.
        private const string WorkflowFileName = "-2038069760";

        // Lists of abstract items (Form, Actions) take xsi:type, as the app's Assets/Workflow.xml.
        private const string SampleWorkflow =
            "<?xml version=\"1.0\"?>" +
            "<Workflow xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" Nom=\"Test\" FirstForm=\"Home\">" +
            "<Form xsi:type=\"TestForm\" Name=\"Home\" />" +
            "<Function Name=\"Main\">" +
            "<Actions>" +
            "<ProcessAction xsi:type=\"Set\" BusinessObject=\"VariableGlobale1\" Value=\"7\" />" +
            "<ProcessAction xsi:type=\"Switch\" Key=\"{VariableGlobale1}\"><Case Value=\"7\"><Actions><ProcessAction xsi:type=\"Set\" BusinessObject=\"VariableGlobale2\" Value=\"seven\" /></Actions></Case></ProcessAction>" +
            "<ProcessAction xsi:type=\"Execute\" Action=\"Home\" />" +
            "</Actions>" +
            "</Function>" +
            "</Workflow>";

        /// <summary>
        /// Writes the workflow file where WorkflowManager looks for it, packed as a provisioned
        /// device has it (base64 of gzip, see ElementCatalog.Inflate).
        /// </summary>
        internal static void WriteWorkflow(string directory, string xml)
        {
            using (var packed = new MemoryStream())
            {
                using (var gzip = new GZipStream(packed, CompressionMode.Compress))
                {
                    var bytes = Encoding.UTF8.GetBytes(xml);
                    gzip.Write(bytes, 0, bytes.Length);
                }
                File.WriteAllText(Path.Combine(directory, WorkflowFileName), Convert.ToBase64String(packed.ToArray()));
            }
        }

        private static WorkflowEngine LoadAndCompile(TestPlatform platform, string xml, bool packed = true)
        {
            var directory = Path.Combine(Path.GetTempPath(), "torrerix-engine-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(directory);
            if (packed)
                WriteWorkflow(directory, xml);
            else
                File.WriteAllText(Path.Combine(directory, WorkflowFileName), xml);

            var init = WorkflowManager.Initialize<TestWorker>(platform.Proxy, TestDataBase.Create(), new List<Type> { typeof(TestForm) }, new List<Type>(), false);
            Assert.True(init.Succeeded, init.UserFriendlyErrorMessage);

            var engine = WorkflowManager.CreateWorkflowEngineEnvironment(directory);
            engine.Compile();
            return engine;
        }

        [Fact]
        public void Exec_RunsTheFunction_SetsValues_TakesTheBranch_AndShowsTheForm()
        {
            var platform = TestPlatform.Create();
            var engine = LoadAndCompile(platform, SampleWorkflow);
            var context = engine.CreateWorkflowContext();

            var response = WorkflowEngine.Exec("Main", context);

            Assert.True(response.Succeeded, response.UserFriendlyErrorMessage);
            Assert.Equal("7", WorkflowEngine.ReplaceTags("{VariableGlobale1}", context));
            Assert.Equal("seven", WorkflowEngine.ReplaceTags("{VariableGlobale2}", context));
            Assert.Equal("Home", platform.ShownForms.Count > 0 ? platform.ShownForms[platform.ShownForms.Count - 1] : null);
        }


        [Fact]
        public void Exec_ASwitchAfterOneWithoutMatch_TakesItsOwnCase()
        {
            const string xml =
                "<?xml version=\"1.0\"?>" +
                "<Workflow xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" Nom=\"Test\" FirstForm=\"Home\">" +
                "<Form xsi:type=\"TestForm\" Name=\"Home\" />" +
                "<Function Name=\"Main\"><Actions>" +
                "<ProcessAction xsi:type=\"Switch\" Key=\"a\"><Case Value=\"b\"><Actions><ProcessAction xsi:type=\"Set\" BusinessObject=\"VariableGlobale2\" Value=\"x\" /></Actions></Case></ProcessAction>" +
                "<ProcessAction xsi:type=\"Switch\" Key=\"c\"><Case Value=\"c\"><Actions><ProcessAction xsi:type=\"Set\" BusinessObject=\"VariableGlobale1\" Value=\"second\" /></Actions></Case></ProcessAction>" +
                "</Actions></Function>" +
                "</Workflow>";
            var context = LoadAndCompile(TestPlatform.Create(), xml).CreateWorkflowContext();
            var response = WorkflowEngine.Exec("Main", context);
            Assert.True(response.Succeeded, response.UserFriendlyErrorMessage);
            Assert.Equal("second", WorkflowEngine.ReplaceTags("{VariableGlobale1}", context));
        }

        [Fact]
        public void Exec_PlainXmlWorkflow_KeepsItsHyphens()
        {
            var context = LoadAndCompile(TestPlatform.Create(), SampleWorkflow.Replace("Value=\"seven\"", "Value=\"sev-en\""), false).CreateWorkflowContext();

            var response = WorkflowEngine.Exec("Main", context);

            Assert.True(response.Succeeded, response.UserFriendlyErrorMessage);
            Assert.Equal("sev-en", WorkflowEngine.ReplaceTags("{VariableGlobale2}", context));
        }

        [Fact]
        public void ParallelForeach_UsedAsIteratorSource_KeepsEveryItem()
        {
            var context = LoadAndCompile(TestPlatform.Create(), SampleWorkflow).CreateWorkflowContext();
            var loop = new TorreRix.Engine.Actions.ParallelForeach { UseAsIteratorSource = true, Actions = new List<ProcessAction>(), ViewModelsCache = new List<object> { "a", "b", "c" } };
            context.SetScreenHistory(new TorreRix.Engine.Actions.Foreach.PagedViewModelsProxy());

            var response = TypeHolder.Run(loop, context);

            Assert.True(response.Succeeded, response.UserFriendlyErrorMessage);
            Assert.Equal(new object[] { "a", "b", "c" }, context.GetScreenHistory().ViewModels);
        }

        [Fact]
        public void DispatchMobileViewModels_NameAGroupedAddressOnce_AndAnUnknownSubstateIsNone()
        {
            var context = LoadAndCompile(TestPlatform.Create(), SampleWorkflow).CreateWorkflowContext();
            var point = new TorreRix.Engine.API.DispatchMobile.WayPoint { WayPointAddress = new TorreRix.Engine.API.DispatchMobile.Address { Name = "Depot" } };
            var summary = new TorreRix.Engine.ViewModels.DispatchMobile.WayPointSummaryViewModel(new List<TorreRix.Engine.API.DispatchMobile.WayPoint> { point, new TorreRix.Engine.API.DispatchMobile.WayPoint() }, point, context);
            Assert.Equal("Depot +2", summary.FullAddressLine1);

            var history = new TorreRix.Engine.ViewModels.DispatchMobile.OrderHistoryViewModel(new TorreRix.Engine.API.DispatchMobile.Mission(), new TorreRix.Engine.API.DispatchMobile.MissionHistoryLine { SubstateCode = "NOSUCH" }, context);
            Assert.Null(history.Substate);
        }

        [Fact]
        public void Exec_UnknownName_Fails()
        {
            var engine = LoadAndCompile(TestPlatform.Create(), SampleWorkflow);
            var response = WorkflowEngine.Exec("NoSuchFunction", engine.CreateWorkflowContext());
            Assert.False(response.Succeeded);
        }

        [Fact]
        public void Exec_IntegerListElement_ReadsBackAsJoinedText()
        {
            const string xml =
                "<?xml version=\"1.0\"?>" +
                "<Workflow xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" Nom=\"Test\" FirstForm=\"Home\">" +
                "<Form xsi:type=\"TestForm\" Name=\"Home\" />" +
                "<Function Name=\"Main\"><Actions>" +
                "<ProcessAction xsi:type=\"Set\" BusinessObject=\"WayPointId\" Value=\"12\u00a434\" />" +
                "<ProcessAction xsi:type=\"Set\" BusinessObject=\"VariableGlobale1\" Value=\"{WayPointId}\" />" +
                "</Actions></Function>" +
                "</Workflow>";
            var context = LoadAndCompile(TestPlatform.Create(), xml).CreateWorkflowContext();

            var response = WorkflowEngine.Exec("Main", context);

            Assert.True(response.Succeeded, response.UserFriendlyErrorMessage);
            Assert.Equal("12\u00a434", WorkflowEngine.ReplaceTags("{VariableGlobale1}", context));
        }

        [Fact]
        public void Loading_EmptyText_FailsWithItsKey()
        {
            var response = Workflow.LoadFromXmlText("  ", null, null);
            Assert.False(response.Succeeded);
            Assert.True(response.SendLogForced);
        }

        [Fact]
        public void Response_FlowFlags_ReturnToTheCaller()
        {
            Assert.False(new WorkflowResponse { Succeeded = true }.ReturnThisResponseToCaller);
            Assert.True(new WorkflowResponse { Succeeded = false }.ReturnThisResponseToCaller);
            Assert.True(new WorkflowResponse { Succeeded = true, BreakProcess = true }.ReturnThisResponseToCaller);
            Assert.True(new WorkflowResponse { Succeeded = true, SuspendProcess = true }.ReturnThisResponseToCaller);
            Assert.False(new WorkflowResponse(new InvalidOperationException("x")).Succeeded);
        }

        [Fact]
        public void Options_Defaults()
        {
            var options = new TorreRix.Engine.WorkflowDefinition.WorkflowOptions.CultureAndTimeZoneOptions();
            Assert.True(options.UseIso8601WeekOfYear);
            Assert.Equal(TorreRix.Engine.Enums.LocalDatetimeReferenceEnum.Default, options.LocaleDeReferencePourCalculDeDates);
            Assert.Equal("fr", EmbeddedLocalization.GetCurrentLanguage(null));
            Assert.Equal("-5", StreamStateHolder.GetString(-5));
            // The secure web service address is used as given, not turned into the plain one.
            const string secure = "https://fleet-app.example/MobileManager/DispatchMobileAPI.svc/rest_https/";
            Assert.Equal(secure, new TorreRix.Engine.WorkflowDefinition.WorkflowOptions.DispatchMobileWorkflowOptions { URLUnSecureDmobile = secure }.ComputeMobileWebServiceUrl("TRXDEMO"));
        }

        /// <summary>
        /// The form type the test's workflow names: drawing is the platform's, so it only records.
        /// </summary>
        public sealed class TestForm : FlowFormAbstract
        {
            public override object RootControl => null;

            protected override IWorkflowResponse Build(BuildParameters parameters) => new WorkflowResponse(true);
        }

        /// <summary>
        /// A worker that never starts a thread: queued operations stay queued.
        /// </summary>
        public sealed class TestWorker : WorkflowBackgroundWorker
        {
            protected override void StartWorker()
            {
            }

            protected override void StopWorker()
            {
            }
        }

        /// <summary>
        /// The test's platform: files come from the disk, a form shown is recorded, everything
        /// else answers a plain success (or the default of its type).
        /// </summary>
        public class TestPlatform : DispatchProxy
        {
            public List<string> ShownForms { get; } = new List<string>();

            public IPlatformSpecific Proxy => (IPlatformSpecific)(object)this;

            public static TestPlatform Create() => (TestPlatform)(object)Create<IPlatformSpecific, TestPlatform>();

            protected override object Invoke(MethodInfo targetMethod, object[] args)
            {
                switch (targetMethod.Name)
                {
                    case nameof(IPlatformSpecific.DisplayForm):
                        ShownForms.Add(((FormBaseAbstract.DisplayFormParameters)args[0]).Form.Name);
                        return new WorkflowResponse(true);
                    case nameof(IPlatformSpecific.FileExists):
                        return new WorkflowResponse<bool> { Succeeded = true, Data = File.Exists((string)args[0]) };
                    case nameof(IPlatformSpecific.GetFileContents):
                        return File.ReadAllBytes((string)args[0]);
                    case nameof(IPlatformSpecific.GetPlatformName):
                        // A platform DriverContext.PlatformNumber knows (the credential sent to the server carries it).
                        return "Android";
                }

                return DefaultOf(targetMethod.ReturnType);
            }

            internal static object DefaultOf(Type type)
            {
                if (type == typeof(void))
                    return null;
                if (type.IsAssignableFrom(typeof(WorkflowResponse)))
                    return new WorkflowResponse(true);
                if (type.IsGenericType && type.GetGenericArguments().Length == 1)
                {
                    var generic = typeof(WorkflowResponse<>).MakeGenericType(type.GetGenericArguments());
                    if (type.IsAssignableFrom(generic))
                    {
                        var response = (WorkflowResponse)Activator.CreateInstance(generic);
                        response.Succeeded = true;
                        return response;
                    }
                }

                return type.IsValueType ? Activator.CreateInstance(type) : null;
            }
        }

        /// <summary>
        /// The test's database: every call succeeds and keeps nothing.
        /// </summary>
        public class TestDataBase : DispatchProxy
        {
            public static IDataBaseSpecific Create() => Create<IDataBaseSpecific, TestDataBase>();

            protected override object Invoke(MethodInfo targetMethod, object[] args)
            {
                return TestPlatform.DefaultOf(targetMethod.ReturnType);
            }
        }
    }
}
#endif
