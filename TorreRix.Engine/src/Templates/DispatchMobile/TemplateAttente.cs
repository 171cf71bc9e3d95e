/*
 * Holds the settings of a waiting-time workflow template, read from and written to XML attributes
 * by XmlSerializer. Pickup and delivery each get a parallel set of string settings: a sub-service
 * code and unit code, a sub-state, a site-arrival sub-state code and several On-prefixed entries.
 * The constructor gives both time limits a default of 15. GetSetupError checks that the pickup
 * sub-service settings are complete and then defers to the base template's own check.
 */
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using System.Xml.Serialization;

namespace TorreRix.Engine.Templates.DispatchMobile
{
    [XmlType("TemplateAttente")]
    public class TemplateAttente : WorkflowTemplateAbstract
    {
        /// <summary>
        /// XmlSerializer builds the object through this parameterless constructor and then assigns
        /// only the attributes present in the XML, so a document that omits either time-limit
        /// attribute keeps the value 15.
        /// </summary>
        public TemplateAttente()
        {
            WaitingSubServiceAcceptedTimeLimit = 15;
            WaitingSubStateAcceptedTimeLimit = 15;
        }
        [XmlAttribute]
        public string IdOts
        {
            get;
            set;
        }

        [XmlAttribute]
        public int WaitingSubServiceAcceptedTimeLimit
        {
            get;
            set;
        }

        [XmlAttribute]
        public int WaitingSubStateAcceptedTimeLimit
        {
            get;
            set;
        }

        [XmlAttribute]
        public string PickupWaitingSubServiceCode
        {
            get;
            set;
        }

        [XmlAttribute]
        public string PickupWaitingSubServiceUnitCode
        {
            get;
            set;
        }

        [XmlAttribute]
        public string PickupWaitingSubState
        {
            get;
            set;
        }

        /// <summary>
        /// This class only stores the On-prefixed strings; nothing in it reads or interprets them.
        /// </summary>
        [XmlAttribute]
        public string OnPickupApplyCondition
        {
            get;
            set;
        }

        [XmlAttribute]
        public string OnGetPickupRealisationDate
        {
            get;
            set;
        }

        [XmlAttribute]
        public string OnGetPickupSiteArrivalDate
        {
            get;
            set;
        }

        [XmlAttribute]
        public string OnGetPickupPlannedDate
        {
            get;
            set;
        }

        [XmlAttribute]
        public string OnModifyPickupWaitingTimeCalculated
        {
            get;
            set;
        }

        [XmlAttribute]
        public string OnPickupWaitingTimeCalculated
        {
            get;
            set;
        }

        [XmlAttribute]
        public string OnAfterPickupWaitingTimeCalculated
        {
            get;
            set;
        }

        [XmlAttribute]
        public string PickupSiteArrivalSubstateCode
        {
            get;
            set;
        }

        /// <summary>
        /// The delivery members mirror the pickup members one for one, with the same kinds of
        /// values on the delivery side.
        /// </summary>
        [XmlAttribute]
        public string DeliveryWaitingSubServiceCode
        {
            get;
            set;
        }

        [XmlAttribute]
        public string DeliveryWaitingSubServiceUnitCode
        {
            get;
            set;
        }

        [XmlAttribute]
        public string DeliveryWaitingSubState
        {
            get;
            set;
        }

        [XmlAttribute]
        public string OnDeliveryApplyCondition
        {
            get;
            set;
        }

        [XmlAttribute]
        public string OnGetDeliveryRealisationDate
        {
            get;
            set;
        }

        [XmlAttribute]
        public string OnGetDeliverySiteArrivalDate
        {
            get;
            set;
        }

        [XmlAttribute]
        public string OnGetDeliveryPlannedDate
        {
            get;
            set;
        }

        [XmlAttribute]
        public string OnModifyDeliveryWaitingTimeCalculated
        {
            get;
            set;
        }

        [XmlAttribute]
        public string OnDeliveryWaitingTimeCalculated
        {
            get;
            set;
        }

        [XmlAttribute]
        public string OnAfterDeliveryWaitingTimeCalculated
        {
            get;
            set;
        }

        [XmlAttribute]
        public string DeliverySiteArrivalSubstateCode
        {
            get;
            set;
        }

        /// <summary>
        /// Rejects the setup when a pickup sub-service code is given without its unit code, for
        /// example code "X" with a null unit code, returning a failed response with a French
        /// message for the user. When neither is set, or both are set, the result comes from the
        /// base class's GetSetupError.
        /// </summary>
        internal override IWorkflowResponse GetSetupError(WorkflowContext workflowContext)
        {
            if (!PickupWaitingSubServiceCode.IsNullOrWhiteSpace() && PickupWaitingSubServiceUnitCode.IsNullOrWhiteSpace())
                return new WorkflowResponse() { Succeeded = false, UserFriendlyErrorMessage = "PickupWaitingSubServiceCode et PickupWaitingSubServiceUnitCode doivent être renseignés." };

            return base.GetSetupError(workflowContext);
        }
    }
}
