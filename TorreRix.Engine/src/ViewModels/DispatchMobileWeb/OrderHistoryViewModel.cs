/*
 * Builds one display row of an order's history from either a web shipment event or a mobile
 * mission history line. Each constructor rejects null sources and copies the id, comment, state
 * code, substate code and date into shared properties. It then calls SetUserFriendlyComment, which
 * keeps the source comment when it has text and otherwise picks a translated text by state code.
 * The substate view model is looked up on first read and cached. The source objects stay in
 * internal properties, and most of them are kept out of JSON and XML output.
 */
using System;


using TorreRix.Engine.API;
using Newtonsoft.Json;
using System.Xml.Serialization;
using TorreRix.Engine.Tools;
using TorreRix.Engine.ExtensionMethods;
using TorreRix.Engine.ViewModels.DispatchMobileQuai;
using TorreRix.Engine.Core.ExtensionMethods;

namespace TorreRix.Engine.ViewModels.DispatchMobileWeb
{
    public sealed class OrderHistoryViewModel : ViewModelBase
    {
        /// <summary>
        /// Backing cache for Substate. It stays null until a lookup succeeds, so a blank or unknown
        /// code is looked up again on every read.
        /// </summary>
        private SubstateViewModel substateViewModel;

        #region Constructeurs
        /// <summary>
        /// Web path: maps the shipment status onto the same state tags that the mobile path uses,
        /// so both paths share SetUserFriendlyComment.
        /// </summary>
        internal OrderHistoryViewModel(API.DispatchWeb.Shipment shipment, API.DispatchWeb.ShipmentEvent history, WorkflowContext workflowContext)
        {
            if (shipment == null)
            {
                throw new ArgumentNullException(EmbeddedLocalization.GetTranslation(LabelIds.TRANSLATION_INTERNAL_ERROR, workflowContext));
            }
            if (history == null)
            {
                throw new ArgumentNullException(EmbeddedLocalization.GetTranslation(LabelIds.TRANSLATION_INTERNAL_ERROR, workflowContext));
            }

            Shipment = shipment;
            ShipmentEvent = history;
            // A shipment with no internal id gives IdOt 0.
            IdOt = shipment.InternalId ?? 0;
            Commentaire = history.Comment;

            // Statuses with no tag here, the two arrival statuses among them, get an empty code,
            // not null. With a blank comment, SetUserFriendlyComment then reaches its default
            // branch and takes the first non-blank value of the substate code and the state code.
            switch (history.Status)
            {
                case API.DispatchWeb.Status.PickedUp:
                case API.DispatchWeb.Status.PickedUpWithAnomaly:
                    CodeEtatOrdre = TagIds.OrderStatePickupConfirm;
                    break;
                // Delivered statuses map to the delivery confirm tag, so their generic comment is
                // the delivery confirm text.
                case API.DispatchWeb.Status.Delivered:
                case API.DispatchWeb.Status.DeliveredWithAnomaly:
                    CodeEtatOrdre = TagIds.OrderStateDeliveryConfirm;
                    break;
                case API.DispatchWeb.Status.Canceled:
                    CodeEtatOrdre = TagIds.OrderStateRequestMailCancelation;
                    break;
                case API.DispatchWeb.Status.Issued:
                    CodeEtatOrdre = TagIds.OrderStatePickupCreate;
                    break;
                case API.DispatchWeb.Status.Affected:
                    CodeEtatOrdre = TagIds.OrderStatePickupModified;
                    break;
                case API.DispatchWeb.Status.ArrivePickUpSite:
                case API.DispatchWeb.Status.ArrivedDeliverySite:
                default:
                    CodeEtatOrdre = string.Empty;
                    break;
            }

            CodeSousEtat = history.SubstateCode;

            // An event with no local date is stamped with the current local time from the workflow
            // context.
            DateTime? dt = history.LocalDate?.Value;
            Date = dt ?? DateTimeTools.GetLocal(workflowContext);

            // Always formatted with the French culture, whatever the session language is.
            DateFormatee = Date.ToString(DateTimeTools.FullDateAndTimeFormat, EmbeddedLocalization.FrenchCultureInfo);
            // The web path shows the raw substate code as its label, where the mobile path looks a
            // label up.
            LibelleSousEtat = CodeSousEtat;

            // Must run after Commentaire, CodeEtatOrdre and CodeSousEtat are set, because it reads
            // all three.
            SetUserFriendlyComment(workflowContext);
            // A plain PickedUp event (not PickedUpWithAnomaly) that is first in the shipment's
            // event list gets the collected-details text. Because a blank comment with PickedUp
            // already leads to a translation, this runs only when that translation comes back
            // blank.
            if (UserFriendlyComment.IsNullOrWhiteSpace()
                && ShipmentEvent.Status == API.DispatchWeb.Status.PickedUp
                && Shipment.ShipmentEventList.IndexOf(ShipmentEvent) == 0)
            {
                UserFriendlyComment = EmbeddedLocalization.GetTranslation(LabelIds.TRANSLATION_ORDERS_COLLECTED_DETAILS, workflowContext);
            }
        }

        /// <summary>
        /// Mobile path: the state code comes straight from the history line, and the substate label
        /// is looked up, with the raw code used when no label is found.
        /// </summary>
        internal OrderHistoryViewModel(API.DispatchMobile.Mission mission, API.DispatchMobile.MissionHistoryLine history, WorkflowContext workflowContext)
        {
            if (mission == null)
            {
                throw new ArgumentNullException(EmbeddedLocalization.GetTranslation(LabelIds.TRANSLATION_INTERNAL_ERROR, workflowContext));
            }
            if (history == null)
            {
                throw new ArgumentNullException(EmbeddedLocalization.GetTranslation(LabelIds.TRANSLATION_INTERNAL_ERROR, workflowContext));
            }

            Mission = mission;
            History = history;
            IdOt = mission.InternalMissionID;
            Commentaire = history.Comment;

            CodeEtatOrdre = history.StateCode;
            CodeSousEtat = history.SubstateCode;
            // Unlike the web path, there is no fallback to the current time here; both Date and
            // DateFormatee come from ActionLocalDate.
            Date = history.ActionLocalDate;
            DateFormatee = history.ActionLocalDate.ToString(DateTimeTools.FullDateAndTimeFormat, EmbeddedLocalization.FrenchCultureInfo);
            LibelleSousEtat = OrderStateLabels.GetSubstateLabel(CodeSousEtat, workflowContext) ?? CodeSousEtat;

            SetUserFriendlyComment(workflowContext);
        }
        #endregion

        /// <summary>
        /// A comment with non-whitespace text is used as it is. Otherwise a known state tag chooses
        /// a translation: pickup create and delivery create share one text, and delivery confirm
        /// with or without anomaly share another. A null state code with a blank comment goes to
        /// the else branch and copies the blank comment.
        /// </summary>
        private void SetUserFriendlyComment(WorkflowContext workflowContext)
        {
            if (Commentaire.IsNullOrWhiteSpace() && CodeEtatOrdre != null)
            {
                switch (CodeEtatOrdre)
                {
                    case TagIds.OrderStatePickupConfirm:
                        UserFriendlyComment = EmbeddedLocalization.GetTranslation(LabelIds.TRANSLATION_WEBHISTORY_COLLECTED, workflowContext);
                        break;
                    case TagIds.OrderStatePickupRequest:
                        UserFriendlyComment = EmbeddedLocalization.GetTranslation(LabelIds.TRANSLATION_STATE_HISTORY_ORDER_STATE_PICKUP_REQUEST, workflowContext);
                        break;
                    case TagIds.OrderStateRequestMailCancelation:
                        UserFriendlyComment = EmbeddedLocalization.GetTranslation(LabelIds.TRANSLATION_STATE_HISTORY_ORDER_STATE_REQUEST_MAIL_CANCELATION, workflowContext);
                        break;
                    case TagIds.OrderStatePickupCreate:
                    case TagIds.OrderStateDeliveryCreate:
                        UserFriendlyComment = EmbeddedLocalization.GetTranslation(LabelIds.TRANSLATION_STATE_HISTORY_ORDER_STATE_PICKUP_CREATE, workflowContext);
                        break;
                    case TagIds.OrderStatePickupModified:
                        UserFriendlyComment = EmbeddedLocalization.GetTranslation(LabelIds.TRANSLATION_STATE_HISTORY_ORDER_STATE_PICKUP_MODIFIED, workflowContext);
                        break;
                    case TagIds.OrderStateOrderSubstateUpdate:
                        UserFriendlyComment = EmbeddedLocalization.GetTranslation(LabelIds.TRANSLATION_STATE_HISTORY_ORDER_STATE_ORDER_SUBSTATE_UPDATE, workflowContext);
                        break;
                    case TagIds.OrderStateDeliveryConfirm:
                    case TagIds.OrderStateDeliveryConfirmWithAnomaly:
                        UserFriendlyComment = EmbeddedLocalization.GetTranslation(LabelIds.TRANSLATION_STATE_HISTORY_ORDER_STATE_DELIVERY_CONFIRM, workflowContext);
                        break;
                    case TagIds.OrderStateDeliveryRequest:
                        UserFriendlyComment = EmbeddedLocalization.GetTranslation(LabelIds.TRANSLATION_STATE_HISTORY_ORDER_STATE_DELIVERY_REQUEST, workflowContext);
                        break;
                    case TagIds.OrderStateDeliveryModified:
                        UserFriendlyComment = EmbeddedLocalization.GetTranslation(LabelIds.TRANSLATION_STATE_HISTORY_ORDER_STATE_DELIVERY_MODIFIED, workflowContext);
                        break;
                    case TagIds.OrderStateDeliveryCancelation:
                        UserFriendlyComment = EmbeddedLocalization.GetTranslation(LabelIds.TRANSLATION_STATE_HISTORY_ORDER_STATE_DELIVERY_CANCELATION, workflowContext);
                        break;
                    default:
                        // For example, an empty web code with substate "X" gives "X".
                        UserFriendlyComment = ParsingTools.FirstNonBlank(new string[] { CodeSousEtat, CodeEtatOrdre });
                        break;
                }
            }
            else
            {
                UserFriendlyComment = Commentaire;
            }
        }
        /// <summary>
        /// Because ?? skips only null, an empty comment or an empty state code is returned as it is
        /// and stops the chain.
        /// </summary>
        public override string ToString()
        {
            return Commentaire ?? CodeEtatOrdre ?? LibelleSousEtat ?? CodeSousEtat;
        }
        #region Propriétés
        public int IdOt { get; set; }
        public string UserFriendlyComment { get; set; }
        public string Commentaire { get; set; }
        public string CodeEtatOrdre { get; set; }
        public string CodeSousEtat { get; set; }
        public string LibelleSousEtat { get; set; }
        public string DateFormatee { get; set; }
        public DateTime Date { get; set; }
        /// <summary>
        /// Worked out again on every read against a fresh workflow context, so the value moves with
        /// the clock; kept out of serialization.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        internal int DiffFromNowInDay { get { return Date.DaysFromToday(CreateWorkflowContext()); } }
        [XmlIgnore]
        [JsonIgnore]
        internal int DiffFromNowInSeconds { get { return Date.DiffFromNowInSecond(CreateWorkflowContext()); } }
        /// <summary>
        /// Returns the cached view model when there is one. Otherwise a blank code gives null at
        /// once, and a found substate is wrapped, flagged together with this row, cached and
        /// returned.
        /// </summary>
        [JsonIgnore]
        [XmlIgnore]
        internal SubstateViewModel Substate
        {
            get
            {
                if (substateViewModel != null)
                {
                    return substateViewModel;
                }
                if (CodeSousEtat.IsNullOrWhiteSpace())
                {
                    return null;
                }

                var workflowContext = CreateWorkflowContext();
                var substate = OrderStateLabels.GetSubstate(CodeSousEtat, workflowContext);
                // An unknown substate code gives null, as a blank one does.
                if (substate == null)
                {
                    return null;
                }
                substateViewModel = new SubstateViewModel(substate, workflowContext);
                ViewModelBase.SetViewModelFlags(workflowContext, substateViewModel, this);

                return substateViewModel;
            }
        }
        /// <summary>
        /// Only the mobile constructor sets History and Mission, and only the web constructor sets
        /// Shipment and ShipmentEvent, so each row leaves the other pair null.
        /// </summary>
        internal API.DispatchMobile.MissionHistoryLine History { get; private set; }
        internal API.DispatchMobile.Mission Mission { get; private set; }
        [JsonIgnore]
        [XmlIgnore]
        internal API.DispatchWeb.ShipmentEvent ShipmentEvent { get; private set; }
        [XmlIgnore]
        [JsonIgnore]
        internal API.DispatchWeb.Shipment Shipment { get; private set; }
        #endregion
    }
}
