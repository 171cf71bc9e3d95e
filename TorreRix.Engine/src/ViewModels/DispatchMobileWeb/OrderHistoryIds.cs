namespace TorreRix.Engine.ViewModels.DispatchMobileWeb
{
    /// <summary>
    /// Order state codes of the history entries built from web shipment events; each code is its own name.
    /// </summary>
    internal static class TagIds
    {
        internal const string OrderStatePickupConfirm = "OrderStatePickupConfirm";
        internal const string OrderStatePickupRequest = "OrderStatePickupRequest";
        internal const string OrderStateRequestMailCancelation = "OrderStateRequestMailCancelation";
        internal const string OrderStatePickupCreate = "OrderStatePickupCreate";
        internal const string OrderStatePickupModified = "OrderStatePickupModified";
        internal const string OrderStateDeliveryCreate = "OrderStateDeliveryCreate";
        internal const string OrderStateOrderSubstateUpdate = "OrderStateOrderSubstateUpdate";
        internal const string OrderStateDeliveryConfirm = "OrderStateDeliveryConfirm";
        internal const string OrderStateDeliveryConfirmWithAnomaly = "OrderStateDeliveryConfirmWithAnomaly";
        internal const string OrderStateDeliveryRequest = "OrderStateDeliveryRequest";
        internal const string OrderStateDeliveryModified = "OrderStateDeliveryModified";
        internal const string OrderStateDeliveryCancelation = "OrderStateDeliveryCancelation";
    }

    /// <summary>
    /// Translation keys of the history texts (a key stands for its own text).
    /// </summary>
    internal static class LabelIds
    {
        internal const string TRANSLATION_INTERNAL_ERROR = "TRANSLATION_INTERNAL_ERROR";
        internal const string TRANSLATION_ORDERS_COLLECTED_DETAILS = "TRANSLATION_ORDERS_COLLECTED_DETAILS";
        internal const string TRANSLATION_WEBHISTORY_COLLECTED = "TRANSLATION_WEBHISTORY_COLLECTED";
        internal const string TRANSLATION_STATE_HISTORY_ORDER_STATE_PICKUP_REQUEST = "TRANSLATION_STATE_HISTORY_ORDER_STATE_PICKUP_REQUEST";
        internal const string TRANSLATION_STATE_HISTORY_ORDER_STATE_REQUEST_MAIL_CANCELATION = "TRANSLATION_STATE_HISTORY_ORDER_STATE_REQUEST_MAIL_CANCELATION";
        internal const string TRANSLATION_STATE_HISTORY_ORDER_STATE_PICKUP_CREATE = "TRANSLATION_STATE_HISTORY_ORDER_STATE_PICKUP_CREATE";
        internal const string TRANSLATION_STATE_HISTORY_ORDER_STATE_PICKUP_MODIFIED = "TRANSLATION_STATE_HISTORY_ORDER_STATE_PICKUP_MODIFIED";
        internal const string TRANSLATION_STATE_HISTORY_ORDER_STATE_ORDER_SUBSTATE_UPDATE = "TRANSLATION_STATE_HISTORY_ORDER_STATE_ORDER_SUBSTATE_UPDATE";
        internal const string TRANSLATION_STATE_HISTORY_ORDER_STATE_DELIVERY_CONFIRM = "TRANSLATION_STATE_HISTORY_ORDER_STATE_DELIVERY_CONFIRM";
        internal const string TRANSLATION_STATE_HISTORY_ORDER_STATE_DELIVERY_REQUEST = "TRANSLATION_STATE_HISTORY_ORDER_STATE_DELIVERY_REQUEST";
        internal const string TRANSLATION_STATE_HISTORY_ORDER_STATE_DELIVERY_MODIFIED = "TRANSLATION_STATE_HISTORY_ORDER_STATE_DELIVERY_MODIFIED";
        internal const string TRANSLATION_STATE_HISTORY_ORDER_STATE_DELIVERY_CANCELATION = "TRANSLATION_STATE_HISTORY_ORDER_STATE_DELIVERY_CANCELATION";
    }
}
