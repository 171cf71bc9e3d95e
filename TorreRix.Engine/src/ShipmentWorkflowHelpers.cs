/*
 * Holds a pickup-or-delivery value alongside two string lists and a completion flag. Setting a
 * different value resets the lists and the flag.
 */
using System.Collections.Generic;
using TorreRix.Engine;

internal static partial class ShipmentWorkflowHelpers
{
    internal partial class PickupDeliveryState
    {
        private bool initialised;

        private List<string> firstValues;

        private List<string> secondValues;

        private bool completed;

        private EnlevementLivraisonEnum pickupDelivery;

        public PickupDeliveryState()
        {
            SetPickupDelivery(EnlevementLivraisonEnum.NonDefini);
        }

        internal EnlevementLivraisonEnum PickupDelivery => pickupDelivery;

        /// <summary>
        /// Sets the pickup-or-delivery state; a change starts the value lists over.
        /// </summary>
        internal void SetPickupDelivery(EnlevementLivraisonEnum value)
        {
            // The initialised check makes the first call always reset, even if the value equals
            // the field's default, so the constructor's call clears every field.
            if (initialised && pickupDelivery == value)
                return;
            pickupDelivery = value;
            initialised = true;
            completed = false;
            firstValues = null;
            secondValues = null;
        }
    }
}
