#if TORRERIX_ENGINE
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using TorreRix.Engine;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Controls;
using TorreRix.Engine.Controls.DispatchMobile;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Forms;
using Xunit;

namespace TorreRix.Tests
{
    /// <summary>
    /// A form's controls bound to their data: a text box read into the context by ValidateForm (and an If/Else chain on
    /// the value), a transport list box filled from the driver's cache.
    /// </summary>
    [Collection("WorkflowEngine")]
    public class EngineFormsTests : IDisposable
    {
        public void Dispose() => WorkflowManager.Destroy();

        private const string Xml =
            "<?xml version=\"1.0\"?>" +
            "<Workflow xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" Nom=\"Test\" FirstForm=\"Home\">" +
            "<Form xsi:type=\"TestForm\" Name=\"Home\"><Contenu><FlowControl xsi:type=\"TestTextBox\" Id=\"Name\" BusinessObjectValue=\"VariableGlobale1\" /></Contenu></Form>" +
            "<Function Name=\"Check\"><Actions>" +
            "<ProcessAction xsi:type=\"ValidateForm\" />" +
            "<ProcessAction xsi:type=\"If\" A=\"{VariableGlobale1}\" B=\"Alice\"><Actions><ProcessAction xsi:type=\"Set\" BusinessObject=\"VariableGlobale2\" Value=\"known\" /></Actions></ProcessAction>" +
            "<ProcessAction xsi:type=\"Else\"><Actions><ProcessAction xsi:type=\"Set\" BusinessObject=\"VariableGlobale2\" Value=\"stranger\" /></Actions></ProcessAction>" +
            "</Actions></Function>" +
            "</Workflow>";

        private static WorkflowContext Start()
        {
            var directory = Path.Combine(Path.GetTempPath(), "torrerix-forms-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(directory);
            EngineRuntimeTests.WriteWorkflow(directory, Xml);
            var init = WorkflowManager.Initialize<EngineRuntimeTests.TestWorker>(((FormsPlatform)(object)DispatchProxy.Create<IPlatformSpecific, FormsPlatform>()).Proxy, EngineRuntimeTests.TestDataBase.Create(),
                new List<Type> { typeof(EngineRuntimeTests.TestForm) }, new List<Type> { typeof(TestTextBox) }, false);
            Assert.True(init.Succeeded, init.UserFriendlyErrorMessage);
            var engine = WorkflowManager.CreateWorkflowEngineEnvironment(directory);
            engine.Compile();
            return engine.CreateWorkflowContext();
        }

        [Fact]
        public void TextBox_IsReadIntoItsContextValue_AndTheIfElseChainTakesOneBranch()
        {
            var context = Start();
            Assert.True(WorkflowEngine.Exec("Home", context).Succeeded);
            var textBox = (TestTextBox)((FlowFormAbstract)context.Screen.Form).Contenu[0];
            textBox.ControlEnabled = true;

            textBox.Input = "Alice";
            var response = WorkflowEngine.Exec("Check", context);
            Assert.True(response.Succeeded, response.UserFriendlyErrorMessage);
            Assert.Equal("Alice", WorkflowEngine.ReplaceTags("{VariableGlobale1}", context));
            Assert.Equal("known", WorkflowEngine.ReplaceTags("{VariableGlobale2}", context));

            textBox.Input = "Bob";
            Assert.True(WorkflowEngine.Exec("Check", context).Succeeded);
            Assert.Equal("stranger", WorkflowEngine.ReplaceTags("{VariableGlobale2}", context));
        }

        [Fact]
        public void TextBox_Empty_IsRefusedAsMandatory_AndTheFunctionStops()
        {
            var context = Start();
            WorkflowEngine.Exec("Home", context);
            ((FlowFormAbstract)context.Screen.Form).Contenu[0].ControlEnabled = true;

            var response = WorkflowEngine.Exec("Check", context);

            Assert.False(response.Succeeded);
            Assert.Contains("'VariableGlobale1'", response.UserFriendlyErrorMessage);
            Assert.DoesNotContain(WorkflowEngine.ReplaceTags("{VariableGlobale2}", context), new[] { "known", "stranger" });
        }

        [Fact]
        public void TextBox_DeclaredNotMandatory_KeepsThatInTheSavedWorkflow()
        {
            var context = Start();
            var textBox = (TestTextBox)((FlowFormAbstract)context.Engine.Workflow.Form.First(f => f.Name == "Home")).Contenu[0];
            textBox.Mandatory = "false";

            var saved = Workflow.SerializeToText(context.Engine.Workflow, false);

            // A saved text box without Mandatory reads back as mandatory (see the test above).
            Assert.True(saved.Succeeded, saved.UserFriendlyErrorMessage);
            Assert.Contains("Mandatory=\"false\"", saved.Data);
        }

        [Fact]
        public void TransportListBox_IsFilledFromTheDriversCache()
        {
            var context = Start();

            var cache = new MobileCache();
            cache.Ordres = new FlowDictionary<int, Mission>();
            cache.Ordres[5001] = NewMission(5001, "Bakery", "Client");
            cache.Ordres[5002] = NewMission(5002, "Depot", "Shop");
            MobileDispatchHelpers.GetDriverContext(context).Cache = cache;

            var lines = TransportListBoxAbstract.StaticGetListToDisplay(context, new TestTransportListBox(), false, null);

            Assert.True(lines.Succeeded, lines.UserFriendlyErrorMessage);
            Assert.Equal(new[] { "5001", "5002" }, lines.Data.Select(line => line.MissionNumber).OrderBy(n => n));
            Assert.Contains(lines.Data, line => line.MissionHeading == "Depot");
        }

        private static Mission NewMission(int id, string from, string to) => new Mission
        {
            InternalMissionID = id,
            MissionNumber = id,
            PickedUpPoint = new Point { Name = from, AddressId = id * 10, Street = "rue Haute", City = "Paris" },
            DeliveryPoint = new Point { Name = to, AddressId = id * 10 + 1, Street = "rue Basse", City = "Lyon" },
        };

        /// <summary>The test's platform, where an attached control is shown.</summary>
        public class FormsPlatform : EngineRuntimeTests.TestPlatform
        {
            protected override object Invoke(MethodInfo targetMethod, object[] args) =>
                targetMethod.Name == nameof(IPlatformSpecific.IsControlVisible) ? true : base.Invoke(targetMethod, args);
        }

        /// <summary>A text box whose input the test types.</summary>
        public sealed class TestTextBox : TextBoxAbstract
        {
            public string Input { get; set; }
            public override object RootControl => this;
            public override IWorkflowResponse Attach(AttachParameters parameters) => new WorkflowResponse(true);
            protected override void Dettach(DettachParameters parameters) { }
            protected override string GetUserInput() => Input;
            protected internal override void SetUserInput(string text) => Input = text;
            protected override void SetWatermark(string text) { }
        }

        /// <summary>A transport list box that draws nothing.</summary>
        public sealed class TestTransportListBox : TransportListBoxAbstract
        {
            public override object RootControl => null;
            public override IWorkflowResponse Attach(AttachParameters parameters) => new WorkflowResponse(true);
            protected override void Dettach(DettachParameters parameters) { }
            protected override List<ViewModel> GetSelectedMissions() => new List<ViewModel>();
        }
    }
}
#endif
