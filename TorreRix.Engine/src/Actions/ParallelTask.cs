using System.Xml.Serialization;
using System.ComponentModel;
using System;
using System.Collections.Generic;
using TorreRix.Engine.Core.Interfaces;

using TorreRix.Engine.Core.ExtensionMethods;
using System.Globalization;
using TorreRix.Engine.Tools;

namespace TorreRix.Engine.Actions
{
    /// <summary>
    /// Exécute des actions en parallèle en prenant garde aux accès concurrents
    /// </summary>
    [XmlRoot("ParallelTask", Namespace = "", IsNullable = false)]
    public sealed partial class ParallelTask : ProcessAction, IActionsHolder, IScreenAction
    {
        public ParallelTask()
        {
            this.Actions = new List<ProcessAction>();
        }

        private static void StartAction(ProcessAction action, WorkflowStates.ResponseHolder[] elements, int index, WorkflowContext context)
        {
            var taskState = new ActionTaskState { elements = elements, index = index, action = action, context = context };
            // Each action runs in its own task, which is named from the action.
            MiscTools.RunTask(new Action(taskState.Run), string.Format(CultureInfo.InvariantCulture, StreamStateHolder.GetString(-2037960251), taskState.action));
        }

        /// <summary>
        /// Renvoyez une réponse avant la fin de l'exécution des actions
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool DoNotWaitForResponse { get; set; }

        /// <summary>
        /// Spécifiez true si vous savez ce que vous faites. Même si l'opération est synchrone (une nouvelle instance est créée par action), certaines actions ne veulent pas forcément être exécutées en parallèle
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool Unsafe
        {
            get;
            set;
        }

        /// <summary>
        /// Valeur de temporisation en ms, si vous spécifiez une valeur et que vous attendez une réponse, il faut s'attendre à une réponse en erreur au bout de cette durée si les actions n'ont pas terminé leur exécution 
        /// </summary>
        [XmlAttribute]
        public string TimeoutMs { get; set; }

        /// <summary>
        /// Nom de flux spécifiant de poursuivre en cas d'arrêt du WaitHandle en timeout
        /// </summary>
        [XmlAttribute]
        public string OnNoResponse { get; set; }

        /// <summary>
        /// Actions à exécuter
        /// </summary>
        public List<ProcessAction> Actions { get; set; }

        internal override IWorkflowResponse Validate(WorkflowContext context)
        {
            foreach (var action in this.Actions)
            {
                // A condition-evaluating action is refused, with Foreach as the one exception.
                if (action is IConditionEvaluator && !(action is Foreach))
                {
                    return new WorkflowResponse { Succeeded = false, UserFriendlyErrorMessage = StreamStateHolder.GetString(-2037960214) };
                }
                else if (action is ITransactionHolder || action is IResponseTracked)
                {
                    return new WorkflowResponse { Succeeded = false, UserFriendlyErrorMessage = StreamStateHolder.GetString(-2037960271) };
                }
                else if (action is CancelTransaction || action is DispatchMobile.CancelEntitiesFromBarcode || action is ResetTransactions)
                {
                    return new WorkflowResponse { Succeeded = false, UserFriendlyErrorMessage = string.Format(CultureInfo.InvariantCulture, StreamStateHolder.GetString(-2037960322), action) };
                }
                else if (!Unsafe && action is IAuthenticationAction)
                {
                    return new WorkflowResponse { Succeeded = false, UserFriendlyErrorMessage = string.Format(CultureInfo.InvariantCulture, StreamStateHolder.GetString(-2037960322), action) };
                }
            }

            return base.Validate(context);
        }

        private sealed partial class ActionTaskState
        {
            public WorkflowStates.ResponseHolder[] elements;
            public int index;
            public ProcessAction action;
            public WorkflowContext context;
        }
    }
}
