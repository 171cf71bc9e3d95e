/*
 * Local storage contract covering temporary id mappings, queued pending operations, GPS positions,
 * saved state, geo-device info and wallet accounts. It also stores driver, user, orderer and
 * device contexts. Most calls return an IWorkflowResponse, but GetPositionsOrderByDateAsc returns
 * a bare list.
 */
using System.Collections.Generic;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.API.DispatchQuai;
using TorreRix.Engine.API.DispatchWeb;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Controllers;
using TorreRix.Engine.RequestAndOperation;
using OrderingParty = TorreRix.Engine.API.DispatchWeb.OrderingParty;

namespace TorreRix.Engine
{
    public interface IDataBaseSpecific
    {
        /// <summary>
        /// Temporary ids are issued and bulk-deleted per engineGuid, but the correspondence lookup
        /// takes only the id and no engine.
        /// </summary>
        IWorkflowResponse<int> NewTemporaryUniqueId(string engineGuid);

        IWorkflowResponse SetTemporaryUniqueIdCorrespondence(int id, int newId, string engineGuid);

        IWorkflowResponse<int> GetTemporaryUniqueIdCorrespondence(int id);

        IWorkflowResponse DeleteAllTemporaryUniqueIdForEngine(string engineGuid);

        /// <summary>
        /// Pending operations are keyed by license and workflow name. Insert, delete and load each
        /// take the same pair.
        /// </summary>
        IWorkflowResponse InsertUpdatePendingRequests(string license, string workflowName, List<Operation> list, WorkflowContext workflowContext);

        IWorkflowResponse DeletePendingRequests(string license, string workflowName, List<Operation> list, WorkflowContext workflowContext);

        IWorkflowResponse<List<Operation>> LoadPendingRequests(string license, string workflowName, WorkflowContext workflowContext);

        /// <summary>
        /// Get and Delete take the same topOlder count, so a batch can be read and then removed by
        /// passing that count to both.
        /// </summary>
        List<GlobalPositioningSystemController.Position> GetPositionsOrderByDateAsc(int topOlder, WorkflowContext workflowContext);

        IWorkflowResponse DeletePositionsOrderByDateAsc(int topOlder, WorkflowContext workflowContext);

        /// <summary>
        /// Each context is saved under an id or code but loaded from the full driver, user or
        /// orderer object. The device context needs no workflow context.
        /// </summary>
        IWorkflowResponse SaveDriverContext(int driverId, DriverContext context, WorkflowContext workflowContext);

        IWorkflowResponse<DriverContext> LoadDriverContext(User driver, WorkflowContext workflowContext);

        IWorkflowResponse SaveUserContext(int userId, UserContext context, WorkflowContext workflowContext);

        IWorkflowResponse<UserContext> LoadUserContext(DispatchUser user, string licenseCode, WorkflowContext workflowContext);

        IWorkflowResponse SaveOrdererContext(string code, OrdererContext context, WorkflowContext workflowContext);

        IWorkflowResponse<OrdererContext> LoadOrdererContext(OrderingParty orderer, string licenseCode, WorkflowContext workflowContext);

        IWorkflowResponse SaveDeviceContext(DeviceContext context);

        IWorkflowResponse<DeviceContext> LoadDeviceContext();

        IWorkflowResponse SaveState(State state, WorkflowContext workflowContext);

        IWorkflowResponse DeleteState(string applicationId);

        IWorkflowResponse<State> LoadStateIfExists(string applicationId, WorkflowContext workflowContext);

        IWorkflowResponse<GeoDeviceStoredInfo> GetGeoDeviceStoredInfo();

        IWorkflowResponse SaveGeoDeviceInfo(GeoDeviceStoredInfo device);

        IWorkflowResponse<List<WalletAccount>> GetWalletAccounts();

        IWorkflowResponse SaveWalletAccount(WalletAccount walletAccount);

        IWorkflowResponse DeleteWalletAccount(string licenceCode);
    }
}
