using TorreRix.Engine.Core;
using TorreRix.Engine.Core.EntityService;
using TorreRix.Engine.Core.Extensions;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Helpers;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Core.Tools;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Xml.Serialization;

namespace TorreRix.Engine.Actions
{
    /// <summary>
    /// When this instruction is encountered, the current transaction context will be  saved off and all commits will be performed inside the next validating instruction.  When a Validate/Cancel instruction is executed, the execution will continue based on its UseOptimisticValidation member.
    /// </summary>
    /// <example>Transaction as an brick of execution <code language="cs" source="TorreRix.Engine.Examples/Actions/TransactionsSamples.cs" simplify="true" regionName="TestOneTransactionFourActions" title="Create two entities in one single transaction" span="3" />
    /// <code language="cs" source="TorreRix.Engine.Examples/Actions/TransactionsSamples.cs" simplify="true" regionName="TestTransactionManagementInApis" title="Manage entity lifecyle automatically on API call" span="3" />
    /// <code language="cs" source="TorreRix.Engine.Examples/Actions/TransactionsSamples.cs" simplify="true" regionName="TestTransactionManagementWithAppliedOnTransaction" title="Manage non default entities within same transaction" span="3" />
    /// <code language="cs" source="TorreRix.Engine.Examples/Actions/TransactionsSamples.cs" simplify="true" regionName="TestNestedTransactions" title="Manage nested transactions" span="-1" />
    /// <code language="cs" source="TorreRix.Engine.Examples/Actions/TransactionsSamples.cs" simplify="true" regionName="TestTransactionMasterSlaveScreens" title="Master and sub screen synchronization" span="0" />
    /// <code language="cs" source="TorreRix.Engine.Examples/Actions/TransactionsSamples.cs" simplify="true" regionName="TestRequestSending" title="Request sending with checkpoint" span="0" />
    /// </example>
    [XmlRoot("Transaction", Namespace = "", IsNullable = false)]
    public sealed class Transaction : ProcessAction, IActionsHolder, ITransactionHolder, IAuthenticationAction, IResponseTracked, ISendOptions
    {
		/// <summary>
		/// List of process action inside transaction
		/// </summary>
		/// <example><code language="cs" source="TorreRix.Engine.Examples/Actions/TransactionsSamples.cs" simplify="true" regionName="TestOneTransactionFourActions" title="Create two entities in one single transaction" span="3" /></example>
        public List<ProcessAction> Actions { get; set; }

        /// <summary>
        /// Specify if there is change planned on the screen
        /// </summary>
        /// <example><code language="cs" source="TorreRix.Engine.Examples/Actions/TransactionsSamples.cs" simplify="true" regionName="TestSecondTransactionApplyOnEntityInside" title="Manage entity on specific definition set" span="4" /></example>
        [XmlAttribute]
        [DefaultValue(ActionARealiserEnum.NonDefini)]
        public ActionARealiserEnum Action { get; set; }

        /// <summary>
        /// Specify on which entities it will be applied
        /// </summary>
        /// <example><code language="cs" source="TorreRix.Engine.Examples/Actions/TransactionsSamples.cs" simplify="true" regionName="TestSecondTransactionApplyOnEntityInside" title="Manage entity on specific definition set" span="4" /></example>
        [XmlAttribute]
        [DefaultValue(SensActionARealiserEnum.Courant)]
        public SensActionARealiserEnum ApplyOn { get; set; }

        /// <summary>
        /// Specify if the transaction must be kept open (true) or closed (false)
        /// </summary>
        /// <example><code language="cs" source="TorreRix.Engine.Examples/Actions/TransactionsSamples.cs" simplify="true" regionName="TestTransactionManagementInApis" title="Manage entity lifecyle automatically on API call" span="3" /></example>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool KeepOpen { get; set; }

        /// <summary>
        /// Specify if current transaction inherit from underlying transaction or not
        /// </summary>
        /// <example><code language="cs" source="TorreRix.Engine.Examples/Actions/TransactionsSamples.cs" simplify="true" regionName="TestNestedTransactions" title="Manage nested transactions" span="1" /></example>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool DisableInheritance { get; set; }

        /// <summary>
        /// Specify if the sub screen must be created in destination software in case of master to master synchronization
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool CreateEntityInDestinationSoftwareIfNotFound { get; set; }

        /// <summary>
        /// Specify if the current transaction will be delegated to the user
        /// named in parameter "User$Key.ContactPerson1"(by default).  The name of the parameter can be customized in the DataSource attribute.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool DelegateActionToAssignedUser { get; set; }

        /// <summary>
        /// Specify if a checkpoint is taken to restore memory all entemperite potential changes
        /// </summary>
        /// <example><code language="cs" source="TorreRix.Engine.Examples/Actions/TransactionsSamples.cs" simplify="true" regionName="TestRequestSending" title="Request sending with checkpoint" span="1" /></example>
        /// <remarks>
		/// If set to true, a request sent to outside world will cause a memory snapshot. After response receive bot will check transaction is still in progress. Then no memory restoration will be triggered in case of bad response.
		/// </remarks>		
        [DefaultValue(false)]
        [XmlAttribute]
        public bool CreateCheckpoint { get; set; }

		/// <summary>
		/// Specify transaction order for a same ActionARealiserEnum and a same SensActionARealiserEnum. By default transactions are executed in the container::actions order. Sort index modify that.
		/// </summary>
        [XmlAttribute]
        [DefaultValue(0)]
        public int SortIndex { get; set; }

        /// <summary>
        /// Specify if a best matching date field in input entity has to be searched and applied on the current time entry (TransactionRunDateTime) used in the CreateOrUpdateMaster Instruction
        /// </summary>
        /// <example><code language="cs" source="TorreRix.Engine.Examples/Actions/TransactionsSamples.cs" simplify="true" regionName="TestCreateMasterWithDatesInInputScreen" title="Automatic setting of an open entity with transaction end date" span="2" /></example>
        /// <remarks>
        /// If input screen contains something like "DocDate" and Master screen contains "ArticleDate" then setting UseTransactionCloseDateAsActionDate and this attribute to true will assign the value of DocDate to ArticleDate if such technical screen is provided to the settings
        /// </remarks>		
        [DefaultValue(false)]
        [XmlAttribute]
        public bool UseTransactionCloseDateAsActionDate { get; set; }

		/// <summary>
		/// Protection against transaction being cancelled multiple times (simple or nested transaction)
		/// </summary>
        [XmlIgnore]
        [JsonIgnore]  
		public bool IsCancelled { get; set; }

        /// <summary>
		/// Specify the name of the transaction for nested transactions. This is informational only.
		/// </summary>
        [XmlAttribute]
        public string Name { get; set; }

		/// <summary>
		/// Specify if the request must be sent at once (true) or later on at the transaction close (false)
		/// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool SendOperationsImmediately { get; set; }

		/// <summary>
		/// Specify the domain to transfer control to in case of error
		/// </summary>
		/// <example><code language="cs" source="TorreRix.Engine.Examples/Actions/TransactionsSamples.cs" simplify="true" regionName="TestSecondTransactionApplyOnEntityInside" title="Manage entity on specific definition set" span="4" /></example>
        [XmlAttribute]
        public string OnTransactionCanceled { get; set; }

		/// <summary>
		/// Specify the domain to transfer control to in case of success
		/// </summary>
        [XmlAttribute]
        public string OnTransactionCommitted { get; set; }

		/// <summary>
		/// Specify if current login context must be used instead of Transaction's DataSource.CurrentLogin
		/// </summary>
		/// <example><code language="cs" source="TorreRix.Engine.Examples/Actions/TransactionsSamples.cs" simplify="true" regionName="TestTransactionManagementCreateContactClient" title="Customizing credential" span="2" /></example>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool UseLocalCredentials { get; set; }

		/// <summary>
		/// Specify if last updated parent entity need to be kept in entity collection to be used in nested transaction
		/// </summary>
		[XmlAttribute]
        [DefaultValue(false)]
        public bool KeepParentLastEntities { get; set; }

        /// <summary>
        /// Specify if last updated parent entity need to be updated at the end of the transaction to be used in nested transaction
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool UpdateParentLastEntities { get; set; }

        /// <summary>
        /// Specify the domain to transfer control after transaction close before request is sent to destination software
        /// </summary>
        /// <example><code language="cs" source="TorreRix.Engine.Examples/Actions/TransactionsSamples.cs" simplify="true" regionName="TestRequestSending" title="Request sending with checkpoint" span="1" /></example>
        [XmlAttribute]
        public string OnBeforeRequestSending { get; set; }

        /// <summary>
        /// Specify the domain to transfer control after request is processed by receiver and response received successfully
        /// </summary>
        [XmlAttribute]
        public string OnRequestSent { get; set; }

        /// <summary>
        /// Entity correlation id captured when the transaction opened: 0 when none was captured, -1
        /// after a failed opening, otherwise the id to compare against before closing or
        /// cancelling.
        /// </summary>
        private long AfterCommitCorrelationId;

        /// <summary>
        /// Class constructor
        /// </summary>
        /// <example><code language="cs" source="TorreRix.Engine.Examples/Actions/TransactionsSamples.cs" simplify="true" regionName="TestTransactionManagementWithAppliedOnTransaction" title="Manage non default entities within same transaction" span="8" /></example>
        public Transaction()
        {
            // Starts with an empty list so that Execute can loop over Actions even when none are
            // configured.
            Actions = new List<ProcessAction>();
            ApplyOn=SensActionARealiserEnum.Courant;
            Action=ActionARealiserEnum.NonDefini;
        }

        /// <summary>
        /// Transaction description
        /// </summary>
        /// <returns>Name of the transaction</returns>
        public override string ToString()
        {
			// A null or blank name is shown as "NoName", so log messages that format this
			// transaction always contain a label.
			if (Name.IsNullOrWhiteSpace())
				return "NoName";
			else
                return Name;
        }

        /// <summary>
        /// Runs the contained actions in order and stops at the first failure, returning that
        /// failure. Control reaches the base execution only when every action succeeded.
        /// </summary>
        internal override IWorkflowResponse Validate(WorkflowContext workflowContext)
        {
            // A transaction changes local data, so it is refused in a context that forbids local
            // changes.
            if (DoNotChangeLocalData)
                return new WorkflowResponse { Succeeded=false, UserFriendlyErrorMessage="Trying to manage transaction in a DoNotChangeLocalData context"};

            if (BackgroundJob)
                return new WorkflowResponse { Succeeded = false, UserFriendlyErrorMessage = "Trying to manage transaction in a BackgroundJob context" };

            IWorkflowResponse result;

            // In developer mode a begin and a close step are built and executed first, so a
            // settings error shows up before any contained action runs. Either failure stops the
            // execution.
            if (WorkflowConfiguration.DeveloperMode)
            {
                result = BeginTransition(workflowContext).Validate(workflowContext);
                if (!result.Succeeded)
                    return result;

                result = CloseTransaction(workflowContext).Validate(workflowContext);
                if (!result.Succeeded)
                    return result;
            }

            foreach (var item in Actions)
            {
                result = item.Validate(workflowContext);
                if (!result.Succeeded)
                    return result;
            }
			return base.Validate(workflowContext);
        }

        /// <summary>
        /// Builds the opening step from this transaction's attributes and settings.
        /// CloseAllTransactions is false so that only this level is opened and enclosing
        /// transactions are left alone.
        /// </summary>
        private BeginTransaction BeginTransition(WorkflowContext workflowContext)
        {
			var result=new BeginTransaction
                {
                    CloseAllTransactions=false
                };

			CopyProcessActionAttributes(this, result, true);

			BeginTransaction.CopySettings(this, result, workflowContext);

			return result;
        }

        /// <summary>
        /// Builds the closing step. OnSuccess carries OnTransactionCommitted so that control goes
        /// to that domain after a successful commit. CloseAllTransactions is false to close only
        /// this level.
        /// </summary>
        private EndTransaction CloseTransaction(WorkflowContext workflowContext)
        {
			var result = new EndTransaction
				{
					CloseAllTransactions = false,
                    OnSuccess=this.OnTransactionCommitted
				};

			// The attributes are copied after the initializer, so any value the copy sets can
			// replace the initializer's values.
			CopyProcessActionAttributes(this, result, true);

			EndTransaction.CopySettings(this, result, workflowContext);

			return result;
		}

        private CancelTransaction CancelTransaction()
        {
			var result=new CancelTransaction
			{
				DataSource = this.DataSource,
                OnSuccess=this.OnTransactionCanceled
			};

			return result;
		}

        /// <summary>
		/// Opens the transaction and remembers the correlation id of the current entity
		/// </summary>
		/// <param name="workflowContext">Current workflow execution context</param>
		/// <returns>Response of the transaction opening</returns>
		internal override IWorkflowResponse RunCore(WorkflowContext workflowContext)
        {
            // Cleared on every run so a transaction that was cancelled earlier can be cancelled
            // again on a later run.
            IsCancelled = false;

            var resp = BeginTransition(workflowContext).Do(workflowContext);

            // Records the correlation id of the current frame's entity only when the opening
            // succeeded; a failed opening stores -1, which can never match a real id. The default
            // of GetValueOrDefault (0) means "no entity yet", and CanBeCancelledNow treats 0 as
            // always allowed.
            AfterCommitCorrelationId = resp.Succeeded ? workflowContext.Screen.EntityCorrelationIds.GetValueOrDefault(workflowContext.GetCurrentFrame()) : -1;
            return resp;
        }

        
        /// <summary>
        /// True when no correlation id was recorded (0), or when the frame still holds the same
        /// entity the transaction was opened on. A different id means the entity changed since the
        /// opening, so this transaction's commit or cancel does not apply to it.
        /// </summary>
        private bool CanBeCancelledNow(WorkflowContext wfc, Frame frame)
        {
            if (AfterCommitCorrelationId!=0)
                return AfterCommitCorrelationId == wfc.Screen.EntityCorrelationIds.GetValueOrDefault(frame);
            return true;
        }

        /// <summary>
        /// Closes the transaction when no request has to be sent. With KeepOpen the transaction
        /// stays open and success is returned without closing.
        /// </summary>
        private IWorkflowResponse RequestNotNeeded(WorkflowContext wfc)
        {
            if (KeepOpen)
                return new WorkflowResponse { Succeeded = true };

            // A mismatched entity is only logged as a warning and reported as success, so a
            // closing that cannot apply does not fail the workflow.
            if (!CanBeCancelledNow(wfc, wfc.GetCurrentFrame()))
            {
                LoggingTools.LogWarn(string.Format(CultureInfo.InvariantCulture, "Transaction {0} will never reach commit stage in execution context Action: {1}, ApplyOn: {2}", this, Action, ApplyOn), wfc);
                return new WorkflowResponse { Succeeded = true };
            }

            return CloseTransaction(wfc).Do(wfc);
        }

        /// <summary>
        /// Cancels the transaction after a request failure, under the same entity check as the
        /// closing path. A mismatch is logged and reported as success instead of cancelling.
        /// </summary>
        private IWorkflowResponse CancelRequestNeeded(WorkflowContext wfc)
        {
            if (!CanBeCancelledNow(wfc, wfc.GetCurrentFrame()))
            {
                LoggingTools.LogWarn(string.Format(CultureInfo.InvariantCulture, "Transaction {0} will never reach commit stage in execution context Action: {1}, ApplyOn: {2}", this, Action, ApplyOn), wfc);
                return new WorkflowResponse { Succeeded = true };
            }

            // Options may be null, so it is checked before Diagnostic is read.
            if (wfc.Engine.Options!=null && wfc.Engine.Options.Diagnostic.Debug)
            {
                LoggingTools.LogDebug(string.Format(CultureInfo.InvariantCulture, "Transaction {0} will be cancelled in execution context Action: {1}, ApplyOn: {2}", this, Action, ApplyOn), wfc);
            }

            // The cancel step copies only DataSource and OnTransactionCanceled, unlike the begin
            // and close steps, which copy all process-action attributes and settings.
            return CancelTransaction().Do(wfc);
        }

        /// <summary>
        /// Throw-able method that has to be executed in a finally block.
        /// </summary>
        /// <param name="workflowContext">The context of the step when the transaction started (To pass debug information to the framework)</param>
        public IWorkflowResponse Finally(WorkflowContext workflowContext)
        {
            // Exceptions thrown by the closing step are turned into a workflow response instead of
            // escaping the finally block.
            return MiscTools.ThrowableMethodToWorkflowResponse(() =>
            {
                // A successful close here means the transaction was still open when the finally
                // block ran, so the process did not close it itself. That case is written to the
                // debug output.
                if (CloseTransaction(workflowContext).Do(workflowContext).Succeeded)
                {
                    Debug.WriteLine($"Transaction {Name} running on entity {workflowContext.LastActEntity} have be forcely closed. Check your process writing.");
                }
            });
        }
    }
}
