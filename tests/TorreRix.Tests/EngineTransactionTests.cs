#if TORRERIX_ENGINE
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using TorreRix.Engine;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.RequestAndOperation;
using TorreRix.Engine.RequestAndOperation.DispatchMobile;
using Xunit;

namespace TorreRix.Tests
{
    /// <summary>
    /// A transport state change in a transaction: the frame's action on its entities is compiled
    /// into requests named after their DTO (the routes the server serves), one per transport.
    /// </summary>
    [Collection("WorkflowEngine")]
    public class EngineTransactionTests : IDisposable
    {
        // The sessions the test created go with it: a running engine left behind would keep the app
        // start (AppStartTests, same collection) from launching its own.
        public void Dispose() => WorkflowManager.Destroy();

        private static WorkflowContext NewContext()
        {
            var directory = Path.Combine(Path.GetTempPath(), "torrerix-transaction-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(directory);
            EngineRuntimeTests.WriteWorkflow(directory, "<?xml version=\"1.0\"?><Workflow xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" Nom=\"Test\" FirstForm=\"Home\"><Form xsi:type=\"TestForm\" Name=\"Home\" /></Workflow>");
            var platform = EngineRuntimeTests.TestPlatform.Create();
            WorkflowManager.Initialize<EngineRuntimeTests.TestWorker>(platform.Proxy, EngineRuntimeTests.TestDataBase.Create(), new List<Type> { typeof(EngineRuntimeTests.TestForm) }, new List<Type>(), false);
            var engine = WorkflowManager.CreateWorkflowEngineEnvironment(directory);
            engine.Compile();
            return engine.CreateWorkflowContext();
        }

        private static Operation Compile(WorkflowContext context, ActionARealiserEnum action, IEntities entities)
        {
            var begin = FrameInitializer.CreateFrameFromBeginAction(context, action, SensActionARealiserEnum.Courant, false, 0);
            Assert.True(begin.Succeeded);
            context.PropagateFrame(begin.Data);
            var operation = new Operation(context);
            if (entities != null)
                operation.Entities.Add(entities);
            operation.ApplyActions(context);
            return operation;
        }

        [Fact]
        public void AcceptingTwoTransports_CompilesOneMissionSetActionEach()
        {
            var context = NewContext();
            var entities = new DispatchMobileEntities(context.Engine);
            entities.Missions.Add(new Mission { InternalMissionID = 42 });
            entities.Missions.Add(new Mission { InternalMissionID = 43 });

            var operation = Compile(context, ActionARealiserEnum.AccepterOrdre, entities);

            Assert.Equal(2, operation.CompiledRequestList.Count);
            Assert.All(operation.CompiledRequestList, r => Assert.Equal("MissionSetAction", r.Method));
            var request = operation.CompiledRequestList[0].ResolveTypedRequest<TorreRix.Engine.API.DispatchMobile.Request.RequestMissionSetAction>(context);
            Assert.Equal(42, request.IdOT);
            Assert.Equal(TorreRix.Engine.API.DispatchMobile.Request.RequestMissionSetAction.EnumState.AcceptMission, request.State);
            Assert.Contains("42", operation.CompiledRequestList[0].JsonRequest);
        }

        [Fact]
        public void DeliveringPackages_CompilesChangePackageState()
        {
            var context = NewContext();
            var entities = new DispatchMobileEntities(context.Engine);
            entities.Packages.Add(new Package { Id = 7 });

            var operation = Compile(context, ActionARealiserEnum.LivrerColis, entities);

            Assert.Single(operation.CompiledRequestList);
            Assert.Equal("ChangePackageState", operation.CompiledRequestList[0].Method);
        }

        [Fact]
        public void NoEntity_SendsNothingForATransportAction_ButTheStepForAMessage()
        {
            var context = NewContext();
            Assert.Empty(Compile(context, ActionARealiserEnum.LivrerOrdre, null).CompiledRequestList);
            var message = Compile(context, ActionARealiserEnum.EnvoyerUnMessage, null);
            Assert.Single(message.CompiledRequestList);
            Assert.Equal("SendMessage", message.CompiledRequestList[0].Method);
        }

        [Fact]
        public void ClosingTheTransaction_GoesBackToTheParentFrame()
        {
            var context = NewContext();
            var parent = context.GetCurrentFrame();
            Compile(context, ActionARealiserEnum.AccepterOrdre, null);
            Assert.True(context.Screen.TransactionInProcess);

            var end = FrameInitializer.EndActionFrame(context);

            Assert.True(end.Succeeded);
            Assert.Same(parent ?? end.Data, end.Data);
            Assert.False(context.Screen.TransactionInProcess);
        }
    }
}
#endif
