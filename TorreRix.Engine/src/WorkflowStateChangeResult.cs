using TorreRix.Engine.Tools;

using System.Collections.Generic;

namespace TorreRix.Engine
{
    /// <summary>
    /// Contient la description des changements à appliquer sur l'état du formulaire correspondant à la page web s'y rapportant.
    /// </summary>
    public class WorkflowStateChangeResult
    {
        #region Constructeurs
        /// <summary>
        /// Constructeur à partir du contexte de workflow.
        /// </summary>
        public WorkflowStateChangeResult(WorkflowContext workflowContext)
        {
            // With no context there is nothing to report, but both lists are still created so
            // callers can enumerate them without a null check.
            if (workflowContext == null)
            {
                UpdatedControlIds = new List<string>();
                AppendedControlIds = new List<string>();
            }
            else
            {
                IsProcessSuspended = workflowContext.Screen.IsUserProcessSuspended;
                // The run options are read once per value; the two lists are taken as they are,
                // then rebuilt by the reconciliation below.
                UpdatedControlIds = workflowContext.GetRunOptions().UpdatedControlIds;
                AppendedControlIds = workflowContext.GetRunOptions().AppendedControlIds;
                FormChanged = workflowContext.GetRunOptions().FormChanged;
                FormClosingCancelled = workflowContext.GetRunOptions().FormClosingCancelled;
                UserFriendlyErrorMessage = workflowContext.GetRunOptions().UserFriendlyErrorMessage;
                FocusedControlId = workflowContext.GetRunOptions().FocusedControlId;
                ClientSideTimerIntervalMs = workflowContext.Screen.GetClientSideTimerInterval(workflowContext);
                // Runs last so that the lists it rebuilds are the ones just copied from the run
                // options.
                ReconcileControlIds();
            }
        }
        #endregion

        #region Méthodes internes
        /// <summary>
        /// Permet de gérer les contrôles à la fois ajoutés et mis à jour.
        /// </summary>
        internal void ReconcileControlIds()
        {
            // Duplicates are dropped first; a null list, or a null result from the distinct step,
            // becomes an empty list instead of failing on the removal below.
            UpdatedControlIds = (UpdatedControlIds.SafeDistinct() ?? new List<string>());
            AppendedControlIds = (AppendedControlIds ?? new List<string>());
            // A control that was both appended and updated is kept only as appended, so the page
            // never receives it twice. For example, updated ["a", "b", "a"] and appended ["b"]
            // give updated ["a"].
            UpdatedControlIds.RemoveAll(AppendedControlIds.Contains);
        }
        #endregion

        #region Propriétés publiques
        /// <summary>
        /// Permet de définir si un message doit être affiché à l'utilisateur en spécifiant la chaine de caractère correspondante.
        /// </summary>
        public string UserFriendlyErrorMessage { get; protected internal set; }

        /// <summary>
        /// Indique si le workflow en cours doit être suspendu.
        /// </summary>
        public bool IsProcessSuspended { get; protected internal set; }

        /// <summary>
        /// Indique si un formulaire doit être mis à jour.
        /// </summary>
        public bool FormChanged { get; protected internal set; }

        /// <summary>
        /// Liste des controles mis à jour.
        /// </summary>
        public List<string> UpdatedControlIds { get; protected internal set; }

        /// <summary>
        /// Liste des contrôles ajoutés.
        /// </summary>
        public List<string> AppendedControlIds { get; protected internal set; }

        /// <summary>
        /// Cette propriété permet de définir la prochaine fois où l'événement "ClientSideTimer" de l'écran sera exécuté.
        /// La valeur spécifiée est en millisecondes.
        /// </summary>
        public int? ClientSideTimerIntervalMs { get; protected internal set; }

        /// <summary>
        /// Permet de savoir si l'on est arrivé à la fin des contrôles virtualisés.
        /// </summary>
        public bool EndOfVirtualizedControls { get; protected internal set; }

        /// <summary>
        /// Indique si la fermeture du formulaire a été annulée.
        /// </summary>
        public bool FormClosingCancelled { get; protected internal set; }

        /// <summary>
        /// Indique le contrôle sur lequel devra se placer le curseur.
        /// </summary>
        public string FocusedControlId { get; set; }
        #endregion
    }
}
