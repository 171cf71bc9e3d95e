/*
 * Creates a local copy of an existing transport for a new order. It loads the missions selected by
 * TransportIds, copies the first one and gives the copy a fresh temporary id and a reset identity
 * through ChangeUniqueParameters. It then clears each group of fields whose Fill flag is off and,
 * on request, drops the sub-services and buying price. The copy is appended to the current frame's
 * mission entities, and with FillContextIds its id is written into the frame. The server is not
 * called here apart from loading the source missions.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Tools;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Interfaces.DispatchMobile;

namespace TorreRix.Engine.Actions.DispatchMobile
{
    [XmlRoot("DuplicateTransport", Namespace = "", IsNullable = false)]
    public sealed class DuplicateTransport : ProcessAction, ITransportsAddressAction, IWaitScreenAction
    {
        /// <summary>
        /// Selection of transports handed to MissionLoader.GetMissions; only the first mission
        /// found is copied.
        /// </summary>
        private string transportIds;

        private bool fillContextIds;

        /// <summary>
        /// When not blank, this text (tags replaced) is converted to the copy's id instead of
        /// asking PatternMatcher for a new one.
        /// </summary>
        private string forcedTemporaryTransportId;

        private bool useCustomerAgency;

        private bool fillAgency;

        private bool fillPickupPoint;

        /// <summary>
        /// Each Fill flag defaults to false, which clears the matching group of fields on the copy;
        /// true keeps the source's values.
        /// </summary>
        private bool fillDeliveryPoint;

        private bool fillReferences;

        private bool fillReceipt;

        private bool fillComments;

        private bool fillNotes;

        private bool fillDistance;

        private bool fillVehicle;

        private bool fillOrderer;

        /// <summary>
        /// Works the other way from the Fill flags: true clears the copy's service details and sets
        /// its buying price to 0.
        /// </summary>
        private bool resetSubServicesAndPrices;

        private bool resetPackages;

        /// <summary>
        /// DefaultValue(true) on FillContextIds does not set the field; this assignment makes a
        /// definition without the attribute, which XmlSerializer omits when the value is the
        /// default, read back as true.
        /// </summary>
        public DuplicateTransport()
        {
            FillContextIds = true;
        }

        [XmlAttribute]
        public string TransportIds
        {
            get
            {
                string result = transportIds;
                while (true)
                {
                    return result;
                }
            }
            set
            {
                transportIds = value;
            }
        }

        [XmlAttribute]
        [System.ComponentModel.DefaultValue(true)]
        public bool FillContextIds
        {
            get
            {
                bool result = fillContextIds;
                while (true)
                {
                    return result;
                }
            }
            set
            {
                fillContextIds = value;
            }
        }

        [XmlAttribute]
        public string ForcedTemporaryTransportId
        {
            get
            {
                string result = forcedTemporaryTransportId;
                while (true)
                {
                    return result;
                }
            }
            set
            {
                forcedTemporaryTransportId = value;
            }
        }

        [XmlAttribute]
        [System.ComponentModel.DefaultValue(false)]
        public bool UseCustomerAgency
        {
            get
            {
                bool result = useCustomerAgency;
                while (true)
                {
                    return result;
                }
            }
            set
            {
                useCustomerAgency = value;
            }
        }

        [System.ComponentModel.DefaultValue(false)]
        [XmlAttribute]
        public bool FillAgency
        {
            get
            {
                bool result = fillAgency;
                while (true)
                {
                    return result;
                }
            }
            set
            {
                fillAgency = value;
            }
        }

        [XmlAttribute]
        [System.ComponentModel.DefaultValue(false)]
        public bool FillPickupPoint
        {
            get
            {
                bool result = fillPickupPoint;
                while (true)
                {
                    return result;
                }
            }
            set
            {
                fillPickupPoint = value;
            }
        }

        [System.ComponentModel.DefaultValue(false)]
        [XmlAttribute]
        public bool FillDeliveryPoint
        {
            get
            {
                bool result = fillDeliveryPoint;
                while (true)
                {
                    return result;
                }
            }
            set
            {
                fillDeliveryPoint = value;
            }
        }

        [System.ComponentModel.DefaultValue(false)]
        [XmlAttribute]
        public bool FillReferences
        {
            get
            {
                bool result = fillReferences;
                while (true)
                {
                    return result;
                }
            }
            set
            {
                fillReferences = value;
            }
        }

        [System.ComponentModel.DefaultValue(false)]
        [XmlAttribute]
        public bool FillReceipt
        {
            get
            {
                bool result = fillReceipt;
                while (true)
                {
                    return result;
                }
            }
            set
            {
                fillReceipt = value;
            }
        }

        [XmlAttribute]
        [System.ComponentModel.DefaultValue(false)]
        public bool FillComments
        {
            get
            {
                bool result = fillComments;
                while (true)
                {
                    return result;
                }
            }
            set
            {
                fillComments = value;
            }
        }

        [XmlAttribute]
        [System.ComponentModel.DefaultValue(false)]
        public bool FillNotes
        {
            get
            {
                bool result = fillNotes;
                while (true)
                {
                    return result;
                }
            }
            set
            {
                fillNotes = value;
            }
        }

        [System.ComponentModel.DefaultValue(false)]
        [XmlAttribute]
        public bool FillDistance
        {
            get
            {
                bool result = fillDistance;
                while (true)
                {
                    return result;
                }
            }
            set
            {
                fillDistance = value;
            }
        }

        [XmlAttribute]
        [System.ComponentModel.DefaultValue(false)]
        public bool FillVehicle
        {
            get
            {
                bool result = fillVehicle;
                while (true)
                {
                    return result;
                }
            }
            set
            {
                fillVehicle = value;
            }
        }

        [XmlAttribute]
        [System.ComponentModel.DefaultValue(false)]
        public bool FillOrderer
        {
            get
            {
                bool result = fillOrderer;
                while (true)
                {
                    return result;
                }
            }
            set
            {
                fillOrderer = value;
            }
        }

        [System.ComponentModel.DefaultValue(false)]
        [XmlAttribute]
        public bool ResetSubServicesAndPrices
        {
            get
            {
                bool result = resetSubServicesAndPrices;
                while (true)
                {
                    return result;
                }
            }
            set
            {
                resetSubServicesAndPrices = value;
            }
        }

        [XmlAttribute]
        [System.ComponentModel.DefaultValue(false)]
        public bool ResetPackages
        {
            get
            {
                bool result = resetPackages;
                while (true)
                {
                    return result;
                }
            }
            set
            {
                resetPackages = value;
            }
        }

        /// <summary>
        /// Gives the copy its own identity so it is not taken for the source: a new internal id,
        /// mission number 0, an order date of now, no state, substate or secret code, no files,
        /// track, round or index, and an empty history.
        /// </summary>
        private void ChangeUniqueParameters(WorkflowContext ctx, API.DispatchMobile.Mission mission)
        {
            int missionId;
            // The forced id is used only when it holds non-whitespace text; otherwise
            // PatternMatcher supplies a new work mission id.
            if (!ForcedTemporaryTransportId.IsNullOrWhiteSpace())
            {
                missionId = WorkflowEngine.ReplaceTagsInternal(ctx, ForcedTemporaryTransportId, base.DataSource).ToInt32(ctx);
            }
            else
            {
                missionId = PatternMatcher.GetNewWorkMissionId(ctx);
            }

            mission.InternalMissionID = missionId;
            mission.MissionNumber = 0;
            mission.OrderDate = DateTimeTools.GetLocal(ctx);
            // The UTC order date is derived from the local one just assigned, so these two lines
            // must stay in this order.
            mission.OrderDateUtc = mission.OrderDate.LocalToUtc(ctx);
            mission.State = null;
            mission.Substate = null;
            mission.SecretCode = null;
            mission.MissionFiles = new List<MissionFile>();
            mission.FileMissionCount = 0;
            mission.TrackId = null;
            mission.RoundId = 0;
            mission.MissionIndex = 0;
            mission.HistoryLines = new List<MissionHistoryLine>();
        }

        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            var res = MissionLoader.GetMissions(this, this.TransportIds, context);
            // A failed load, or one with no missions, is returned unchanged and nothing is copied.
            if (!res.Succeeded || res.Data.IsCollectionNullOrEmpty())
            {
                return res;
            }

            // The first selected transport is copied; the copy gets its own temporary id and keeps only
            // what the Fill flags ask for. It is added to the current frame, where a transaction creates
            // it on the server.
            Mission copy = res.Data[0].CloneViaJson(context);
            // The identity reset and the clear-outs below work on the copy returned by
            // CloneViaJson, not on res.Data[0].
            ChangeUniqueParameters(context, copy);
            if (!this.FillAgency)
            {
                copy.AgencyCode = null;
                copy.AgencyLabel = null;
            }

            if (!this.FillPickupPoint)
            {
                // An empty Point rather than null keeps code that reads PickedUpPoint.AddressId
                // directly, such as the external address download, from meeting null.
                copy.PickedUpPoint = new Point();
            }

            // The delivery point is replaced by an empty Point for the same reason.
            if (!this.FillDeliveryPoint)
            {
                copy.DeliveryPoint = new Point();
            }

            if (!this.FillReferences)
            {
                copy.Reference1Value = null;
                copy.Reference2Value = null;
                copy.Reference3Value = null;
            }

            if (!this.FillReceipt)
            {
                copy.Receipt = null;
            }

            if (!this.FillNotes)
            {
                copy.Notes = null;
            }

            // Distance is a decimal and is reset to 0 rather than null.
            if (!this.FillDistance)
            {
                copy.Distance = 0m;
            }

            if (!this.FillVehicle)
            {
                copy.VehicleDetail = null;
            }

            if (!this.FillOrderer)
            {
                copy.OrderingParty = null;
            }

            // Unlike the Fill flags, this clears only when set; BuyingPrice is a double and goes
            // to 0.
            if (this.ResetSubServicesAndPrices)
            {
                copy.ServiceDetails = null;
                copy.BuyingPrice = 0d;
            }

            // If the current frame's entities are not dispatch entities, the copy is stored
            // nowhere, yet the steps below still run and the action still succeeds.
            IDispatchMobileEntities entities = context.GetCurrentFrame().GetEntities() as IDispatchMobileEntities;
            if (entities != null)
            {
                // The frame's mission list is created on first use, so the copy can always be
                // appended.
                if (entities.Missions == null)
                {
                    entities.Missions = new List<Mission>();
                }

                entities.Missions.Add(copy);
            }

            if (this.FillContextIds)
            {
                // The frame's transport id attribute is set to the copy's temporary id, so the
                // frame now points at the new transport rather than the source.
                context.GetCurrentFrame().SetNumeric(ElementMetierEnum.AttributIdOt, copy.InternalMissionID);
            }

            return new WorkflowResponse { Succeeded = true };
        }
    }
}
