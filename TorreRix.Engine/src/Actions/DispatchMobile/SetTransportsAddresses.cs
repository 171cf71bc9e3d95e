/*
 * Overwrites the pickup and delivery points of a set of missions with addresses looked up by id.
 * RunCore resolves tags in the two id attributes, parses them, loads each non-zero address, and
 * passes both addresses to SetAddresses. SetAddresses loads the missions named by TransportIds and
 * updates them. A zero id leaves that side alone, and Validate rejects a configuration where both
 * id attributes are blank.
 */
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using System.Xml.Serialization;

namespace TorreRix.Engine.Actions.DispatchMobile
{
    [XmlRoot("SetTransportsAddresses", Namespace = "", IsNullable = false)]
    public sealed class SetTransportsAddresses : ProcessAction, ITransportsAddressAction
    {
        internal override Core.Interfaces.IWorkflowResponse RunCore(WorkflowContext context)
        {
            // Tags are replaced before parsing, so the attributes can hold workflow tags that are
            // resolved against the current context.
            var pickupAddressId = ParsingTools.ParseInt32(WorkflowEngine.ReplaceTagsInternal(context, this.PickupAddressId, this.DataSource), false, context);
            var deliveryAddressId = ParsingTools.ParseInt32(WorkflowEngine.ReplaceTagsInternal(context, this.DeliveryAddressId, this.DataSource), false, context);

            // When both ids resolve to 0, the action ends as a success without loading any
            // addresses or missions, even though Validate accepted non-blank attributes.
            if(pickupAddressId == 0 &&
                deliveryAddressId == 0)
            { 
                return new WorkflowResponse()
                {
                    Succeeded=true
                }; 
            }
            Address pickupAddress = null;
            // Pickup is loaded before delivery, and a failed lookup returns its response at once.
            // A bad pickup id therefore skips the delivery lookup, and no mission is touched.
            if(pickupAddressId != 0)
            {
                var pickupAddressLoadResult = AddressFilterCapture.GetAddress(pickupAddressId, context);
                if(!pickupAddressLoadResult.Succeeded)
                {
                    return pickupAddressLoadResult;
                }
                pickupAddress = pickupAddressLoadResult.Data;
            }
            Address deliveryAddress = null;
            if (deliveryAddressId != 0) 
            {
                var deliverAdressLoadResult = AddressFilterCapture.GetAddress(deliveryAddressId, context);
                if(!deliverAdressLoadResult.Succeeded)
                {
                    return deliverAdressLoadResult;
                }
                deliveryAddress = deliverAdressLoadResult.Data;
            }
            return SetAddresses(context, pickupAddress, deliveryAddress);
        }

        /// <summary>
        /// A null address leaves that point unchanged. Example: pickup 0 and delivery 42 update
        /// only the DeliveryPoint of every loaded mission; an empty mission list returns success
        /// with nothing changed.
        /// </summary>
        private Core.Interfaces.IWorkflowResponse SetAddresses(WorkflowContext context, Address pickupAddress, Address deliveryAddress)
        {
            var missionsResponse = MissionLoader.GetMissions(this, TransportIds, context);
            if(!missionsResponse.Succeeded)
            {
                return missionsResponse;
            }
            foreach (var mission in missionsResponse.Data) 
            {
                if(pickupAddress != null)
                {
                    AddressConverter.UpdateWith(mission.PickedUpPoint, pickupAddress);
                }
                if (deliveryAddress != null) 
                { 
                    AddressConverter.UpdateWith(mission.DeliveryPoint, deliveryAddress);
                }
            }
            return new WorkflowResponse()
            {
                Succeeded = true
            };
        }

        internal override Core.Interfaces.IWorkflowResponse Validate(WorkflowContext context)
        {
            if (this.PickupAddressId.IsNullOrWhiteSpace() && this.DeliveryAddressId.IsNullOrWhiteSpace())
            {
                return new WorkflowResponse { Succeeded = false, UserFriendlyErrorMessage = "Veuillez fournir soit PickupAddressId soit DeliveryAddressId" };
            }
            return base.Validate(context);
        }

        /// <summary>
        /// Passed as written to MissionLoader; unlike the address ids, no tags are replaced here.
        /// </summary>
        [XmlAttribute]
        public string TransportIds { get; set; }
        [XmlAttribute]
        public string PickupAddressId { get; set; }
        [XmlAttribute]
        public string DeliveryAddressId { get; set; }
    }
}
