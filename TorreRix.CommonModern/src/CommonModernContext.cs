using System;
using System.IO;

using SQLite;

using TorreRix.CommonModern.DataBase;
using TorreRix.Engine;
using TorreRix.Engine.Core.ExtensionMethods;

namespace TorreRix.CommonModern
{
    /// <summary>
    /// The platform's place on the device: the root directory given by the app, the workflow
    /// directories under it, the temporary directories and the local database.
    /// </summary>
    public class CommonModernContext
    {
        public static CommonModernContext Instance { get; } = new CommonModernContext();

        readonly object dataBaseLock = new object();
        SQLiteConnection dataBase;

        public string RootDirectoryPath { get; private set; }

        /// <summary>
        /// The workflow of the app without wallet; a wallet account's workflow lives in a sub
        /// directory of it (ResolveWorkflowDirectoryPath).
        /// </summary>
        public string DefaultWorkFlowDirectoryPath { get; private set; }

        public string TempFilesDirectoryPath { get; private set; }

        /// <summary>
        /// Deleted local files are moved here; the background worker removes them after some days.
        /// </summary>
        public string DeletedTempFilesDirectoryPath { get; private set; }

        public string DataBasePath { get; private set; }

        public void InitDirectories(string rootDirectoryPath, bool createMissingDirectories)
        {
            if (rootDirectoryPath.IsNullOrWhiteSpace())
                throw new ArgumentNullException(nameof(rootDirectoryPath));
            RootDirectoryPath = rootDirectoryPath;
            DefaultWorkFlowDirectoryPath = Path.Combine(rootDirectoryPath, "Workflow");
            TempFilesDirectoryPath = Path.Combine(rootDirectoryPath, "Temp");
            DeletedTempFilesDirectoryPath = Path.Combine(rootDirectoryPath, "DeletedTemp");
            DataBasePath = Path.Combine(rootDirectoryPath, "CommonModern.db3");
            if (!createMissingDirectories)
                return;
            Directory.CreateDirectory(DefaultWorkFlowDirectoryPath);
            Directory.CreateDirectory(TempFilesDirectoryPath);
            Directory.CreateDirectory(DeletedTempFilesDirectoryPath);
        }

        /// <summary>
        /// Opens the database file of InitDirectories (closing one opened before) and creates the
        /// tables it lacks.
        /// </summary>
        public void InitDataBase()
        {
            if (DataBasePath == null)
                throw new InvalidOperationException("InitDirectories must run before InitDataBase");
            lock (dataBaseLock)
            {
                dataBase?.Dispose();
                dataBase = new SQLiteConnection(DataBasePath);
                dataBase.CreateTable<SqlDeviceContext>();
                dataBase.CreateTable<SqlDeviceInfos>();
                dataBase.CreateTable<SqlDriverContext>();
                dataBase.CreateTable<OrdererContextDb>();
                dataBase.CreateTable<UserContextDb>();
                dataBase.CreateTable<PendingRequestDb>();
                dataBase.CreateTable<PositionDb>();
                dataBase.CreateTable<SaveStateDb>();
                dataBase.CreateTable<TemporaryUniqueIdDb>();
                dataBase.CreateTable<WalletAccountDb>();
            }
        }

        /// <summary>
        /// Runs one piece of database work at a time on the shared connection.
        /// </summary>
        internal T WithDataBase<T>(Func<SQLiteConnection, T> work)
        {
            lock (dataBaseLock)
            {
                if (dataBase == null)
                    throw new InvalidOperationException("InitDataBase has not run");
                return work(dataBase);
            }
        }

        public string GetWorkFlowDirectoryPath(WorkflowEngine engine)
        {
            var workflowPath = engine?.Workflow?.Path;
            return workflowPath.IsNullOrWhiteSpace() ? DefaultWorkFlowDirectoryPath : Path.GetDirectoryName(workflowPath);
        }

        public string ResolveWorkflowDirectoryPath(string subfolder)
        {
            return subfolder.IsNullOrWhiteSpace() ? DefaultWorkFlowDirectoryPath : Path.Combine(DefaultWorkFlowDirectoryPath, subfolder);
        }

        /// <summary>
        /// Runs the engine in the workflow environment of its licence: when the licence is a
        /// wallet account kept in another directory, that account's workflow is swapped in first.
        /// </summary>
        public WorkflowEngine.RunEngineResponse SwitchToCurrentLicenseWorkflowEnvironment(WorkflowEngine engine)
        {
            if (engine == null)
                throw new ArgumentNullException(nameof(engine));
            var account = WorkflowWalletManager.FindWalletAccount(engine.Options);
            if (account != null)
            {
                var licenseDirectoryPath = Path.GetFullPath(ResolveWorkflowDirectoryPath(account.WorkFlowFilesSubDirectoryName));
                if (!string.Equals(licenseDirectoryPath, Path.GetFullPath(GetWorkFlowDirectoryPath(engine)), StringComparison.Ordinal))
                    return WorkflowManager.SwapWorkflow(engine, licenseDirectoryPath);
            }
            return engine.Run();
        }
    }
}
