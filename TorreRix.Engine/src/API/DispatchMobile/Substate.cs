/*
 * Describes a substate by code and label, with an optional link to an order state, optional SMS
 * template ids for three recipients, two behaviour flags and its families.
 */
using System.Collections.Generic;

namespace TorreRix.Engine.API.DispatchMobile {
    public class Substate {
        public string SubstateCode { get; set; }

        public string SubstateLabel { get; set; }

        public bool ManuallySetLocation { get; set; }

        public OrderState? AssociatedOrderState { get; set; }

        public int? IdSmsTemplateCustomer { get; set; }

        public int? IdSmsTemplatePickupContact { get; set; }

        public int? IdSmsTemplateDeliveryContact { get; set; }

        public bool WillNotUpdateTransportCurrentSubstate { get; set; }

        public List<SubstateFamily> Families { get; set; }
    }
}
