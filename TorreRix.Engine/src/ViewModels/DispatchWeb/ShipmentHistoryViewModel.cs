/*
 * Turns one shipment event into a display row. The constructor checks its arguments and copies the
 * event's fields. It finds the event's position in the shipment's event list, maps the status enum
 * to a short text state code and formats the local date. It then derives a readable comment.
 * SetUserFriendlyComment reads Commentaire, CodeEtatOrdre and CodeSousEtat, so it must run after
 * all three are set. The constructor's last step may then replace that comment for the list's
 * first event. The day and second offsets are recomputed on every read with a new workflow
 * context. The source shipment and event are kept as internal references that JSON and XML
 * serialization skip.
 */
using System;
using System.Linq;
using TorreRix.Engine.API.DispatchWeb;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.ExtensionMethods;
using TorreRix.Engine.Tools;
using TorreRix.Engine.ViewModels.DispatchWeb;
using Entity = TorreRix.Engine.API.DispatchWeb;
using Newtonsoft.Json;

namespace TorreRix.Engine.ViewModels.DispatchWeb
{
    #region ShipmentHistoryViewModel
    /// <summary>
    /// Shipment history view model.
    /// </summary>
    public sealed class ShipmentHistoryViewModel : ViewModelBase
    {
        /// <summary>
        /// Constructor of ShipmentHistory.
        /// </summary>
        /// <param name="shipment">OT.</param>
        /// <param name="history">History.</param>
        /// <param name="workflowContext">Workflow content.</param>
        internal ShipmentHistoryViewModel(Shipment shipment, Entity.ShipmentEvent history, WorkflowContext workflowContext)
        {
            if (shipment == null)
            {
                throw new ArgumentNullException(nameof(shipment));
            }

            if (history == null)
            {
                throw new ArgumentNullException(nameof(history));
            }

            this.Shipment = shipment;
            this.ShipmentEvent = history;

            // A shipment without an internal id is shown with 0 instead of null.
            this.InternalId = shipment.InternalId ?? 0;
            this.Commentaire = history.Comment;
            this.EventName = history.EventName;
            // IndexOf gives -1 when the event is not in the shipment's list.
            this.EventIndex = shipment.ShipmentEventList.IndexOf(history);

            // Replaces -1 with 9999, so EventIndex is never negative even for an event missing
            // from the list.
            if (this.EventIndex < 0)
            {
                this.EventIndex = 9999;
            }

            // Each anomaly variant maps to the same code as its plain status, so the code alone
            // does not show an anomaly.
            switch (history.Status)
            {
                case Entity.Status.PickedUp:
                case Entity.Status.PickedUpWithAnomaly:
                    this.CodeEtatOrdre = "PRISE";
                    break;

                case Entity.Status.Delivered:
                case Entity.Status.DeliveredWithAnomaly:
                    this.CodeEtatOrdre = "LIVRE";
                    break;

                case Entity.Status.Canceled:
                    this.CodeEtatOrdre = "ANNUL";
                    break;

                case Entity.Status.Issued:
                    this.CodeEtatOrdre = "EMIS";
                    break;

                case Entity.Status.Affected:
                    this.CodeEtatOrdre = "AFFECTE";
                    break;

                // Unmapped statuses get an empty string, not null. SetUserFriendlyComment's null
                // check therefore passes and the switch falls to its default branch.
                default:
                    this.CodeEtatOrdre = string.Empty;
                    break;
            }

            this.CodeSousEtat = history.SubstateCode;
            // Date is nullable, and the formatting below depends on whether it holds a value.
            this.Date = history.LocalDate.Value;

            // With no date, DateFormatee stays null.
            if (this.Date.HasValue)
            {
                // Full date-and-time pattern in French culture, whatever the current thread
                // culture is.
                this.DateFormatee = this.Date.Value.ToString(DateTimeTools.FullDateAndTimeFormat, EmbeddedLocalization.FrenchCultureInfo);
            }

            // The label is the sub-state code itself; no separate label lookup happens here.
            this.LibelleSousEtat = this.CodeSousEtat;
            // Must come after CodeEtatOrdre, CodeSousEtat and Commentaire are assigned, because
            // the method reads all three.
            this.SetUserFriendlyComment(workflowContext);

            // This fallback applies only when three things hold: the comment derived above is
            // blank, the status equals the enum's default value, and the event sits at index 0 of
            // the list. It then overwrites that blank comment with a translated label.
            if (Core.ExtensionMethods.StringExtensions.IsNullOrWhiteSpace(this.UserFriendlyComment) && this.ShipmentEvent.Status == default(Entity.Status) && this.Shipment.ShipmentEventList.IndexOf(this.ShipmentEvent) == 0)
            {
                this.UserFriendlyComment = EmbeddedLocalization.GetTranslation("From Telma", workflowContext);
            }
        }

        /// <summary>
        /// Sets user friendly comment.
        /// </summary>
        /// <param name="workflowContext">Workflow context.</param>
        private void SetUserFriendlyComment(WorkflowContext workflowContext)
        {
            // A non-blank raw comment wins. Only a blank or whitespace Commentaire leads to text
            // derived from the state code.
            if (Core.ExtensionMethods.StringExtensions.IsNullOrWhiteSpace(this.Commentaire) && this.CodeEtatOrdre != null)
            {
                // Codes are matched exactly and case-sensitively; each known code picks a
                // translated phrase for the workflow context.
                switch (this.CodeEtatOrdre)
                {
                    case "CR":
                        this.UserFriendlyComment = EmbeddedLocalization.GetTranslation("Problem", workflowContext);
                        break;

                    case "INIT":
                    case "REPL":
                        this.UserFriendlyComment = EmbeddedLocalization.GetTranslation("Shipment creation", workflowContext);
                        break;

                    case "ANNUL":
                        this.UserFriendlyComment = EmbeddedLocalization.GetTranslation("Shipment was canceled", workflowContext);
                        break;

                    case "EMIS":
                    case "MAJ":
                        this.UserFriendlyComment = EmbeddedLocalization.GetTranslation("Changed", workflowContext);
                        break;

                    case "AFFECTE":
                        this.UserFriendlyComment = EmbeddedLocalization.GetTranslation("Assigned", workflowContext);
                        break;

                    case "LIVREANNUL":
                        this.UserFriendlyComment = EmbeddedLocalization.GetTranslation("Delivery was canceled", workflowContext);
                        break;

                    case "LIVRE":
                        this.UserFriendlyComment = EmbeddedLocalization.GetTranslation("Delivery completed", workflowContext);
                        break;

                    case "PRISE":
                        this.UserFriendlyComment = EmbeddedLocalization.GetTranslation("Picked up", workflowContext);
                        break;

                    case "PRISEANNUL":
                        this.UserFriendlyComment = EmbeddedLocalization.GetTranslation("Pickup was canceled", workflowContext);
                        break;

                    case "TR":
                        this.UserFriendlyComment = EmbeddedLocalization.GetTranslation("Shipment transferred", workflowContext);
                        break;

                    default:
                        // For codes with no phrase, including the empty one, CodeSousEtat is
                        // passed before CodeEtatOrdre to FirstNonBlank. Example: unmapped status,
                        // blank comment, sub-state "X" gives "X".
                        this.UserFriendlyComment = ParsingTools.FirstNonBlank(new[] { this.CodeSousEtat, this.CodeEtatOrdre });
                        break;
                }

                // Returning here keeps the code-derived text from being replaced by the blank raw
                // comment below.
                return;
            }

            // Reached only when Commentaire is non-blank or CodeEtatOrdre is null.
            this.UserFriendlyComment = this.Commentaire;
        }

        /// <summary>
        /// Gets a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            // Returns the first non-null value, not the first non-blank one. Example: Commentaire
            // null and an unmapped status give CodeEtatOrdre's empty string, so the sub-state code
            // is not reached. LibelleSousEtat copies CodeSousEtat, so the last operand only
            // matters if the properties were changed after construction.
            return this.Commentaire ?? this.CodeEtatOrdre ?? this.LibelleSousEtat ?? this.CodeSousEtat;
        }

        #region Public properties

        /// <summary>
        /// IDOT, Unique internal OT ID
        /// </summary>
        public int InternalId { get; set; }

        /// <summary>
        /// User friendly comment.
        /// </summary>
        public string UserFriendlyComment { get; set; }

        /// <summary>
        /// COMMENT, Comment
        /// </summary>
        public string Commentaire { get; set; }

        /// <summary>
        /// Event name.
        /// </summary>
        public string EventName { get; set; }

        /// <summary>
        /// Order status given with history.
        /// (like 'CR', 'INIT', etc).
        /// </summary>
        public string CodeEtatOrdre { get; set; }

        /// <summary>
        /// HSTCODE - code of sub state.
        /// </summary>
        public string CodeSousEtat { get; set; }

        /// <summary>
        /// HSTLIB - label of sub state.
        /// </summary>
        public string LibelleSousEtat { get; set; }

        /// <summary>
        /// Date formatee.
        /// </summary>
        public string DateFormatee { get; set; }

        /// <summary>
        /// Event index in ShipmentEvent list.
        /// </summary>
        public int EventIndex { get; set; }

        /// <summary>
        /// Date.
        /// </summary>
        public DateTime? Date { get; set; }

        /// <summary>
        /// The difference in day from now.
        /// If the difference is positive, this is past.
        /// Otherwise (negative) this is future.
        /// </summary>
        [JsonIgnore]
        [System.Xml.Serialization.XmlIgnore]
        internal int? DiffFromNowInDay => this.Date?.DaysFromToday(this.CreateWorkflowContext());


        /// <summary>
        /// The difference in second from now.
        /// If the difference is positive, this is past.
        /// Otherwise (negative) this is future.
        /// </summary>
        [JsonIgnore]
        [System.Xml.Serialization.XmlIgnore]
        internal int? DiffFromNowInSeconds => this.Date?.DiffFromNowInSecond(this.CreateWorkflowContext());

        /// <summary>
        /// ShipmentEvent.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        [JsonIgnore]
        internal Entity.ShipmentEvent ShipmentEvent { get; private set; }

        /// <summary>
        /// Shipment.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        [JsonIgnore]
        internal Entity.Shipment Shipment { get; private set; }
        #endregion
    }
    #endregion
}
